/*
 * Drives each SDK call against the gateway at the sandbox endpoint and checks the reply, the
 * session-held token, the error log and the static settings. A Recorder registered for the sandbox
 * prefix sees every request the SDK makes, so tests can read the last request or force a
 * connection failure. Each test starts a fresh session through Page, and tests that change
 * settings restore the page's settings afterwards, because those settings are shared by every
 * test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TechSDK.Api;
using TechSDK.Auth;
using Xunit;

namespace TechSDK.Tests {
	public class SdkTests {
		const string TEXT = "Mã xác thực của bạn là 4821";
		
		// Hands out the SDK's web requests as usual, or to a closed port while refuse is set, and
		// keeps the last one.
		class Recorder : IWebRequestCreate {
			public WebRequest last;
			public bool refuse;
			/// <summary>
			/// Port 1 on the loopback address is closed, so a refused request fails to connect
			/// instead of reaching the gateway.
			/// </summary>
			public WebRequest Create(Uri uri) { return last = WebRequest.CreateDefault(refuse ? new Uri("https://127.0.0.1:1" + uri.PathAndQuery) : uri); }
		}
		static readonly Recorder recorder = new Recorder();
		
		static SdkTests()
		{
			// Every request the SDK sends to the sandbox endpoint now goes through the recorder.
			WebRequest.RegisterPrefix("https://sandbox.sms.example/", recorder);
		}
		
		static Dictionary<string, string> Fields()
		{
			// Message is plain text here; the gateway decodes Base64, so a matching reply shows
			// the SDK encoded it. Fields a call does not use are ignored by the gateway.
			return new Dictionary<string, string>{
				{"BrandName", "XSKT"}, {"ServiceNum", "8079"}, {"Phone", "84900000002"}, {"Message", TEXT},
				{"MOId", "77"}, {"Telco", "viettel"}, {"Syntax", "DK"}, {"Priority", "3"}
			};
		}
		
		/// <summary>
		/// Each case is the call's constructor, the field that carries its sender, and whether the
		/// reply should echo Priority. The gateway echoes Priority only when the request holds it.
		/// </summary>
		public static IEnumerable<object[]> Sends()
		{
			yield return new object[] { (Func<Dictionary<string, string>, ApiInterface>)(d => new SendBrandName(d)), "BrandName", false };
			yield return new object[] { (Func<Dictionary<string, string>, ApiInterface>)(d => new SendBrandNameOTP(d)), "BrandName", false };
			yield return new object[] { (Func<Dictionary<string, string>, ApiInterface>)(d => new SendBrandNameOTPPriority(d)), "BrandName", true };
			yield return new object[] { (Func<Dictionary<string, string>, ApiInterface>)(d => new SendAds(d)), "ServiceNum", false };
			yield return new object[] { (Func<Dictionary<string, string>, ApiInterface>)(d => new SendMtActive(d)), "ServiceNum", false };
			yield return new object[] { (Func<Dictionary<string, string>, ApiInterface>)(d => new SendMtActivePriority(d)), "ServiceNum", true };
		}
		
		[Theory]
		[MemberData(nameof(Sends))]
		public void Send_ReturnsTheGatewaysReplyToTheDecodedMessage(Func<Dictionary<string, string>, ApiInterface> api, string sender, bool priority)
		{
			JObject reply = JObject.Parse(Page.Credentials().execute(api(Fields())));
			
			Assert.Equal(TEXT, (string)reply["Message"]);
			Assert.Equal("84900000002", (string)reply["Phone"]);
			Assert.Equal(Fields()[sender], (string)reply[sender]);
			// A null here means the SDK left Priority out of the request for the calls without
			// priority.
			Assert.Equal(priority ? "3" : null, (string)reply["Priority"]);
		}
		
		[Fact]
		public void Campaign_IsCreatedThenSentToEachNumber()
		{
			ClientCredentials credentials = Page.Credentials();
			JObject created = JObject.Parse(credentials.execute(new CreateCampaign(new Dictionary<string, string>{
				{"CampaignName", "Tết"}, {"BrandName", "XSKT"}, {"Message", TEXT}, {"ScheduleTime", ""}, {"Quota", "2"}
			})));
			
			JArray sent = JArray.Parse(credentials.execute(new SendBrandNameAds(new Dictionary<string, string>{
				{"PhoneList", "84900000003,84900000004"}, {"CampaignCode", (string)created["CampaignCode"]}
			})));
			
			// The gateway sends one message per comma-separated number, in list order, using the
			// campaign's stored BrandName and Message.
			Assert.Equal(new[] { "84900000003", "84900000004" }, sent.Select(m => (string)m["Phone"]));
			Assert.All(sent, m => Assert.Equal(TEXT, (string)m["Message"]));
		}
		
		static string SessionToken(string field)
		{
			// The session value is Base64 of UTF-8 JSON holding access_token and expired.
			string value = HttpContext.Current.Session["tech_sms_auth"].ToString();
			return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(value)))[field].ToString();
		}
		
		static void SetSessionToken(string token, int expired)
		{
			string value = JsonConvert.SerializeObject(new Dictionary<string, object>{ {"access_token", token}, {"expired", expired} });
			HttpContext.Current.Session["tech_sms_auth"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
		}
		
		[Fact]
		public void Token_IsKeptInTheSessionUntilTenSecondsBeforeItExpires()
		{
			ClientCredentials credentials = Page.Credentials();
			string token = credentials.getAccessToken();
			double now = new AccessToken().getTime();
			
			Assert.Equal(token, credentials.getAccessToken());
			// expired is the issue time plus expires_in (3600) less ten seconds. The token was
			// issued before now was read, so the value falls in a one-second window.
			Assert.InRange(double.Parse(SessionToken("expired")), now + 3600 - 11, now + 3600 - 10);
			
			// Marking the token expired one second ago makes the next call fetch a new one and
			// store it in the session.
			SetSessionToken(token, (int)now - 1);
			string renewed = credentials.getAccessToken();
			Assert.NotEqual(token, renewed);
			Assert.Equal(renewed, SessionToken("access_token"));
			
			// A new session holds no token, so it gets one of its own.
			Assert.NotEqual(renewed, Page.Credentials().getAccessToken());
		}
		
		[Fact]
		public void Token_ThatTheGatewayDoesNotKnowIsRefusedAndLogged()
		{
			ClientCredentials credentials = Page.Credentials();
			// The gateway never issued this token, so it answers 1002 even though the session
			// still treats it as valid.
			SetSessionToken("forged", (int)new AccessToken().getTime() + 600);
			
			string reply = credentials.execute(new SendBrandName(Fields()));
			
			Assert.Equal(1002, (int)JObject.Parse(reply)["error"]);
			Assert.Contains("] Error(1002): ", File.ReadAllLines(LogWriter.getInstance().getPath()).Last());
		}
		
		[Fact]
		public void Scope_NotAskedForIsRefused()
		{
			// The token carries only the OTP scope, so SendBrandName gets 1003 while
			// SendBrandNameOTP succeeds.
			ClientCredentials credentials = Page.Credentials(Scope.send_brandname_otp);
			
			Assert.Equal(1003, (int)JObject.Parse(credentials.execute(new SendBrandName(Fields())))["error"]);
			Assert.Equal(TEXT, (string)JObject.Parse(credentials.execute(new SendBrandNameOTP(Fields())))["Message"]);
		}
		
		[Fact]
		public void ErrorLog_GetsTheGatewaysCodeForARefusedClientAndTheSdksForNoReplyOrAnEmptyId()
		{
			Page.NewSession();
			Page.Configure();
			string file = LogWriter.getInstance().getPath();
			// The date is put in before the extension: sdk-test.log becomes sdk-test_ followed by
			// the date and .log.
			Assert.Equal(Path.Combine(Page.LogPath, "sdk-test_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log"), file);
			
			string reply = new ClientCredentials(new Client("YOUR_CLIENT_ID", "wrong")).getAccessToken();
			Assert.Equal(1001, (int)JObject.Parse(reply)["error"]);
			// Each log line starts with a bracketed date and time, then Error(code): and the
			// message.
			Assert.Matches(@"^\[\d\d-\d\d-\d{4} \d\d:\d\d:\d\d\] Error\(1001\): \S", File.ReadAllLines(file).Last());
			
			recorder.refuse = true;
			try {
				reply = Page.Credentials().getAccessToken();
			} finally {
				// This is reset in finally so that later tests are not sent to the closed port.
				recorder.refuse = false;
			}
			Assert.Equal(MyError.CURL_ERROR, (int)JObject.Parse(reply)["error"]);
			Assert.EndsWith("] Error(2004): Connect timeout.", File.ReadAllLines(file).Last());
			
			// An empty client_id is logged when the Client is built, before any request.
			new Client("", "YOUR_CLIENT_SECRET");
			Assert.EndsWith("] Error(2001): 'client_id' bắt buộc và không được trống.", File.ReadAllLines(file).Last());
			
			int lines = File.ReadAllLines(file).Length;
			Page.Configure(enableLog: false);
			new Client("YOUR_CLIENT_ID", "");
			// With logging off, the empty secret adds no line.
			Assert.Equal(lines, File.ReadAllLines(file).Length);
			// Logging is turned back on for the tests that follow.
			Page.Configure();
		}
		
		[Fact]
		public void Settings_AreAppliedAndUnknownOnesIgnored()
		{
			Page.NewSession();
			string other = Directory.CreateDirectory(Path.Combine(Page.Root, "other-logs")).FullName;
			try {
				Constant.configs(new Dictionary<string, object>{
					{"mode", Constant.MODE_LIVE}, {"connect_timeout", 7}, {"enable_log", false},
					{"log_path", other}, {"log_filename", "other.log"}, {"enable_cache", false}
				});
				// An unknown mode and a folder that does not exist are both ignored, so the first
				// call's values remain.
				Constant.configs(new Dictionary<string, object>{ {"mode", "staging"}, {"log_path", "/no/such/folder"} });
				
				Assert.True(Constant.isLive() && !Constant.isSandbox());
				Assert.Equal(Constant.MODE_LIVE, Constant.getMode());
				Assert.Equal("https://service.sms.example", Constant.getEndpoint());
				Assert.Equal(7, Constant.getTimeout());
				Assert.False(Constant.isCache() || Constant.isWriteLog());
				Assert.Equal(other, Constant.getLogConfig()["log_path"]);
				Assert.Equal("other.log", Constant.getLogConfig()["log_filename"]);
			} finally {
				// Restores the sandbox settings that the other tests expect.
				Page.Configure();
			}
			Assert.Equal("https://sandbox.sms.example", Constant.getEndpoint());
		}
		
		[Fact]
		public void Settings_ConnectTimeoutIsAppliedToEachRequest()
		{
			Page.Credentials().execute(new SendBrandName(Fields()));
			
			// connect_timeout is given in seconds (15) and set on the request in milliseconds
			// (15000).
			Assert.Equal(15000, recorder.last.Timeout);
		}
	}
}
