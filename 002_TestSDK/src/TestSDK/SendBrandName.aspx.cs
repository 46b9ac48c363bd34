/*
 * Page that, on every load, sends a fixed brand-name message to one phone number through the SDK
 * and shows the raw result in a label.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TechSDK.Api;

namespace TestSDK
{
    public partial class SendBrandName : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Dictionary<string, string> arrData = new Dictionary<string, string>(){
                {"BrandName", "XSKT" },
                {"Phone", "84900000001" },
                {"Message", "Thông báo khuyến mãi" }
            };

            
            // Config keeps no cached instance, so each page load reapplies the SDK settings and
            // builds new credentials.
            var credentials = Config.getTechAuthorization();
            
            //Send Brand name
            var sendBrandName = new TechSDK.Api.SendBrandName(arrData);
            // The result of execute goes straight into the label with no parsing.
            var response = credentials.execute(sendBrandName);
            lbResponse.Text = response;
        }
    }
}
