/*
 * Holds the OAuth client id, secret and scopes and turns them into the credential fields for the
 * token request. An empty id or secret is logged through MyError but still stored, so construction
 * does not fail.
 */
using System;
using System.Web;
using System.Collections.Generic;

namespace TechSDK {
	public class Client {
		
		protected string client_id = "";
		protected string client_secret = "";
		protected string[] scopes = new string[] {};
		
		public Client(string client_id, string client_secret, string[] scopes = null)
		{
			if(String.IsNullOrEmpty(client_id)){
				MyError.setError(MyError.EMPTY_CLIENT_ID);
			}
			this.client_id = client_id;
			
			if(String.IsNullOrEmpty(client_secret)){
				MyError.setError(MyError.EMPTY_CLIENT_SECRET);
			}
			this.client_secret = client_secret;
			this.scopes = scopes;
		}
		
		
		// Return Oauth ClientID
		public string getClientID()
		{
			return client_id;
		}
		
		
		// Return Oauth ClientSecret
		public string getClientSecret()
		{
			return client_secret;
		}
		
		
		// Return Oauth Scope
		public string[] getScopes()
		{
			return scopes;
		}
		
		
		// Return list client id, client secret, scope and session id
		public Dictionary<string, string> getAuth()
		{
			HttpContext _http = HttpContext.Current;
			// Storing any value makes ASP.NET keep one SessionID across requests, whereas an empty
			// session can get a new ID on each request.
			if (_http.Session["session"] == null)
			    _http.Session.Add("session", "tech");
			
			string _scopes = "";
			
			if(scopes != null){
				// Scopes are sent space-separated, so {"a","b"} becomes "a b", and null scopes
				// send an empty string.
				_scopes = String.Join(" ", scopes);
			}
			
    		Dictionary<string, string> arr = new Dictionary<string, string>{
    			{"client_id", client_id},
    			{"client_secret", client_secret},
    			{"scope", _scopes},
    			{"session_id", _http.Session.SessionID}
    		};
			return arr;
		}
	}
}
