/*
 * Priority variant of the mtactive push request, without a Telco field. MOId and Priority are
 * parsed as ints in the constructor and written back as strings by toArray, and Message is sent as
 * Base64 of its UTF-8 bytes.
 */
using System;
using System.Collections.Generic;

namespace TechSDK.Api {
	
	public class SendMtActivePriority : ApiInterface
	{
		const string ACTION = "/api/push-mtactive-priority";
		
		protected int MOId = 0;
		protected string ServiceNum = "";
		protected string Phone = "";
		protected string Syntax = "";
		protected string Message = "";
		/// <summary>
		/// Default used when the input has no Priority key; toArray sends it as "5".
		/// </summary>
		protected int Priority = 5;
		
		public SendMtActivePriority(Dictionary<string, string> arrData)
		{
		    foreach(KeyValuePair<string, string> item in arrData)
		    {
		        switch(item.Key){
		            case "MOId":
		                MOId = int.Parse(item.Value);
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
                    case "Priority":
		                // Unlike SendBrandNameOTPPriority, the value must parse as an Int32, so
		                // "high" throws FormatException during construction, and leading zeros are
		                // lost: "03" is sent as "3".
		                Priority = int.Parse(item.Value);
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
				{"MOId", Convert.ToString(MOId)},
				{"ServiceNum", ServiceNum},
				{"Phone", Phone},
				{"Syntax", Syntax},
				{"Message", Convert.ToBase64String(bytes) },
				{"Priority", Convert.ToString(Priority) }
			};
		}
	}
	
}
