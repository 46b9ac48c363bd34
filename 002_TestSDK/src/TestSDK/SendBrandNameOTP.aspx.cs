/*
 * Page that, on every load, sends a fixed message through the SDK's brand-name OTP request and
 * shows the result in a label.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TechSDK.Api;

namespace TestSDK
{
    public partial class SendBrandNameOTP : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Dictionary<string, string> arrData = new Dictionary<string, string>(){
                {"BrandName", "XSKT" },
                {"Phone", "84900000001" },
                {"Message", "Thông báo khuyến mãi" }
            };

            
            // The credentials carry the send_brandname_otp scope set in Config, which this request
            // type appears to use.
            var credentials = Config.getTechAuthorization();
            
            //Send Brand name
            var sendBrandNameOTP = new TechSDK.Api.SendBrandNameOTP(arrData);
            // Nothing here checks for failure; the label shows whatever execute returns.
            var response = credentials.execute(sendBrandNameOTP);
            lbResponse.Text = response;
        }
    }
}
