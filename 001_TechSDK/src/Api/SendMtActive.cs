/*
 * Request for the mtactive push endpoint, built from a dictionary of six known fields. MOId is
 * parsed to an int on input and turned back into a decimal string in toArray, and Message is
 * Base64-encoded from UTF-8.
 */
using System;
using System.Collections.Generic;

namespace TechSDK.Api {
	
	public class SendMtActive : ApiInterface
	{
		const string ACTION = "/api/push-mtactive";
		
		protected int MOId = 0;
		protected string Telco = "";
		protected string ServiceNum = "";
		protected string Phone = "";
		protected string Syntax = "";
		protected string Message = "";
		
		public SendMtActive(Dictionary<string, string> arrData)
		{
		    foreach(KeyValuePair<string, string> item in arrData)
		    {
		        switch(item.Key){
		            case "MOId":
		                // int.Parse throws FormatException for non-numeric text such as "12a" and
		                // OverflowException beyond the Int32 range, so a bad MOId fails
		                // construction.
		                MOId = int.Parse(item.Value);
		                break;
		            case "Telco":
		                Telco = item.Value;
		                break;
                    case "ServiceNum":
		                ServiceNum = item.Value;
		                break;
                    case "Phone":
		                Phone = item.Value;
		            	break;
		            case "Syntax":
		                Syntax = item.Value;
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
			
			// An MOId of 0 means the key was absent, and it is sent as "0".
			return new Dictionary<string, string>{
				{"MOId", Convert.ToString(MOId)},
				{"Telco", Telco},
				{"ServiceNum", ServiceNum},
				{"Phone", Phone},
				{"Syntax", Syntax},
				{"Message", Convert.ToBase64String(bytes) }
			};
		}
	}
}
