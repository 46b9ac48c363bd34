/*
 * Request for the create-campaign endpoint. The constructor picks five known string fields out of
 * a caller's dictionary, and toArray returns them unchanged for ClientCredentials.execute to merge
 * into the JSON body next to access_token.
 */
using System.Collections.Generic;

namespace TechSDK.Api {
	public class CreateCampaign : ApiInterface
	{
		const string ACTION = "/api/create-campaign";
		
		protected string CampaignName = string.Empty;
		protected string BrandName = string.Empty;
		protected string Message = string.Empty;
		protected string ScheduleTime = string.Empty;
		protected string Quota = string.Empty;
		
		/// <summary>
		/// Keys other than the five listed are ignored, and a missing key leaves its field as an
		/// empty string, which is still sent.
		/// </summary>
		public CreateCampaign(Dictionary<string, string> arrData)
		{
		    foreach(KeyValuePair<string, string> item in arrData)
		    {
		        switch(item.Key){
                    case "CampaignName":
		                CampaignName = item.Value;
		                break;
                    case "BrandName":
		                BrandName = item.Value;
		                break;
                    case "Message":
		                Message = item.Value;
		                break;
                    case "ScheduleTime":
		                ScheduleTime = item.Value;
		                break;
                    case "Quota":
		                Quota = item.Value;
		                break;
                }
            }
		}
		
		public string getAction()
		{
			return ACTION;
		}
		
		/// <summary>
		/// Unlike the message-sending requests, Message goes out as plain text, not Base64.
		/// </summary>
		public Dictionary<string, string> toArray()
		{
			return new Dictionary<string, string>{
				{"CampaignName", CampaignName},
				{"BrandName", BrandName},
				{"Message", Message},
				{"ScheduleTime", ScheduleTime},
				{"Quota", Quota}
			};
		}
	}
	
}
