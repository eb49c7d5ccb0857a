/*
 * Drives the game scene through its state machine under an engine host and checks each state's
 * screens, music, analytics events, notifications and server-fed lists. Each test resets the host
 * and loads a scene in a chosen starting state through Load. It then advances time with Frame and
 * Run, acts through Click, PressKey and Broadcast, and reads the current state from the scene's
 * state machine. Game state is static and shared between tests, so Load sets the tutorial flag,
 * match type and leaderboard, and empties the recorded Adjust, Facebook and notification lists,
 * before every scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;
using Object = UnityEngine.Object;

public class StatesTests
{
	/// <summary>
	/// Resets the values a scene reads while starting, so one test can't leak a tutorial flag,
	/// match type, leaderboard or recorded events into the next. Every test calls it right after
	/// EngineHost.Reset.
	/// </summary>
	static GameScene Load(States inStart)
	{
		TutorialManager._TutorialsComplete = true;
		StageManager.CurrentMatchType = MatchData.Type.Career;
		// A single rival scoring 20 is the leaderboard the scene starts with.
		UiTournament.pLeaderboard = new List<LBEntry> { new LBEntry { member = "rival", score = 20 } };
		Adjust.Events.Clear(); FB.AppEvents.Clear(); LocalNotifications.Scheduled.Clear();
		return GameScene.Load(inStart);
	}

	/// <summary>
	/// True only while the clip named "Main Menu Music" is playing, as AudioController.IsPlaying
	/// reports it.
	/// </summary>
	static bool Menu { get { return AudioController.IsPlaying("Main Menu Music"); } }

	static StateBase Current(GameScene s) { return s.pStateMachine.pCurrentState; }

	/// <summary>
	/// Fails on any host log line starting with "Exception", so an exception that reaches the log
	/// fails the test even when nothing threw into the test itself.
	/// </summary>
	static void NoExceptions() { Assert.DoesNotContain(Log, l => l.StartsWith("Exception")); }

	// A content folder with other tournament settings.
	static void Config(string inRounds, string inTokens, DateTime inReminder)
	{
		// Builds a fresh folder with a copy of Localization.txt and a GameDataConfig.xml holding
		// the three tournament values, then points Application.dataPath at it. Callers must
		// restore the old path, as the challenge test does in its finally block.
		string dir = Directory.CreateTempSubdirectory().FullName;
		File.Copy(Path.Combine(Application.dataPath, "Localization.txt"), Path.Combine(dir, "Localization.txt"));
		// The reminder keeps only the time of day, on a 12-hour clock with AM/PM in invariant
		// culture. For example, DateTime.Now.AddHours(1) taken at 14:30 is written as "03:30:00
		// PM".
		File.WriteAllText(Path.Combine(dir, "GameDataConfig.xml"), string.Format(System.Globalization.CultureInfo.InvariantCulture,
			"<C><TournamentRounds>{0}</TournamentRounds><TournamentRoundPlayedNameToken>{1}</TournamentRoundPlayedNameToken><TournamentNotifiationTimer>{2:hh:mm:ss tt}</TournamentNotifiationTimer></C>", inRounds, inTokens, inReminder));
		Application.dataPath = dir;
	}

	/// <summary>
	/// Losing focus must schedule exactly one notification, with id 2, due inHours from now within
	/// 0.01 hours (36 seconds) either way.
	/// </summary>
	static void AssertReminderIn(double inHours)
	{
		Broadcast("OnApplicationFocus", false);
		LocalNotification n = Assert.Single(LocalNotifications.Scheduled);
		Assert.Equal(2, n.Id);
		Assert.InRange((n.FireTime - DateTime.Now).TotalHours, inHours - 0.01, inHours + 0.01);
	}

	[Fact]
	public void MatchSelectPlaysMenuMusicAndPicksMatch()
	{
		EngineHost.Reset();
		GameScene s = Load(States.MatchSelect);
		// Registers both clips in the first category so menu and game music can be told apart.
		AudioController.Instance.AudioCategories[0].AudioItems = new[] { "Main Menu Music", "Game Music" };
		AudioController.Play("Game Music");
		StageManager.currentMatch = 7;
		StageManager.shouldIntroduceStage = false;
		Frame();
		Frame();
		Assert.True(s.pMatchSelectPanel.isShown);
		Assert.Equal(new[] { 0, 1, 2 }, StageManager.CurrentStageMatchInfo.Select(m => m.matchID));
		// Within 1.1 simulated seconds, menu music must have replaced the game music started
		// above.
		Run(1.1f);
		Assert.True(Menu);
		Assert.False(AudioController.IsPlaying("Game Music"));

		// Turning DisableAudio back off must bring the menu music back without the test playing it
		// again.
		AudioController.Instance.DisableAudio = true;
		Assert.Empty(AudioController.GetPlayingAudioObjectsInCategory("Music"));
		AudioController.Instance.DisableAudio = false;
		Assert.True(Menu);

		// Button labels are one-based while currentMatch is zero-based: the button labelled "2"
		// sets currentMatch to 1 and turns the stage intro flag back on.
		Assert.Equal("2", s.pMatchSelectPanel._MatchButtons[1].GetComponentInChildren<UILabel>().text);
		Click("Button - Match 2");
		Assert.IsType<SinglePlayerLogic>(Current(s));
		Assert.Equal(1, StageManager.currentMatch);
		Assert.Equal(MatchData.Type.Career, StageManager.CurrentMatchType);
		Assert.True(StageManager.shouldIntroduceStage);
		Run(1f);
		Assert.False(s.pMatchSelectPanel.gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void MatchSelectBackEscapeTutorialAndAudioOff()
	{
		EngineHost.Reset();
		GameScene s = Load(States.MatchSelect);
		// With tutorials unfinished, Escape must leave the state at match select; once they are
		// complete, it goes back to the career map.
		TutorialManager._TutorialsComplete = false;
		AudioController.Instance.DisableAudio = true;
		Frame();
		Frame();
		Assert.False(Menu);
		PressKey(KeyCode.Escape);
		Frame();
		Assert.IsType<MatchSelectLogic>(Current(s));

		TutorialManager._TutorialsComplete = true;
		PressKey(KeyCode.Escape);
		Frame();
		Assert.IsType<CareerMapLogic>(Current(s));
		AudioController.Instance.DisableAudio = false;
		// Re-enabling audio after leaving match select must not start the menu music.
		Assert.False(Menu);

		// Re-entering match select checks that the Back button leads to the same career map state.
		s.pStateMachine.ChangeState(States.MatchSelect);
		Frame();
		Assert.True(Click("Button - Back"));
		Assert.IsType<CareerMapLogic>(Current(s));
		NoExceptions();
	}

	[Fact]
	public void TournamentRoundRunsOutAndEnds()
	{
		EngineHost.Reset();
		GameScene s = Load(States.Blitz);
		// Time is simulated in 0.5-second steps. After 4+110 seconds no round has been counted,
		// and by 11 seconds later exactly one round is counted, with one Adjust event and one
		// Facebook event.
		Run(4f, 0.5f);
		BlitzLogic blitz = BlitzLogic.Instance;
		BlitzTimerPanel hud = blitz.blitzTimerPanel;
		Assert.True(hud.isShown);
		Assert.Equal(MatchData.Type.Blitz, StageManager.GetBlitzMatchData().type);
		Assert.NotNull(Object.FindObjectOfType<ShotFeedbackPanel>());
		StageManager.matchStateData.GoalKickResult(1f, Vector2.zero, null, 1);
		// The pause menu is left open while the round runs, so the round's end must close it.
		blitz._PauseMenu.Show(false);
		Run(110f, 0.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("Adjust_TournamentRoundPlayed", 0));
		Run(11f, 0.5f);

		Assert.Equal(1, PlayerPrefs.GetInt("Adjust_TournamentRoundPlayed", 0));
		Assert.Equal(new[] { "tr01a1" }, Adjust.Events);
		Assert.Equal(new[] { "TournamentRound1" }, FB.AppEvents);
		// Uses == rather than Assert.Null because a destroyed Unity object compares equal to null
		// while the reference itself remains.
		Assert.True(hud == null);
		UiTournamentRoundOver roundOver = Object.FindObjectOfType<UiTournamentRoundOver>();
		Assert.True(roundOver.isShown);
		Assert.True(roundOver._RankImproved.activeSelf && blitz._NewRankAchieved);
		Assert.False(blitz._PauseMenu.isShown);
		Assert.True(PlayerPrefs.HasKey("NotificationSet"));

		// Losing focus schedules the id-2 reminder, and regaining focus clears every scheduled
		// notification.
		Broadcast("OnApplicationFocus", false);
		Assert.Equal(2, Assert.Single(LocalNotifications.Scheduled).Id);
		Broadcast("OnApplicationFocus", true);
		Assert.Empty(LocalNotifications.Scheduled);

		// Continue returns to pre-match, clearing the blitz match data and removing the shot
		// feedback panel.
		Click("Button - Continue");
		Frame();
		Assert.IsType<BlitzPreMatchLogic>(Current(s));
		Assert.Null(StageManager.GetBlitzMatchData());
		Assert.Null(Object.FindObjectOfType<ShotFeedbackPanel>());
		// The next round: the kept round-over panel shows again, over no pause menu.
		s.pStateMachine.ChangeState(States.Blitz);
		Run(4f, 0.5f);
		blitz._PauseMenu.Show(false);
		// 4+121 seconds is the same total after which the first round had ended. The round-over
		// panel kept from that round shows again, this time without a new rank.
		Run(121f, 0.5f);
		Assert.True(roundOver.isShown && !blitz._NewRankAchieved);
		Assert.False(blitz._PauseMenu.isShown);
		Click("Button - Continue");
		NoExceptions();
	}

	[Fact]
	public void RoundEndsWithoutTimerPanel()
	{
		EngineHost.Reset();
		GameScene s = Load(States.Blitz);
		Run(4f, 0.5f);
		BlitzLogic blitz = BlitzLogic.Instance;
		// Destroys the timer panel and nulls the field before ending the match: the round-over
		// panel must still show, and Continue must still reach pre-match.
		Object.Destroy(blitz.blitzTimerPanel.gameObject);
		blitz.blitzTimerPanel = null;
		blitz.match.EndMatch();
		Assert.True(Object.FindObjectOfType<UiTournamentRoundOver>().isShown);
		Click("Button - Continue");
		Frame();
		Assert.IsType<BlitzPreMatchLogic>(Current(s));
		NoExceptions();
	}

	[Fact]
	public void ChallengeRoundBadMilestoneExitAndReminderTimes()
	{
		EngineHost.Reset();
		string content = Application.dataPath;
		try
		{
			GameScene s = Load(States.BlitzPreMatch);
			// The rounds list starts with a non-numeric "x" and the token list has an empty
			// Facebook part before "|adj2". The log must later mention "Failed to parse", and the
			// round counter goes from 1 to 2 with only "adj2" sent and no Facebook event.
			Config("x,3,2", "Bad|bad,fb3,|adj2", DateTime.Now.AddHours(1));
			StageManager.CurrentMatchType = MatchData.Type.Challenge;
			PlayerPrefs.SetInt("Adjust_TournamentRoundPlayed", 1);
			Frame();
			s.pStateMachine.ChangeState(States.Blitz);
			Assert.Equal(MatchData.Type.Challenge, StageManager.GetBlitzMatchData().type);
			// In a Challenge round, losing focus schedules no reminder.
			Broadcast("OnApplicationFocus", false);
			Assert.Empty(LocalNotifications.Scheduled);
			Run(2f, 0.5f);

			// Offline, a lost connection removes the timer panel. Exiting then goes straight to
			// pre-match with no round-over panel, yet the round is still counted.
			GameServer.Offline = true;
			BlitzLogic.Instance.ConnectionLost();
			Frame();
			Assert.True(BlitzLogic.Instance.blitzTimerPanel == null);
			BlitzLogic.Instance.HandleExitGame();
			Assert.Null(Object.FindObjectOfType<UiTournamentRoundOver>());
			Assert.IsType<BlitzPreMatchLogic>(Current(s));
			Assert.Equal(2, PlayerPrefs.GetInt("Adjust_TournamentRoundPlayed", 0));
			Assert.Equal(new[] { "adj2" }, Adjust.Events);
			Assert.Empty(FB.AppEvents);
			Assert.Contains(Log, l => l.Contains("Failed to parse"));
			// A reminder time one hour ahead fires in 1 hour. After the config is rewritten with a
			// time one hour in the past, the next occurrence is 23 hours away.
			AssertReminderIn(1);
			Config("1", "a|b", DateTime.Now.AddHours(-1));
			AssertReminderIn(23);
			NoExceptions();
		}
		finally { Application.dataPath = content; GameServer.Offline = false; }
	}

	// The server stand-in answers with inData, read from a GAME_SERVER_DATA file as in a run.
	internal static void ServerData(object inData)
	{
		// Writes inData as JSON to a temp file and sets GAME_SERVER_DATA only around the Reload
		// call. Only the loaded data lasts; passing an empty object resets it after a test.
		string path = Path.GetTempFileName();
		File.WriteAllText(path, Newtonsoft.Json.JsonConvert.SerializeObject(inData));
		Environment.SetEnvironmentVariable("GAME_SERVER_DATA", path);
		GameServer.Reload();
		Environment.SetEnvironmentVariable("GAME_SERVER_DATA", null);
	}

	[Fact]
	public void LobbyListsServerStandingsByFilterAndPlaysRound()
	{
		EngineHost.Reset();
		string me = SelneRa.Utilities.GetUUID();
		// Seven entries, p1 to p7, with scores 70 down to 10 and ranks 1 to 7; the player's own
		// UUID takes rank 4. The Country list holds entries 3 to 5, so that filter shows p3, the
		// player and p5.
		List<LBEntry> world = Enumerable.Range(1, 7).Select(i => new LBEntry { member = i == 4 ? me : "p" + i, score = 80 - 10 * i, rank = i }).ToList();
		ServerData(new { leaderboard = new { World = world, Country = world.Skip(2).Take(3) } });
		try
		{
			GameScene s = Load(States.BlitzPreMatch);
			s.pTournamentMenu.PopulateItems(null);
			Func<IEnumerable<string>> rows = () => s.pTournamentMenu._ScrollView.GetComponentsInChildren<UiLeaderboardItem>().Select(r => r._Name.text);
			Frame();
			Assert.Equal(world.Select(e => e.member), rows());
			Assert.Equal(4, BlitzLogic.Instance._BlitzPreMatchLogic.pPlayerRank);
			Click("Button - Country");
			s.pTournamentMenu.PopulateItems(null);
			Frame();
			Assert.Equal(new[] { "p3", me, "p5" }, rows());
			Click("Button - Tournament Back");
			Assert.IsType<CareerMapLogic>(Current(s));
			s.pStateMachine.ChangeState(States.BlitzPreMatch);
			Click("Button - Play");
			// Within 4 seconds of Play, the tournament UI is hidden and the round's timer panel is
			// up.
			Run(4f, 0.5f);
			Assert.False(s.pTournamentMenu._TournamentUI.isShown);
			Assert.Equal("2", BlitzLogic.Instance.blitzTimerPanel._RankLabel.text);
			s.pStateMachine.ChangeState(States.CareerMap);
			NoExceptions();
		}
		finally { ServerData(new { }); }
	}

	static string Challenge(string inId, string inState, double inExpiry, double inCompletion = 0)
	{
		// Expiry and completion times lie inExpiry and inCompletion hours from UtcNow, so negative
		// values are in the past. The challenger is "p" plus the id and the name is "n" plus the
		// id.
		return Newtonsoft.Json.JsonConvert.SerializeObject(new { ChallengeID = inId, Challenger = "p" + inId, ChallengerName = "n" + inId, State = inState,
			ChallengeExpiryTime = DateTime.UtcNow.AddHours(inExpiry), ChallengeCompletionTime = DateTime.UtcNow.AddHours(inCompletion) });
	}

	[Fact]
	public void FriendsChallengesCountAlertAndOpenInbox()
	{
		EngineHost.Reset();
		GameScene s = Load(States.CareerMap);
		FB.SetAccount("me", "Me", null);
		GameServer.Offline = false;
		// Five challenges: c1 pending and unexpired, c2 pending and expired, c3 accepted and
		// completing within the hour, c4 accepted with both times past, and c5 completed.
		string open = Challenge("c1", "Pending", 1) + "," + Challenge("c2", "Pending", -1) + "," + Challenge("c3", "Accepted", -1, 1)
			+ "," + Challenge("c4", "Accepted", -1, -1) + "," + Challenge("c5", "Completed", 1);
		GameServer.ChallengesJson = "[" + open + "]";
		Frame();
		PWFLogic pwf = s.pStateMachine.GetComponent<PWFLogic>();
		CareerMapPanel map = Object.FindObjectOfType<CareerMapPanel>();
		// Entering the map fetched them; its alert leads to the inbox.
		Assert.Equal("You have 2 new challenges!", pwf._Notification._Text.text);
		Assert.True(Click("Alert - Challenges"));
		UiPlayWithFriends ui = Object.FindObjectOfType<UiPlayWithFriends>();
		Assert.True(ui._InboxTab.activeSelf && !ui._FriendsTab.activeSelf && !pwf._Notification.gameObject.activeSelf);
		Assert.Equal(new[] { "nc1", "nc2", "nc3", "nc4", "nc5" }, ui._InboxGrid.GetComponentsInChildren<UILabel>().Select(l => l.text));
		Frame();
		Assert.True(Click("Button - Friends Back"));
		// Starting at -1 shows whether the callback set the count at all.
		int count = -1;
		pwf.GetChallenges(n => count = n, map);
		Assert.Equal(3, count);

		// After a Facebook login, the same list counts 4 and the alert text changes.
		FB.LogInWithReadPermissions(null, null);
		pwf.GetChallenges(n => count = n, map);
		Assert.Equal(4, count);
		Assert.Equal("Host has challenged you!", pwf._Notification._Text.text);

		// With the map hidden and the alert off, a sixth pending challenge raises the count to 5,
		// but the alert stays hidden.
		map.Hide(false);
		pwf._Notification.gameObject.SetActive(false);
		GameServer.ChallengesJson = "[" + open + "," + Challenge("c6", "Pending", 1) + "]";
		pwf.GetChallenges(n => count = n, map);
		Assert.Equal(5, count);
		Assert.False(pwf._Notification.gameObject.activeSelf);

		s.pStateMachine.ChangeState(States.PWF);
		Assert.Equal(7, ui._InboxGrid.GetComponentsInChildren<UILabel>().Length);
		// RemoveChallenge drops c1 from the static list, leaving 6.
		pwf.RemoveChallenge(new CGChallengeData { ChallengeID = "c1" });
		Assert.DoesNotContain(PWFLogic.mChallenges, c => c.ChallengeID == "c1");
		Assert.Equal(6, PWFLogic.mChallenges.Count);
		Frame();
		Assert.True(Click("Button - Friends Back"));
		Assert.IsType<CareerMapLogic>(Current(s));

		// With no challenges, no account and cleared prefs, the count is 0 and opening the friends
		// state shows the Friends tab instead of the inbox.
		GameServer.ChallengesJson = "[]";
		FB.SetAccount(null, null, null);
		PlayerPrefs.DeleteAll();
		pwf.GetChallenges(n => count = n, map);
		Assert.Equal(0, count);
		s.pStateMachine.ChangeState(States.PWF);
		Assert.True(ui._FriendsTab.activeSelf && !ui._InboxTab.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void StageSelectIsAState()
	{
		EngineHost.Reset();
		// Only checks that after one frame the StageSelect start leaves its logic as the current
		// state.
		GameScene s = Load(States.StageSelect);
		Frame();
		Assert.IsType<StageSelectLogic>(Current(s));
	}
}
