/*
 * Request for sending an advertising message to one phone through a service number. Known keys are
 * copied from the input dictionary, and toArray Base64-encodes the UTF-8 bytes of Message before
 * it goes into the JSON body.
 */
using System;
using System.Collections.Generic;

namespace TechSDK.Api {
	
	public class SendAds : ApiInterface
	{
		const string ACTION = "/api/pust-mt-ads";
		
		protected string ServiceNum = "";
		protected string Phone = "";
		protected string Message = "";
		
		public SendAds(Dictionary<string, string> arrData)
		{
		    foreach(KeyValuePair<string, string> item in arrData)
		    {
		        switch(item.Key){
                    case "ServiceNum":
                        ServiceNum = item.Value;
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
		    // Example: Message "Hi" gives UTF-8 bytes 48 69 and is sent as "SGk="; an empty
		    // message is sent as an empty string.
		    byte[] bytes  = System.Text.Encoding.UTF8.GetBytes(Message);
		    
		    return new Dictionary<string, string>{
		        {"ServiceNum", ServiceNum},
		        {"Phone", Phone},
		        { "Message", Convert.ToBase64String(bytes)}
		    };
		}
	}
}
