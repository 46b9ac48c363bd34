/*
 * Requests each example page from the site on local port 8080 and checks that the lbResponse span
 * shows the gateway's reply. The Ads page expects 1005, the gateway's code for a campaign code it
 * does not hold.
 */
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace TechSDK.Tests {
	/// <summary>
	/// The example site's pages, served by 002_TestSDK/start.
	/// </summary>
	public class SiteTests {
		[Theory]
		[InlineData("SendBrandName.aspx", "\"Message\":\"Thông báo khuyến mãi\"")]
		[InlineData("SendBrandNameOTP.aspx", "\"Message\":\"Thông báo khuyến mãi\"")]
		[InlineData("SendBrandNameAds.aspx", "\"error\":1005")]
		public void Page_ShowsTheGatewaysReply(string page, string reply)
		{
			WebRequest request = WebRequest.Create("http://127.0.0.1:8080/" + page);
			string html;
			using(StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream()))
				html = reader.ReadToEnd();
			
			// The pattern has no single-line option, so the span and its text must be on one line.
			Assert.Contains(reply, Regex.Match(html, "<span id=\"lbResponse\">(.*)</span>").Groups[1].Value);
		}
	}
}
