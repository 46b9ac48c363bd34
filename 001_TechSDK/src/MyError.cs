/*
 * Maps error codes to default messages and passes the code and message to MyException for logging;
 * nothing is thrown.
 */
using System.Collections.Generic;

namespace TechSDK {
	public class MyError {
		
		public const int EMPTY_CLIENT_ID = 2001;
		public const int EMPTY_CLIENT_SECRET = 2002;
		public const int EXPIRED_TOKEN = 2003;
		public const int CURL_ERROR = 2004;
		
		protected static Dictionary<int, string> arrMessage = new Dictionary<int, string>{
			{EMPTY_CLIENT_ID, "'client_id' bắt buộc và không được trống."},
			{EMPTY_CLIENT_SECRET, "'client_secret' bắt buộc và không được trống."},
			{EXPIRED_TOKEN, "'access_token' has been expired."},
			{CURL_ERROR, "Connect timeout."},
		};
		
		
		// Creat a error message
		// $code is required
		public static void setError(int code, string message = null)
		{
			// An explicit message wins; otherwise a known code gets its default text and an
			// unknown code gets an empty message.
			if( string.IsNullOrEmpty(message) ) {
				message = arrMessage.ContainsKey(code) ? arrMessage[code] : "";
			}
			
			MyException.setException(message, code);
		}
		
	}
}
