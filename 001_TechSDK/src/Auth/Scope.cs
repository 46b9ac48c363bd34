namespace TechSDK.Auth {
	/// <summary>
	/// The scope names the gateway grants, passed to Client to ask for them.
	/// </summary>
	public class Scope {
		public const string send_brandname_otp = "send_brandname_otp";
		public const string send_brandname = "send_brandname";
	}
}
