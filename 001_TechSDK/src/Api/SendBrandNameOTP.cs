/*
 * Request for the brand-name OTP endpoint. BrandName, Phone and Message are taken from the input
 * dictionary by exact key, and toArray sends Message as Base64 of its UTF-8 bytes and the other
 * two as given.
 */
using System;
using System.Collections.Generic;

namespace TechSDK.Api {
	
	public class SendBrandNameOTP : ApiInterface
	{
		const string ACTION = "/api/push-brandname-otp";
		
		protected string BrandName = "";
		protected string Phone = "";
		protected string Message = "";
		
		public SendBrandNameOTP(Dictionary<string, string> arrData)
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
		
		/// <summary>
		/// Encoding starts from the raw Message on every call, so calling toArray twice yields the
		/// same body.
		/// </summary>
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
