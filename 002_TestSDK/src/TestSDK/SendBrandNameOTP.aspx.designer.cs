namespace TestSDK
{
    public partial class SendBrandNameOTP
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lbResponse;
    }
}
