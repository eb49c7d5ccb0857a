/*
 * Covers friend loading, where Facebook friends are matched against the game server's buddy list,
 * then push-notification setup and tags, Android share intents, connectivity monitoring against a
 * local HTTP server, and multiplayer stats parsing with icon loading. Friends resets the host,
 * puts the server online with the Buddies JSON, sets the Facebook account and friends, then
 * creates a FriendManager and asks for a load that finishes on Login. Push resets the host,
 * optionally logs in first, then creates and initialises a OneSignalWrapper so tests can check
 * what was tagged and stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Facebook.Unity;
using SelneRa;
using UnityEngine;
using Xunit;

public class SocialTests
{
	/// <summary>
	/// f1 and f2 match Facebook friends; x does not, so B3 never becomes a friend. f2 carries its
	/// own name, which wins over its Facebook name.
	/// </summary>
	const string Buddies = "[{\"_UUID\":\"f1\",\"_IsGuest\":false,\"_BuddyCode\":\"B1\"},{\"_UUID\":\"f2\",\"_Name\":\"Guesty\",\"_BuddyCode\":\"B2\"},{\"_UUID\":\"x\",\"_BuddyCode\":\"B3\"}]";

	/// <summary>
	/// Arguments come as id/name pairs; an odd count would index past the end.
	/// </summary>
	static Dictionary<string, string> Fb(params string[] idName)
	{
		Dictionary<string, string> d = new Dictionary<string, string>();
		for (int i = 0; i < idName.Length; i += 2) d[idName[i]] = idName[i + 1];
		return d;
	}

	static FriendManager Friends(params string[] fbFriends)
	{
		EngineHost.Reset();
		GameServer.Offline = false;
		GameServer.BuddiesJson = Buddies;
		FB.SetAccount("me", "Me", Fb(fbFriends));
		FriendManager fm = new GameObject("Friends").AddComponent<FriendManager>();
		FriendManager.LoadFBFriends(false);
		return fm;
	}

	[Fact]
	public void FriendsLoadAfterLoginSortAndName()
	{
		// Logging in finishes the load that Friends requested.
		FriendManager fm = Friends("f1", "Ann", "f2", "Bob");
		FacebookManager.Instance.Login();
		Assert.Equal(2, fm.pFriends.Count);
		Assert.True(FriendManager.IsFriend("B1"));
		Assert.False(FriendManager.IsFriend("B3"));
		CGPlayerInfo ann = FriendManager.GetFriendByUUID("f1"), guest = FriendManager.GetFriend("B2");
		Assert.Equal("f2", guest._UUID);
		Assert.Equal("Ann", ann.Name);
		// The buddy's own name "Guesty" is used instead of the Facebook name "Bob", while f1 takes
		// "Ann" from Facebook.
		Assert.Equal("Guesty", guest.Name);
		guest._IsOnline = true;
		// Online friends sort ahead of offline ones; with both online, Ann sorts ahead of Guesty.
		fm.pFriends.Sort();
		Assert.Equal(new[] { guest, ann }, fm.pFriends);
		ann._IsOnline = true;
		fm.pFriends.Sort();
		Assert.Equal(new[] { ann, guest }, fm.pFriends);
		Assert.Equal(2, fm.pOnlineFriends);
		FriendManager.pCanShowNotification = true;
		Assert.True(FriendManager.pCanShowNotification);
		// The setter's true is overridden by the stored 0, so the flag is read from PlayerPrefs.
		PlayerPrefs.SetInt("ShowFriendNotification", 0);
		Assert.False(FriendManager.pCanShowNotification);
		FriendManager.Dump();
		Assert.Contains(EngineHost.Log, l => l.Contains("Ann\t Online"));
	}

	[Fact]
	public void FriendsWaitForFriendsAndSkipBadReplies()
	{
		FriendManager fm = Friends();
		// The load waits for friends: logging in with none leaves the list empty, and the next
		// login with Ann fills it.
		FriendManager.LoadFBFriends(true);
		FacebookManager.Instance.Login();
		Assert.Empty(fm.pFriends);
		FB.SetAccount("me", "Me", Fb("f1", "Ann"));
		FacebookManager.Instance.Login();
		Assert.Single(fm.pFriends);
		EngineHost.Log.Clear();
		// A reply that parses but is no array logs no error; a truncated one logs an exception;
		// offline logs the buddy failure; none of them changes the loaded list.
		GameServer.BuddiesJson = "true";
		FriendManager.LoadFBFriends(true);
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Error"));
		GameServer.BuddiesJson = "[{";
		FriendManager.LoadFBFriends(true);
		Assert.Contains(EngineHost.Log, l => l.StartsWith("Error: Exception"));
		GameServer.Offline = true;
		FriendManager.LoadFBFriends(true);
		GameServer.Offline = false;
		Assert.Contains(EngineHost.Log, l => l.Contains("Failed to get All buddies"));
		Assert.Single(fm.pFriends);
	}

	static void Push(bool loggedIn)
	{
		EngineHost.Reset();
		OneSignal.Tags.Clear();
		FB.SetAccount("u7", "Me", null);
		if (loggedIn) FacebookManager.Instance.Login();
		OneSignalWrapper w = new GameObject("Push").AddComponent<OneSignalWrapper>();
		w._AppID = "app-1";
		w.Init();
	}

	[Fact]
	public void PushInitTagsAndStoresId()
	{
		// Not logged in, so no player tag is set until the later Login.
		Push(false);
		Assert.Equal("app-1", OneSignal.Builder.appID);
		Assert.NotNull(OneSignal.Builder.notificationOpenedDelegate);
		Assert.NotNull(OneSignal.Builder.notificationReceivedDelegate);
		Assert.Empty(OneSignal.Tags);
		FacebookManager.Instance.Login();
		Assert.Equal("u7", OneSignal.Tags["FacebookPlayers"]);
		// Loading "main" after that login copies the push player id into PlayerPrefs.
		ResourceManager.LoadLevel("main");
		Assert.Equal(OneSignal.PlayerId, PlayerPrefs.GetString("OneSignalID"));
		OneSignalWrapper.AddTag("k", "v");
		// Deleting the player tag leaves only the added tag.
		OneSignalWrapper.DeleteTag("FacebookPlayers");
		Assert.Equal(Fb("k", "v"), OneSignal.Tags);
	}

	[Fact]
	public void PushBranches()
	{
		// Logging in before Init still sets the player tag, but loading "main" then stores no id.
		Push(true);
		Assert.Equal("u7", OneSignal.Tags["FacebookPlayers"]);
		ResourceManager.LoadLevel("menu");
		ResourceManager.LoadLevel("main");
		Assert.False(PlayerPrefs.HasKey("OneSignalID"));
		Push(false);
		// An id already in PlayerPrefs is kept, not overwritten.
		PlayerPrefs.SetString("OneSignalID", "old");
		ResourceManager.LoadLevel("main");
		Assert.Equal("old", PlayerPrefs.GetString("OneSignalID"));
	}

	[Fact]
	public void ShareWritesImageAndStartsChooser()
	{
		EngineHost.Reset();
		string path = Application.persistentDataPath + "/ShareImage.png";
		// Each new NativeShare copies ShareImage.bytes to ShareImage.png only when that file is
		// missing; the 1-byte file below is left alone.
		File.Delete(path);
		new GameObject("Share").AddComponent<NativeShare>();
		byte[] png = File.ReadAllBytes(Path.Combine(Application.dataPath, "ShareImage.bytes"));
		Assert.Equal(png, File.ReadAllBytes(path));
		File.WriteAllBytes(path, new byte[1]);
		new GameObject("Share2").AddComponent<NativeShare>();
		Assert.Single(File.ReadAllBytes(path));
		File.Delete(path);
		new GameObject("Share3").AddComponent<NativeShare>();
		Assert.Equal(png, File.ReadAllBytes(path));
		// The invite intent carries the text, the store link and the saved image, under a chooser
		// titled with the subject.
		NativeShare.SendAppInvite("Subj", "Play");
		Assert.EndsWith("Play https://play.google.com/store/apps/details?id=com.studio.example); setType(text/plain); putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + path + ")); setType(image/png)}, Subj))", AndroidJavaObject.Calls[^1]);
		string shot = Application.persistentDataPath + "/screenshot.png";
		File.WriteAllBytes(shot, new byte[1]);
		// The capture is started first and the intent waits; after two frames the captured file
		// has replaced the 1-byte one and the text is sent with an empty subject.
		NativeShare.ShareScreenshotWithText("Look");
		Assert.Equal(new[] { "screenshot.png" }, Application.CapturedScreenshots);
		Assert.DoesNotContain("Look", AndroidJavaObject.Calls[^1]);
		EngineHost.Frame();
		EngineHost.Frame();
		Assert.Empty(File.ReadAllBytes(shot));
		Assert.EndsWith("Look); setType(text/plain); putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + Application.persistentDataPath + "/screenshot.png)); setType(image/png)}, ))", AndroidJavaObject.Calls[^1]);
		NativeShare.Share("Hi");
		Assert.EndsWith("EXTRA_TEXT, Hi); setType(text/plain)}, ))", AndroidJavaObject.Calls[^1]);
		AndroidJavaObject.Calls.Clear();
		// In the editor no intent is built and only a warning is logged.
		Application.isEditor = true;
		NativeShare.Share("Hi");
		Assert.Empty(AndroidJavaObject.Calls);
		Assert.Contains("Warning: This feature run on device only.", EngineHost.Log);
	}

	[Fact]
	public void ShareImageMissingIsLogged()
	{
		EngineHost.Reset();
		GameObject go = new GameObject("Share");
		go.SetActive(false);
		// Set while inactive so the missing name is used when activation loads the image; no share
		// file is written.
		go.AddComponent<NativeShare>()._ShareImageName = "NoImage";
		go.SetActive(true);
		Assert.Contains(EngineHost.Log, l => l.Contains("Could not load file NoImage"));
		Assert.False(File.Exists(NativeShare.ShareImagePath));
	}

	[Fact]
	public void ConnectivityFollowsVerifierAndForcedDown()
	{
		EngineHost.Reset();
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		// Unlike Setup's listener, this one answers one request and does not stop on its own; the
		// finally block stops it.
		server.AcceptSocketAsync().ContinueWith(t => { using Socket c = t.Result; c.Receive(new byte[4096]); c.Send("HTTP/1.1 200 OK\r\nConnection: close\r\nContent-Length: 0\r\n\r\n"u8); });
		Environment.SetEnvironmentVariable("REACHABILITY_URL", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/");
		List<bool> seen = new List<bool>();
		ConnectivityMonitor.OnInternetStateChange = seen.Add;
		try
		{
			new GameObject("Net").AddComponent<ConnectivityMonitor>();
			EngineHost.Frame();
			Assert.True(ConnectivityMonitor.pIsInternetAvailable);
			// SetInternetState(true) forces the state down within two frames, and false releases
			// it; the recorded changes are down then up.
			ConnectivityMonitor.SetInternetState(true);
			EngineHost.Frame();
			EngineHost.Frame();
			Assert.False(ConnectivityMonitor.pIsInternetAvailable);
			ConnectivityMonitor.SetInternetState(false);
			EngineHost.Frame();
			Assert.Equal(new[] { false, true }, seen);
			// With the listener stopped the next probe fails within 5 s, adding a down change.
			server.Stop();
			EngineHost.Run(5f);
			Assert.Equal(new[] { false, true, false }, seen);
			Assert.False(ConnectivityMonitor.pIsInternetAvailable);
			GameObject copy = new GameObject("Net2");
			copy.AddComponent<ConnectivityMonitor>();
			EngineHost.Frame();
			// A second monitor destroys itself, so only the first keeps reporting.
			Assert.True(copy == null);
			// Forcing down while already down still records another false.
			ConnectivityMonitor.SetInternetState(true);
			EngineHost.Frame();
			Assert.Equal(new[] { false, true, false, false }, seen);
		}
		finally
		{
			Environment.SetEnvironmentVariable("REACHABILITY_URL", null);
			server.Stop();
			ConnectivityMonitor.OnInternetStateChange = null;
		}
	}

	[Fact]
	public void MultiplayerStatsCopyAndLoadIcon()
	{
		EngineHost.Reset();
		Texture2D fallback = new Texture2D(1, 1);
		// Fields come from the JSON; a relative icon path is loaded from the data folder and the
		// texture is named after the file without its extension.
		MultiplayerStats s = new MultiplayerStats("{\"_PlayerId\":\"p1\",\"_PlayerName\":\"Zed\",\"_Crowns\":7,\"_IconUrl\":\"ShareImage.bytes\",\"_PrevMatchesScores\":{\"a\":[1,2]}}", fallback);
		Assert.Equal("p1", s._PlayerId);
		Assert.Equal("Zed", s._PlayerName);
		Assert.Equal(7, s._Crowns);
		Assert.Equal(new[] { 1, 2 }, s._PrevMatchesScores["a"]);
		Assert.Equal("ShareImage", s.GetProfileIcon().name);
		// An empty path or a missing file returns the fallback texture, and the missing file is
		// logged.
		Assert.Same(fallback, new MultiplayerStats("{\"_IconUrl\":\"\"}", fallback).GetProfileIcon());
		Assert.Same(fallback, new MultiplayerStats("{\"_IconUrl\":\"NoIcon.png\"}", fallback).GetProfileIcon());
		Assert.Contains(EngineHost.Log, l => l.Contains("Error loading Texture :NoIcon.png"));
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		byte[] png = File.ReadAllBytes(Path.Combine(Application.dataPath, "ShareImage.bytes"));
		// Serves exactly two connections: a request naming /icon.png gets the PNG, any other gets
		// the body "text".
		System.Threading.Tasks.Task.Run(() => { for (int i = 0; i < 2; i++) { using Socket c = server.AcceptSocket(); byte[] req = new byte[4096]; byte[] body = System.Text.Encoding.ASCII.GetString(req, 0, c.Receive(req)).Contains("/icon.png") ? png : "text"u8.ToArray();
			c.Send(System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nConnection: close\r\nContent-Length: " + body.Length + "\r\n\r\n")); c.Send(body); } });
		string url = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/";
		try
		{
			Assert.Equal("icon", new MultiplayerStats("{\"_IconUrl\":\"" + url + "icon.png\"}", fallback).GetProfileIcon().name);
			// A body that is not an image returns the fallback.
			Assert.Same(fallback, new MultiplayerStats("{\"_IconUrl\":\"" + url + "text\"}", fallback).GetProfileIcon());
		}
		finally { server.Stop(); }
	}
}
