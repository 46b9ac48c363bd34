/*
 * Brand-name OTP request that also carries a priority. The constructor copies four known keys, and
 * toArray Base64-encodes Message from UTF-8 while BrandName, Phone and Priority pass through
 * unchanged.
 */
using System;
using System.Collections.Generic;

namespace TechSDK.Api {
	
	public class SendBrandNameOTPPriority : ApiInterface
	{
		const string ACTION = "/api/push-brandname-otp-priority";
		
		protected string BrandName = "";
		protected string Phone = "";
		protected string Message = "";
		/// <summary>
		/// Kept as a string, so any value the caller gives is sent as is without parsing; without
		/// the key, "5" is sent.
		/// </summary>
		protected string Priority = "5";
		
		public SendBrandNameOTPPriority(Dictionary<string, string> arrData)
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
		            case "Priority":
		                Priority = item.Value;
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
				{"Message", Convert.ToBase64String(bytes) },
				{"Priority", Priority }
			};
		}
	}
	
}
