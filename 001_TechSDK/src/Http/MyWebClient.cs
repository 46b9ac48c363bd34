/*
 * Sends a MyRequest as a POST with a JSON body and returns the response text. An HTTP error status
 * raises WebException, whose body is read, logged through MyError and also returned. With no
 * response, such as a timeout, the method returns null.
 */
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Web;
using System.Text;

using Newtonsoft.Json;

namespace TechSDK.Http {
	public class MyWebClient {
		
		// return the request response
		public string excecute(MyRequest request)
		{
			string response = null;
			
			WebRequest _request = WebRequest.Create(request.getUrl());
			_request.Method = request.getRequestMethod();
			// connect_timeout is in seconds, Timeout in milliseconds.
			_request.Timeout = Constant.getTimeout() * 1000;
			
			// Content length is the UTF-8 byte count rather than the string length, so non-ASCII
			// text is counted correctly.
			byte[] byteArray = Encoding.UTF8.GetBytes(request.getPostBody());
			_request.ContentType = "application/json";
			_request.ContentLength = byteArray.Length;
			
			try
			{
				// Connection failures while the body is written are caught below too.
				Stream dataStream = _request.GetRequestStream();
				dataStream.Write(byteArray, 0, byteArray.Length);
				dataStream.Close();
				
				HttpWebResponse _response = (HttpWebResponse)_request.GetResponse();
				if (_response != null)
				{
					StreamReader reader = new StreamReader(_response.GetResponseStream());
					response = reader.ReadToEnd();
					reader.Close();
				}
				_response.Close();
			}
			catch (WebException ex)
			{
				if (ex.Response != null) {
					var _response = (HttpWebResponse)ex.Response;
					var reader = new StreamReader(_response.GetResponseStream());
					response = reader.ReadToEnd();
					reader.Close();
					// Expects the error body to be a JSON object with a numeric "error" and an
					// "error_description"; otherwise deserialization or int.Parse throws out of
					// the catch.
					Dictionary<string, string> arr = JsonConvert.DeserializeObject<Dictionary<string, string>>(response);
					MyError.setError(int.Parse(arr["error"]), arr["error_description"]);
				}
			}
			
			return response;
		}
	}
}
