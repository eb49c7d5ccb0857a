/*
 * Drives the tournament leaderboard, the weekly reward flow and the shared popups on a loaded Home
 * scene, checking widgets, PlayerPrefs and the user's currency. Board seeds NotificationSet so a
 * test can see whether populating a list keeps or deletes it, and Reward fakes a return to the app
 * with two leaders and an award string of the form Kind|amount. A local socket stands in for the
 * reachability server, and a prefab factory that yields null covers a failed panel load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using SelneRa;
using UnityEngine;
using Xunit;

public class GuiTests
{
	/// <summary>
	/// Bundle and panel path of the weekly reward prefab; the failed-load case re-registers it with
	/// a factory that returns null and puts TournamentWeeklyRewardsPrefab.Build back in finally.
	/// </summary>
	const string RewardPath = "pftournamentreward.unity3d/Panel - TournamentWeeklyRewards";

	static LBEntry E(string inMember, int inScore, int inRank = 0)
	{
		return new LBEntry { member = inMember, score = inScore, rank = inRank };
	}

	static GameScene Scene()
	{
		GameScene scene = GameScene.Load(States.Home);
		// pLeaders is cleared before the first frame; Reward fills it again when it wants the
		// weekly reward to appear.
		HomeLogic.pLeaders = null;
		EngineHost.Frame();
		return scene;
	}

	static UiTournamentMenu Board()
	{
		UiTournamentMenu menu = Scene().pTournamentMenu;
		menu._TournamentUI.Show(false);
		PlayerPrefs.SetInt("NotificationSet", 1);
		return menu;
	}

	static List<UiLeaderboardItem> Rows(UiTournamentMenu inMenu)
	{
		return inMenu._ScrollView.GetComponentsInChildren<UiLeaderboardItem>().ToList();
	}

	static UserNotifyTournamentRewards Reward(string inAward)
	{
		HomeLogic.pLeaders = new List<LBEntry> { E("w1", 900, 1), E("w2", 800, 2) };
		HomeLogic.pShowTournamentReward = false;
		PlayerPrefs.SetString("LeaderboardAwards", inAward);
		PlayerPrefs.SetString("PlayerRankEntry", "3");
		EngineHost.Broadcast("OnApplicationFocus", false);
		EngineHost.Broadcast("OnApplicationFocus", true);
		EngineHost.Frame();
		return UnityEngine.Object.FindObjectOfType<UserNotifyTournamentRewards>();
	}

	[Fact]
	public void LeaderboardFillsPoolFindsPlayerAndRecyclesOnScroll()
	{
		EngineHost.Reset();
		UiTournamentMenu menu = Board();
		UiTournament ui = menu._TournamentUI;
		List<LBEntry> world = new List<LBEntry>();
		// Twenty entries scoring 2000 down in steps of 10, ranked 1 to 20; entry 3 carries the
		// player's own id, so the player is rank 4.
		for(int i = 0; i < 20; i++)
			world.Add(E(i == 3 ? Utilities.GetUUID() : "p" + i, 2000 - i * 10, i + 1));
		ui.pSelectedTournament = TournamentFilterType.World;
		menu.PopulateItems(world);

		Assert.Equal(world.Take(10).Select(e => e.member), Rows(menu).Select(r => r._Name.text));
		Assert.Same(world[3], ui.pWorldEntry);
		Assert.Same(world[3], BlitzLogic.Instance._BlitzPreMatchLogic.pPlayerEntry);
		Assert.True(ui._PlayerTemplateWidget.activeSelf);
		Assert.Equal("4", ui._PlayerTemplateWidget.GetComponent<UiLeaderboardItem>()._Rank.text);
		Assert.False(menu._UnRankedWidget.gameObject.activeSelf);
		Assert.True(PlayerPrefs.HasKey("NotificationSet"));

		// Rows are 80 units apart, so moving the view 400 up scrolls past five rows: the pooled
		// rows should now hold entries 5 to 14, each placed at -80 times its index, for example
		// entry 7 at -560.
		menu._ScrollView.MoveRelative(new Vector3(0f, 5 * 80f, 0f));
		EngineHost.Frame();
		List<UiLeaderboardItem> rows = Rows(menu);
		Assert.Equal(Enumerable.Range(5, 10), rows.Select(r => r.GetComponent<CGWidget>().GetIndex()).OrderBy(i => i));
		Assert.All(rows, r => Assert.Equal(world[r.GetComponent<CGWidget>().GetIndex()].member, r._Name.text));
		Assert.All(rows, r => Assert.Equal(-80f * r.GetComponent<CGWidget>().GetIndex(), r.transform.localPosition.y));
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void FiltersSortFriendsKeepEntriesAndShowUnrankedRow()
	{
		EngineHost.Reset();
		UiTournamentMenu menu = Board();
		UiTournament ui = menu._TournamentUI;
		string me = Utilities.GetUUID();
		ui.pSelectedTournament = TournamentFilterType.Country;
		menu.PopulateItems(new List<LBEntry> { E("a", 50, 1) });
		// With the player absent from the Country list, the rank given to the pre-match logic is
		// -1, the unranked row shows You with the player's country flag, and NotificationSet is
		// deleted.
		Assert.Equal(-1, BlitzLogic.Instance._BlitzPreMatchLogic.pPlayerRank);
		Assert.True(menu._UnRankedWidget.gameObject.activeSelf);
		Assert.Equal("You", menu._UnRankedWidget._Name.text);
		Assert.Equal(Location.GetCountry(), menu._UnRankedWidget._CountryIcon.spriteName);
		Assert.False(ui._PlayerTemplateWidget.activeSelf);
		Assert.False(PlayerPrefs.HasKey("NotificationSet"));

		List<LBEntry> friends = new List<LBEntry> { E("a", 500), E(me, 900), E("b", 700) };
		ui.pSelectedTournament = TournamentFilterType.Friends;
		menu.PopulateItems(friends);
		// The friends list is sorted in place by score, 900, 700, 500, and ranked 1 to 3, so the
		// player's own entry moves to the front.
		Assert.Equal(new[] { me, "b", "a" }, friends.Select(e => e.member));
		Assert.Equal(new[] { 1, 2, 3 }, friends.Select(e => e.rank));
		Assert.Same(friends[0], ui.pFriendsEntry);
		Assert.True(ui._PlayerTemplateWidget.activeSelf);
		Assert.False(menu._UnRankedWidget.gameObject.activeSelf);

		// Missing from the Country list again, but ranked under Friends: neither row shows.
		ui.pSelectedTournament = TournamentFilterType.Country;
		menu.PopulateItems(new List<LBEntry> { E("a", 50, 1) });
		Assert.False(ui._PlayerTemplateWidget.activeSelf);
		Assert.False(menu._UnRankedWidget.gameObject.activeSelf);
		Assert.Null(ui.pCountryEntry);
	}

	[Fact]
	public void WeeklyRewardShowsLeadersAndCollectsCoins()
	{
		EngineHost.Reset();
		// The server data is set only for the first frame of Home, then replaced with an empty
		// object.
		StatesTests.ServerData(new { lastWeek = new { leaders = new[] { E("w1", 900, 1), E("w2", 800, 2) }, award = "Coins|500" } });
		GameScene.Load(States.Home);
		EngineHost.Frame();
		StatesTests.ServerData(new { });
		UserNotifyTournamentRewards notice = UnityEngine.Object.FindObjectOfType<UserNotifyTournamentRewards>();
		UiTournamentRewards panel = UnityEngine.Object.FindObjectOfType<UiTournamentRewards>();
		Assert.True(panel.isShown);
		Assert.False(GuiManager.Instance._StallPanel.isShown);
		Assert.Equal(new[] { "w1", "w2" }, panel._LeaderboardItems.Take(2).Select(r => r._Name.text));
		Assert.False(panel._LeaderboardItems[2].gameObject.activeSelf);
		Assert.Equal("500", panel._CollectBtn.GetComponent<UILabel>().text);
		Assert.True(panel._CoinsIcon.gameObject.activeSelf);
		Assert.False(panel._CashIcon.gameObject.activeSelf);
		Assert.False(notice.IsDone());

		// Port 0 lets the system pick a free port; the listener answers exactly one connection
		// with an empty 200 reply, and REACHABILITY_URL points at it only around the Verify call,
		// so Verify must have made its request by the time it returns.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		server.AcceptSocketAsync().ContinueWith(t => { t.Result.Receive(new byte[4096]); t.Result.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n")); t.Result.Close(); });
		Environment.SetEnvironmentVariable("REACHABILITY_URL", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/");
		InternetReachabilityVerifier.Instance.Verify();
		Environment.SetEnvironmentVariable("REACHABILITY_URL", null);
		server.Stop();
		EngineHost.Click("Button - All Winners");
		LastWeeksWinnerPanel winners = UnityEngine.Object.FindObjectOfType<LastWeeksWinnerPanel>();
		Assert.True(winners.isShown);
		Assert.Equal(new[] { "w1", "w2" }, winners._Grid.GetComponentsInChildren<UiLeaderboardItem>().Select(r => r._Name.text));

		// Collect and two seconds of game time turn Coins|500 into 500 crowns and clear both award
		// keys.
		EngineHost.Click("Button - Collect");
		EngineHost.Run(2f);
		Assert.Equal(500, PlayerIOManager.UserData.pCrowns);
		Assert.False(PlayerPrefs.HasKey("LeaderboardAwards") || PlayerPrefs.HasKey("PlayerRankEntry"));
		// Compared with == rather than Assert.Null because a destroyed Unity object is only equal
		// to null through its overloaded operator.
		Assert.True(panel == null);
		Assert.True(notice.IsDone());
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void RewardNegativeCashOfflineBadAmountAndFailedLoad()
	{
		EngineHost.Reset();
		Scene();
		ConnectivityMonitor.SetInternetState(true);
		PlayerIOManager.UserData.AddHardCurrency(20);
		// Cash|-5 shows the cash icon and, once collected, takes 5 from the 20 added above,
		// leaving 15.
		Reward("Cash|-5");
		UiTournamentRewards panel = UnityEngine.Object.FindObjectOfType<UiTournamentRewards>();
		Assert.True(panel._CashIcon.gameObject.activeSelf);
		Assert.False(panel._CoinsIcon.gameObject.activeSelf);
		EngineHost.Click("Button - All Winners");
		Assert.True(GuiManager.Instance._NoInternetPopup.isShown);
		Assert.Equal("No internet connection.", GuiManager.Instance._NoInternetPopup._Message.text);
		Assert.Null(UnityEngine.Object.FindObjectOfType<LastWeeksWinnerPanel>());
		EngineHost.Click("Button - Collect");
		EngineHost.Run(2f);
		Assert.Equal(15, PlayerIOManager.UserData.pHardCurrency);

		// An amount that is not a number grants nothing, yet the award key is still removed and
		// the notice finishes.
		UserNotifyTournamentRewards notice = Reward("Coins|lots");
		EngineHost.Click("Button - Collect");
		EngineHost.Run(2f);
		Assert.Equal(0, PlayerIOManager.UserData.pCrowns);
		Assert.False(PlayerPrefs.HasKey("LeaderboardAwards"));
		Assert.True(notice.IsDone());

		EngineHost.Reset();
		// With the prefab factory yielding null the panel cannot load; the notice must still
		// finish at once and leave no stall panel behind.
		Resources.RegisterPrefab(RewardPath, () => null);
		try
		{
			Scene();
			Assert.True(Reward("Coins|5").IsDone());
			Assert.False(GuiManager.Instance._StallPanel.isShown);
			Assert.Null(UnityEngine.Object.FindObjectOfType<UiTournamentRewards>());
		}
		finally
		{
			Resources.RegisterPrefab(RewardPath, TournamentWeeklyRewardsPrefab.Build);
		}
	}

	[Fact]
	public void StallAndPopupsShowWhatTheyAreGiven()
	{
		EngineHost.Reset();
		Scene();
		GuiManager gui = GuiManager.Instance;
		// The panel shown here is hidden again by the time 2.5 seconds have run, matching the 2
		// passed in.
		GuiManager.SetStallPanelActive(true, false, 2f);
		Assert.True(gui._StallPanel.gameObject.activeSelf);
		EngineHost.Run(2.5f);
		Assert.False(gui._StallPanel.gameObject.activeSelf);

		gui.popupPanel.ShowPanel("no_internet", false);
		Assert.Equal("No internet connection.", gui.popupPanel._Message.text);
		Assert.True(gui.popupPanel._OkButton.gameObject.activeSelf);
		gui.popupPanel.ShowPanel(new PopupData { message = "Buying...", showOk = false }, true);
		Assert.Equal("Buying...", gui.popupPanel._Message.text);
		Assert.False(gui.popupPanel._OkButton.gameObject.activeSelf);

		bool ok = false;
		gui.popupPanel.ShowPanel("you", () => ok = true, true);
		Assert.Equal("You", gui.popupPanel._Message.text);
		EngineHost.Click("Button - Popup OK");
		EngineHost.Run(1.5f);
		Assert.True(ok);
		Assert.False(gui.popupPanel.gameObject.activeSelf);
	}
}
