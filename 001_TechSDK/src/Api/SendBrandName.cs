/*
 * Request that pushes a message under a brand name to one phone. Fields come from the caller's
 * dictionary by exact key, and toArray Base64-encodes Message from UTF-8 when it builds the body.
 */
using System;
using System.Collections.Generic;

namespace TechSDK.Api {
	
	public class SendBrandName : ApiInterface
	{
		const string ACTION = "/api/push-brandname";
		
		protected string BrandName = "";
		protected string Phone = "";
		protected string Message = "";
		
		/// <summary>
		/// Unknown keys are skipped and a missing key leaves its field empty, so toArray always
		/// returns all three keys.
		/// </summary>
		public SendBrandName(Dictionary<string, string> arrData)
		{
		    foreach(KeyValuePair<string, string> item in arrData)
		    {
		        switch(item.Key){
		            case "BrandName":
		                BrandName = item.Value;
		                break;
                    case "Phone":
		                Phone = item.Value;
		                break;
		            case "Message":
		                Message = item.Value;
		                break;
                }
            }
		}
		
		public string getAction()
		{
			return ACTION;
		}
		
		public Dictionary<string, string> toArray()
		{
			byte[] bytes  = System.Text.Encoding.UTF8.GetBytes(Message);
			
			return new Dictionary<string, string>{
				{"BrandName", BrandName},
				{"Phone", Phone},
				{"Message", Convert.ToBase64String(bytes) }
			};
		}
	}
	
}
