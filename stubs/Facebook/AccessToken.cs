// Stand-in for the Facebook SDK (Facebook.Unity.AccessToken): not the service; set by a log-in to FB's account.
namespace Facebook.Unity
{
	public class AccessToken
	{
		public AccessToken(string userId)
		{
			UserId = userId;
		}

		public static AccessToken CurrentAccessToken { get; internal set; }

		public string UserId { get; private set; }
	}
}
