using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.SessionState;
using TechSDK;
using TechSDK.Auth;

// The SDK's settings and log writer are static: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TechSDK.Tests {
	/// <summary>
	/// What a page gives the SDK: HttpContext.Current with a session, and the settings Config uses.
	/// </summary>
	public static class Page {
		public static readonly string Root = Path.Combine(Path.GetTempPath(), "techsdk-tests");
		public static readonly string LogPath = Path.Combine(Root, "logs");
		public const string LOG_FILENAME = "sdk-test.log";
		
		// Starts a request in a new session.
		public static void NewSession()
		{
			Directory.CreateDirectory(LogPath);
			AppDomain.CurrentDomain.SetData(".appPath", Root + Path.DirectorySeparatorChar);
			AppDomain.CurrentDomain.SetData(".appVPath", "/");
			HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
			SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(
				Guid.NewGuid().ToString("N"), new SessionStateItemCollection(), new HttpStaticObjectsCollection(),
				20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			HttpContext.Current = context;
		}
		
		// Applies the settings a page applies, with a log folder of the tests' own.
		public static void Configure(bool enableLog = true)
		{
			Constant.configs(new Dictionary<string, object>{
				{"mode", Constant.MODE_SANDBOX},
				{"connect_timeout", 15},
				{"enable_cache", true},
				{"enable_log", enableLog},
				{"log_path", LogPath},
				{"log_filename", LOG_FILENAME}
			});
		}
		
		// A new session with the page's settings and the stand-in's registered client.
		public static ClientCredentials Credentials(params string[] scopes)
		{
			NewSession();
			Configure();
			if(scopes.Length == 0)
				scopes = new string[] { Scope.send_brandname_otp, Scope.send_brandname };
			return new ClientCredentials(new Client("YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", scopes));
		}
	}
}
