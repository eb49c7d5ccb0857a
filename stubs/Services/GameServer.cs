// Stand-in for the game's web server: not the server; in-process challenge and buddy records (JSON) given by the run or test.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class GameServer
{
	static bool mLoaded;
	static string mChallengesJson = "[]";
	static string mBuddiesJson = "[]";
	// The tournament's standings {"World":[...],"Country":[...],"Friends":[...]} (LBEntry arrays) and last week's
	// {"leaders":[...],"award":"Coins|500"} (no award when the player has none), from "leaderboard" and "lastWeek".
	static JObject mLeaderboard = new JObject(), mLastWeek = new JObject();

	// While true every request fails.
	public static bool Offline;

	// JSON array of challenge records (as CGChallengeData reads them).
	public static string ChallengesJson
	{
		get { Load(); return mChallengesJson; }
		set { mLoaded = true; mChallengesJson = value; }
	}

	// JSON array of player records (as CGPlayerInfo reads them; _UUID is the Facebook id); any other body is the raw reply.
	public static string BuddiesJson
	{
		get { Load(); return mBuddiesJson; }
		set { mLoaded = true; mBuddiesJson = value; }
	}

	// Reads {"challenges":[...],"buddies":[...]} from the file named by env GAME_SERVER_DATA, if any.
	public static void Reload()
	{
		mLoaded = true;
		mChallengesJson = mBuddiesJson = "[]";
		mLeaderboard = mLastWeek = new JObject();
		string path = Environment.GetEnvironmentVariable("GAME_SERVER_DATA");
		if (string.IsNullOrEmpty(path) || !File.Exists(path))
			return;
		JObject data = JObject.Parse(File.ReadAllText(path));
		mLeaderboard = (JObject)data["leaderboard"] ?? mLeaderboard;
		mLastWeek = (JObject)data["lastWeek"] ?? mLastWeek;
		if (data["challenges"] != null)
			mChallengesJson = data["challenges"].ToString(Formatting.None);
		if (data["buddies"] != null)
			mBuddiesJson = data["buddies"].ToString(Formatting.None);
	}

	static void Load()
	{
		if (!mLoaded)
			Reload();
	}

	public static bool GetChallenges(out string json)
	{
		if (Offline)
		{
			json = "Server unreachable";
			return false;
		}
		json = ChallengesJson;
		return true;
	}

	// The standings under one filter (World, Country, Friends) as a JSON array.
	public static bool GetLeaderboard(string inFilter, out string json)
	{
		Load();
		json = Offline ? "Server unreachable" : (mLeaderboard[inFilter] ?? new JArray()).ToString(Formatting.None);
		return !Offline;
	}

	public static bool GetLastWeek(out string json)
	{
		Load();
		json = Offline ? "Server unreachable" : mLastWeek.ToString(Formatting.None);
		return !Offline;
	}

	// The buddies whose Facebook id (_UUID) is in the JSON array facebookIdsJson.
	public static bool GetBuddies(string facebookIdsJson, out string json)
	{
		if (Offline)
		{
			json = "Server unreachable";
			return false;
		}
		HashSet<string> ids;
		try
		{
			ids = new HashSet<string>(JArray.Parse(facebookIdsJson).Values<string>());
		}
		catch (Exception e)
		{
			json = "Bad id list: " + e.Message;
			return false;
		}
		JArray all;
		try
		{
			all = JArray.Parse(BuddiesJson);
		}
		catch (JsonReaderException)
		{
			// Not a player array (a bare true/false, a broken body): the server sends it as it is.
			json = BuddiesJson;
			return true;
		}
		JArray result = new JArray();
		foreach (JToken buddy in all)
		{
			if (ids.Contains((string)buddy["_UUID"]))
				result.Add(buddy);
		}
		json = result.ToString(Formatting.None);
		return true;
	}
}
