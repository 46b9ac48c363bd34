using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TechSDK.Api;

namespace TestSDK
{
    public partial class SendBrandNameAds : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, postbacks included, so each load starts one advertising send.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This request type takes PhoneList rather than Phone, and CampaignCode is sent as an
            // empty string.
            Dictionary<string, string> arrData = new Dictionary<string, string>(){
                {"BrandName", "BRAND" },
                {"PhoneList", "84900000001" },
                {"Message", "Thông báo khuyến mãi" },
                {"CampaignCode", "" }
            };

            
            var credentials = Config.getTechAuthorization();
            
            //Send Brand name
            var sendBrandNameAds = new TechSDK.Api.SendBrandNameAds(arrData);
            var response = credentials.execute(sendBrandNameAds);
            // Shows the gateway reply unchanged.
            lbResponse.Text = response;
        }
    }
}
