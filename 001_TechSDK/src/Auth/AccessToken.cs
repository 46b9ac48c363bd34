/*
 * Holds an OAuth access token with its expiry and keeps a copy in the ASP.NET session.
 * setAccessToken turns the server's expires_in into an absolute expiry time, fills the fields
 * through _setAccessToken and writes the session entry as Base64 of JSON. When caching is enabled,
 * the constructor reads that entry back through _getAccessTokenData. getAccessToken returns the
 * token only while it is unexpired and null otherwise, and ClientCredentials uses that to decide
 * whether to request a new one.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Web;

using Newtonsoft.Json;

namespace TechSDK.Auth {
	
	public class AccessToken {
		
		const string SESSION_NAME = "tech_sms_auth";
		private static AccessToken instance = null;
		
		public string access_token = "";
		int expired = 0;
		string token_type = "";
		string scope = "";
		string refresh_token = "";
		
		
		public AccessToken()
		{
			if(Constant.isCache()){
				_setAccessToken(_getAccessTokenData());
			}
		}
		
		
		// Return current class instance
		public static AccessToken getInstance()
		{
			if (instance == null)
					instance = new AccessToken();

			return instance;
		}
		
		
		// save access token data
		public void setAccessToken(Dictionary<string, string> arrData)
		{
			// Example: at time 1000 with expires_in "3600", expired becomes 4590, so the token
			// counts as expired 10 seconds before the server's limit. A missing expires_in key
			// throws KeyNotFoundException.
			double _expired = getTime() + int.Parse(arrData["expires_in"]) - 10;
			
			// This changes the caller's dictionary, and Add throws if it already has an "expired"
			// key.
			arrData.Add("expired", _expired.ToString());
			arrData.Remove("expires_in");
			
			_setAccessToken(arrData);
			
			
			Dictionary<string, Object>  setting = new Dictionary<string, Object>{
				{"instance", instance},
				{"access_token", access_token},
				{"expired", expired},
				{"token_type", token_type},
				{"scope", scope},
				{"refresh_token", refresh_token},
			};
			
			string session = JsonConvert.SerializeObject(setting);
			HttpContext.Current.Session[SESSION_NAME] = Convert.ToBase64String(Encoding.UTF8.GetBytes(session));
		}
		
		
		//  set instance access token value
		private void _setAccessToken(Dictionary<string, string> arrData)
		{
			foreach(KeyValuePair<string, string> item in arrData)
			{
				switch(item.Key){
					case "access_token":
						this.access_token = item.Value;
						break;
					case "expired":
						this.expired = int.Parse(item.Value);
						break;
					case "token_type":
						this.token_type = item.Value;
						break;
					case "scope":
						this.scope = item.Value;
						break;
				}
			}
		}
		
		
		// Return access token data saved in the session
		private Dictionary<string, string> _getAccessTokenData()
		{
			if(HttpContext.Current.Session[SESSION_NAME] != null){
				string setting = HttpContext.Current.Session[SESSION_NAME].ToString();
				string str = Encoding.UTF8.GetString(Convert.FromBase64String(setting));
				Dictionary<string, string> arr = JsonConvert.DeserializeObject<Dictionary<string, string>>(str);
				return arr;
			}else {
				return new Dictionary<string, string>();
			}
		}
		
		
		// return current access token
		public string getAccessToken()
		{
			// Both checks are needed, because a fresh instance without session data has an empty
			// token and expired 0.
			if(!string.IsNullOrEmpty(access_token) && expired > getTime()){
				return access_token;
			}else{
				return null;
			}
		}
		
		
		// Return current server time
		public double getTime()
		{
		    TimeSpan t = DateTime.Now.Subtract(new DateTime(1970,1,1,0,0,0,DateTimeKind.Utc));
		    return Math.Round(t.TotalSeconds);
		}
	}
}
