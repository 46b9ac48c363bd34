/*
 * Request for the brand-name ads endpoint, carrying a phone list and a campaign code, both passed
 * through as plain strings without encoding.
 */
using System.Collections.Generic;

namespace TechSDK.Api {
	public class SendBrandNameAds : ApiInterface
	{
		const string ACTION = "/api/push-brandname-ads";
		
		protected string PhoneList = "";
		protected string CampaignCode = "";
		
		/// <summary>
		/// PhoneList is stored as one string exactly as given, with no splitting or validation
		/// here, and any other key is ignored.
		/// </summary>
		public SendBrandNameAds(Dictionary<string, string> arrData)
		{
		    foreach(KeyValuePair<string, string> item in arrData)
		    {
		        switch(item.Key){
                    case "PhoneList":
		                PhoneList = item.Value;
		            	break;
		            case "CampaignCode":
		                CampaignCode = item.Value;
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
			return new Dictionary<string, string>{
				{"PhoneList", PhoneList},
				{"CampaignCode", CampaignCode}
			};
		}
	}
	
}
