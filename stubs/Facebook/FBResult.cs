// Stand-in for the Facebook SDK's results: not the service; what FB's calls answer (tests may build one for FB.NextPayResult).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Facebook.Unity
{
	public class FBResult : ILoginResult, IGraphResult, IPayResult
	{
		public FBResult(string rawResult, string error = null, bool cancelled = false, long errorCode = 0)
		{
			RawResult = rawResult;
			Error = error;
			Cancelled = cancelled;
			ErrorCode = errorCode;
			ResultDictionary = new Dictionary<string, object>();
			try
			{
				if (!string.IsNullOrEmpty(rawResult))
					ResultDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(rawResult) ?? ResultDictionary;
			}
			catch (JsonException)
			{
			}
		}

		public string RawResult { get; private set; }
		public string Error { get; private set; }
		public bool Cancelled { get; private set; }
		public long ErrorCode { get; private set; }
		// Top-level fields of RawResult.
		public IDictionary<string, object> ResultDictionary { get; private set; }

		public static FBResult Cancel()
		{
			return new FBResult("{\"cancelled\":true}", null, true);
		}
	}
}
