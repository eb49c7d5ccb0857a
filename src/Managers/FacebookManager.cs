/*
 * Signs in to Facebook and keeps the player's friends as an id-to-name map. Awake starts the SDK.
 * When init finds a kept session, or Login completes, OnLoginResult raises OnLogin and, on
 * success, requests "me/friends". The reply is parsed into the map and reported through
 * OnGetFriends, which gets false when the request or the parsing fails. GetGameFriendIDs and
 * GetFBNameByID only read that map.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// Facebook log-in and the player's game friends (friends who play, as "me/friends" lists them).
/// </summary>
public class FacebookManager : Singleton<FacebookManager>
{
	public event Action<bool> OnLogin;
	public event Action<bool> OnGetFriends;

	// Friend id -> name.
	private Dictionary<string, string> mGameFriends = new Dictionary<string, string>();

	public static bool pIsLoggedIn
	{
		get { return FB.IsLoggedIn; }
	}

	public Dictionary<string, string> GameFriends
	{
		get { return mGameFriends; }
	}

	void Awake()
	{
		FB.Init(OnInitComplete);
	}

	void OnInitComplete()
	{
		// A session kept from an earlier run.
		if (FB.IsLoggedIn)
			OnLoginResult(null);
	}

	public void Login()
	{
		FB.LogInWithReadPermissions(new List<string> { "public_profile", "user_friends" }, OnLoginResult);
	}

	void OnLoginResult(ILoginResult inResult)
	{
		// A null result stands for the kept session found at init, so only IsLoggedIn counts; a
		// real result also needs no error and no cancel.
		bool success = FB.IsLoggedIn && (inResult == null || (string.IsNullOrEmpty(inResult.Error) && !inResult.Cancelled));
		if (OnLogin != null)
			OnLogin(success);
		if (success)
			GetFriends();
	}

	public void GetFriends()
	{
		FB.API("me/friends", HttpMethod.GET, OnFriendsResult);
	}

	void OnFriendsResult(IGraphResult inResult)
	{
		bool success = string.IsNullOrEmpty(inResult.Error) && !inResult.Cancelled;
		if (success)
		{
			try
			{
				// The plain dictionaries give "data" as an array of objects with "id" and "name".
				Dictionary<string, object> result = JSONDeserializer.Get<Dictionary<string, object>>(inResult.RawResult);
				// Cleared only once the reply parses, so a reply that fails to parse keeps the
				// earlier friends.
				mGameFriends.Clear();
				foreach (object item in (object[])result["data"])
				{
					Dictionary<string, object> friend = (Dictionary<string, object>)item;
					// Convert.ToString takes an id read as a number or as a string; a repeated id
					// keeps its last name.
					mGameFriends[Convert.ToString(friend["id"])] = Convert.ToString(friend["name"]);
				}
			}
			catch (Exception e)
			{
				SelneRa.CGDebug.LogException(e, SelneRa.CGDebug.Priority.High);
				success = false;
			}
		}
		if (OnGetFriends != null)
			OnGetFriends(success);
	}

	public List<string> GetGameFriendIDs(bool inIncludeSelf)
	{
		List<string> ids = new List<string>(mGameFriends.Keys);
		// The player's own id comes from the current access token, and only while logged in.
		if (inIncludeSelf && pIsLoggedIn)
			ids.Add(AccessToken.CurrentAccessToken.UserId);
		return ids;
	}

	// Empty when the id is not a game friend.
	public string GetFBNameByID(string inID)
	{
		string name;
		// The null check returns empty instead of passing null to TryGetValue.
		return inID != null && mGameFriends.TryGetValue(inID, out name) ? name : string.Empty;
	}
}
