// Stand-in for the Facebook SDK (Facebook.Unity.FB): not the service; an in-process account set by the run or test.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Facebook.Unity
{
	public enum HttpMethod { GET }

	public static class FB
	{
		static string mUserId;
		static string mUserName;
		static Dictionary<string, string> mFriends = new Dictionary<string, string>();

		public static bool IsLoggedIn { get; private set; }

		// Names of the app events logged, in order.
		public static List<string> AppEvents = new List<string>();

		// The answer of the next Canvas.Pay (used once); null answers cancelled.
		public static IPayResult NextPayResult;

		// The account a log-in gets (null: log-ins are cancelled); also signs the current one out.
		public static void SetAccount(string userId, string name, Dictionary<string, string> friendIdToName)
		{
			mUserId = userId;
			mUserName = name;
			mFriends = friendIdToName ?? new Dictionary<string, string>();
			IsLoggedIn = false;
			AccessToken.CurrentAccessToken = null;
		}

		// A session kept from an earlier run: the "facebook" account {"id","name","friends":{id:name}} in the file env GAME_SERVER_DATA names, if any.
		public static void Init(Action onInit = null)
		{
			string path = Environment.GetEnvironmentVariable("GAME_SERVER_DATA");
			JToken account = !string.IsNullOrEmpty(path) && File.Exists(path) ? JObject.Parse(File.ReadAllText(path))["facebook"] : null;
			if (account != null)
			{
				SetAccount((string)account["id"], (string)account["name"], account["friends"] == null ? null : account["friends"].ToObject<Dictionary<string, string>>());
				LogInWithReadPermissions();
			}
			if (onInit != null)
				onInit();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			FBResult result;
			if (string.IsNullOrEmpty(mUserId))
				result = FBResult.Cancel();
			else
			{
				IsLoggedIn = true;
				AccessToken.CurrentAccessToken = new AccessToken(mUserId);
				result = new FBResult(JsonConvert.SerializeObject(new Dictionary<string, string> { { "user_id", mUserId }, { "access_token", Guid.NewGuid().ToString("N") } }));
			}
			if (callback != null)
				callback(result);
		}

		// Graph queries the game makes: "me" and "me/friends" (fields after '?' are ignored).
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
		{
			string path = query.Split('?')[0].Trim('/');
			FBResult result;
			if (!IsLoggedIn)
				result = new FBResult(null, "Not logged in");
			else if (path == "me")
				result = new FBResult(JsonConvert.SerializeObject(new { id = mUserId, name = mUserName }));
			else if (path == "me/friends")
			{
				List<object> data = new List<object>();
				foreach (KeyValuePair<string, string> friend in mFriends)
					data.Add(new { id = friend.Key, name = friend.Value });
				result = new FBResult(JsonConvert.SerializeObject(new { data = data }));
			}
			else
				result = new FBResult(null, "Unsupported query: " + query);
			if (callback != null)
				callback(result);
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			AppEvents.Add(logEvent);
		}

		public static class Canvas
		{
			// Answers FB.NextPayResult once, else cancelled.
			public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null)
			{
				IPayResult result = NextPayResult ?? FBResult.Cancel();
				NextPayResult = null;
				if (callback != null)
					callback(result);
			}
		}
	}
}
