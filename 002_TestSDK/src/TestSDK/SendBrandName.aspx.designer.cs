namespace TestSDK
{
    public partial class SendBrandName
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lbResponse;
    }
}
