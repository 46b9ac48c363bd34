/*
 * Contract for API calls: each supplies its endpoint path and request fields.
 */
using System.Collections.Generic;

namespace TechSDK.Api {
	public interface ApiInterface {
		string getAction();
		Dictionary<string, string> toArray();
	}
}
