/*
 * Gets an access token through the client-credentials grant and runs API requests with it.
 * getAccessToken first reuses a token from the session; otherwise it posts client_id,
 * client_secret, scope and session_id to /oauth2/token and stores the answer. execute then merges
 * the API's fields after access_token and posts them to the API's action path. Token errors are
 * logged and returned as a JSON string.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace TechSDK.Auth {
	
	using Http;
	using Api;
	
	public class ClientCredentials {
		
		const string GRANT_TYPE = "client_credentials";
		
		protected Client client = null;
		protected MyWebClient web_client = null;
		
		public ClientCredentials(Client client)
		{
			this.client = client;
			this.web_client = new MyWebClient();
		}
		
		
		// Return a new access token
		public string getAccessToken()
		{
			AccessToken at = new AccessToken();
			
			// get access_token from session
			string access_token = at.getAccessToken();
			
			if(!String.IsNullOrEmpty(access_token)){
				return access_token;
			}
			
			
			
			MyRequest request = new MyRequest(); 
			request.setParam(new Dictionary<string, string>{
				{"grant_type", GRANT_TYPE}
			});
			
			request.addParam(client.getAuth());
			request.setAction("/oauth2/token");
			
			
			access_token = web_client.excecute(request);
			// No response, such as a timeout, takes the error branch below as a connect error.
			Dictionary<string,string> arr = string.IsNullOrEmpty(access_token)
				? new Dictionary<string, string>{ {"error", MyError.CURL_ERROR.ToString()}, {"error_description", null} }
				: JsonConvert.DeserializeObject<Dictionary<string, string>>(access_token);
			
			
			if(!string.IsNullOrEmpty(access_token)){
				if(!arr.ContainsKey("error")){
					at.setAccessToken(arr);
					return at.getAccessToken();
				}
			}
			
			// After a missing response this logs code 2004 with the default "Connect timeout."
			// text, because the description is null; a non-numeric error value makes int.Parse
			// throw.
			MyError.setError(int.Parse(arr["error"]), arr["error_description"]);
			return JsonConvert.SerializeObject(arr);
		}
		
		
		// execute a API
		public string execute(ApiInterface api)
		{
			string access_token = this.getAccessToken();
			
			// response a errors
			if(access_token.IndexOf("error") > 0){
				return access_token;
			}
			
			if(string.IsNullOrEmpty(access_token)){
				MyError.setError(MyError.EXPIRED_TOKEN);
			}
			
			MyRequest request = new MyRequest(); 
			request.setParam(new Dictionary<string, string>{ {"access_token", access_token} });
			request.addParam(api.toArray());
			request.setAction(api.getAction());
			
			return web_client.excecute(request);
		}
	}
}
