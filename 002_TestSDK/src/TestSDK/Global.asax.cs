/*
 * Application class for the site; its start handler is empty, so no startup setup runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace TestSDK
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {

        }
    }
}
