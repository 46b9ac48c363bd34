/*
 * Describes one HTTP request for MyWebClient: the URL is the endpoint of the current mode plus an
 * action path, the method is POST, and the parameters are serialized as a JSON object.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TechSDK.Http {
	public class MyRequest {
		const string CONTENT_TYPE_JSON = "application/json";
		
		protected Dictionary<string, string> param;
		protected Dictionary<string, string> header;
		protected string endpoint = "";
		protected string action = "";
		protected string method = "POST";
		protected string contentType = CONTENT_TYPE_JSON;
		
		
		public MyRequest()
		{
			// The endpoint is fixed at construction, so a later mode change does not affect this
			// request.
			endpoint = Constant.getEndpoint();
		}
		
		
		// add request parram
		public void setParam(Dictionary<string, string> param)
		{
			this.param = param;
		}
		
		
		public void addParam(Dictionary<string, string> param)
		{
		    // setParam must run first, since param is null until then; a key already present makes
		    // Dictionary.Add throw ArgumentException.
		    foreach(KeyValuePair<string, string> item in param){
		        this.param.Add(item.Key, item.Value);
		    }
		}
		
		
		// method name
		public void setAction(string action)
		{
			this.action = action;
		}
		
		
		// Return post body
		public string getPostBody()
		{
		    if(contentType == CONTENT_TYPE_JSON)
		        return JsonConvert.SerializeObject(param);
	        else
	            return "";
		}
		
		
		// return the request content type
		public string getContentType()
		{
			return contentType;
		}
		
		
		// Return request URL
		public string getUrl()
		{
			return endpoint + action;
		}
		
		
		// return request method
		public string getRequestMethod()
		{
			return method;
		}
	}
}
