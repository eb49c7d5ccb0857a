/*
 * Builds matches, rounds and scenarios in code and runs them through MatchLogic, StageManager,
 * MatchStateData and QuestManager to check scoring and match state. Scene puts the matches on a
 * fresh Game object and zeroes StageManager's static stage and round indexes, Play initialises one
 * match there and returns the shared matchStateData, and Goal sets the current scenario before
 * recording a goal. Later checks cover mulligans, JSON round trips, the blitz clock, scenario
 * lookup, the quest timer, a booted Blitz scene and achievement slots.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Xunit.Assert;
using MT = MatchData.Type;
using SM = StageManager;
using QT = Quest_Type;
using MSD = MatchStateData;
using PT = PowerupType;
using SSR = ScenarioScoreRecord;

public class MatchTests
{
	static List<ScenarioData> Scs(int n) { var l = new List<ScenarioData>(); while(n-- > 0) l.Add(ScriptableObject.CreateInstance<ScenarioData>()); return l; }
	static RoundData Round(QT t, int n, int sc, float time = 0) { return new RoundData { _Type = t, _NumberOfShots = n, _Timer = time, _Scenarios = Scs(sc) }; }
	static MatchData Match(MT t, int id, int sc, params RoundData[] rs)
	{
		var m = ScriptableObject.CreateInstance<MatchData>();
		m.type = t; m.id = id; m.scenarios = Scs(sc);
		// Quest data is attached only when rounds are given, so a match built without rounds has
		// no quest rounds at all.
		if(rs.Length > 0) { m._QuestData = new CGQuestData(); m._QuestData._RoundData.AddRange(rs); }
		return m;
	}
	static MatchLogic Scene(params MatchData[] ms)
	{
		var go = new GameObject("Game");
		go.AddComponent<SM>()._Matches.AddRange(ms);
		var ml = go.AddComponent<MatchLogic>();
		ml.scenarioLogic = go.AddComponent<ScenarioLogic>();
		ml.scenarioLogic._Countdown = go.AddComponent<Countdown>();
		SM.currentStage = 0; SM.pCurrentRound = 0;
		return ml;
	}
	static MSD Play(MatchData m) { Scene(m).Initialize(m); return SM.matchStateData; }
	static void Goal(MSD s, int at, float x, int range, int bonus = 0) { s.currentScenario = at; s.GoalKickResult(x, Vector2.zero, null, range, bonus); }
	static QuestManager QM { get { return QuestManager.Instance; } }
	static bool Logged(string s) { return EngineHost.Log.Exists(l => l.Contains(s)); }

	[Fact]
	public void ShotsScore()
	{
		EngineHost.Reset();
		var m = Match(MT.Career, 0, 3, Round(QT.SHOOT, 3, 2));
		var s = Play(m); var r = s.matchScoreRecord;
		IsType<QuestShoot>(QM.pQuest);
		var seen = new List<string>();
		Action<int, int> rec = (sc, i) => seen.Add(sc + "/" + i);
		SSR.OnScoreRecorded += rec;
		s.OnChange += c => seen.Add(c.ToString());
		r.powerupsUsed.AddRange(new[] { PT.SlowMotion, PT.GoldenBall });
		// Goal, miss, goal: the events read 145/2 and 150/3 for the goals, where the second number
		// matches the range passed, and 0/0 for the miss; the two goals add up to the persistent
		// score of 295.
		Goal(s, 0, 1.5f, 2, 10); s.MissedKickResult(null); Goal(s, 2, 0.5f, 3);
		SSR.OnScoreRecorded -= rec;
		Equal(new[] { "145/2", "Goal", "0/0", "Miss", "150/3", "Goal" }, seen);
		Equal((295, 150, 2, 1, 1, 0, true, 1, 1), (Data.Persistent.score, m.GetMaxScore(0, 0), s.goals, s.misses, s.goalStreak, s.missStreak, r.MatchComplete, r.UsedPowerupCount.Count, r.UsedPowerupCount[PT.SlowMotion]));
		// A fourth kick overshoots the three-shot round: MatchComplete turns false and a warning
		// about more goals and misses is logged.
		s.MissedKickResult(null);
		Equal((false, 1, true), (r.MatchComplete, s.missStreak, Logged("more goals and misses")));
		Data.Persistent.challengeScore = 77;
		// The score read depends on the match type: 295 for Career and 305 for Blitz from the same
		// kicks, challengeScore for Challenge, and 0 for Multiplayer.
		foreach(var (t, v) in new[] { (MT.Career, 295), (MT.Blitz, 305), (MT.Challenge, 77), (MT.Multiplayer, 0) })
		{ SM.CurrentMatchType = t; Equal(v, r.Score); }
	}

	[Fact]
	public void Mulligan()
	{
		EngineHost.Reset();
		var s = Play(Match(MT.Career, 0, 3, Round(QT.SHOOT, 3, 3)));
		var r = s.matchScoreRecord;
		Func<(int, int, int, int, int, bool)> at = () => (r.scenarioScores.Count, r.mulligans.Count, QM.GetTotalScenarioScore(), s.currentScenario, s.missStreak, s.CanMulligan(true));
		False(s.CanMulligan(false));
		Goal(s, 0, 1, 1);
		// A mulligan removes the goal's score and counts itself; ResetMulligan must come before
		// another is allowed.
		s.DoMulligan(true, true);
		Equal((0, 1, 0, 0, 0, false), at());
		s.ResetMulligan(); s.DoMulligan(true, false);
		Equal((0, 2, 0, 0, 0, false), at());
		s.ResetMulligan(); Goal(s, 0, 1, 2);
		s.currentScenario = 1;
		// After moving on to scenario 1 a mulligan is allowed again; it rewinds to scenario 0 and
		// drops the score.
		True(s.CanMulligan(false));
		s.DoMulligan(false, false);
		Equal((0, 3, 0, 0, 0, false), at());
		r.Mulligan(7);
		Equal((3, true), (r.mulligans.Count, Logged("couldn't find")));
		s.ResetMulligan(); s.UndoMulligan();
		False(s.CanMulligan(true));
		s = Play(Match(MT.Blitz, 0, 1)); // no quest rounds
		Goal(s, 0, 1, 1); s.DoMulligan(true, true); s.ResetMulligan(); s.DoMulligan(true, false);
		Equal(2, s.matchScoreRecord.mulligans.Count);
	}

	[Fact]
	public void SaveAndLoad()
	{
		EngineHost.Reset();
		var s = Play(Match(MT.Career, 2, 3, Round(QT.SHOOT, 3, 3)));
		s.matchScoreRecord.powerupsUsed.Add(PT.SlowMotion);
		s.GoalKickResult(1.5f, new Vector2(-1.25f, 2f), new GestureResult { templateName = "curl", score = 0.75f }, 2);
		s.MissedKickResult(null); Goal(s, 2, 1, 1);
		s.DoMulligan(true, true);
		var r = s.matchScoreRecord;
		string a = r.ToJson(), g = r.scenarioScores[0].ToJson();
		// Serialising, reading back and serialising again must give the same JSON, including the
		// gesture and the hit position.
		Equal(a, new MatchScoreRecord(a).ToJson());
		Equal(g, new SSR(JSONDeserializer.Get<Dictionary<string, object>>(g)).ToJson());
		string p = new SSR(2f, new Vector2(0.5f, 1.5f)).ToJson();
		Empty(new SSR(JSONDeserializer.Get<Dictionary<string, object>>(p)).powerupsUsed);
	}

	[Fact]
	public void ClockAndTickets()
	{
		EngineHost.Reset();
		var s = Play(Match(MT.Blitz, 0, 1));
		string d = Application.dataPath, c = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(c + "/GameDataConfig.xml", "<c><TournamentTime>45</TournamentTime></c>");
		// A config folder with TournamentTime 45 sets the clock to 45; a folder that does not
		// exist gives the 120 default.
		Application.dataPath = c; s.ResetBlitzTime(); float f = s.TimeRemaining;
		Application.dataPath = c + "/x"; s.ResetBlitzTime();
		Application.dataPath = d; Directory.Delete(c, true);
		// From 120, taking 119.5 leaves 0.5 and returns false; taking the last 0.5 ends the clock
		// and returns true.
		Equal((45f, 120f, false, true), (f, s.TimeRemaining, s.DeductBlitzTime(119.5f), s.DeductBlitzTime(0.5f)));
		foreach(var t in new[] { TicketType.Gold, TicketType.Silver, TicketType.Gold }) s.OnTicketReceived(t);
		Equal(new[] { "Gold2TICKETS", "Silver1TICKETS" }, s.itemsReceived.ConvertAll(i => i.idString + i.quantity + i.itemType));
	}

	[Fact]
	public void ScenarioLookUp()
	{
		EngineHost.Reset();
		MatchData q = Match(MT.Career, 0, 2, Round(QT.SHOOT, 4, 3), Round(QT.TIMER, 0, 5)), plain = Match(MT.Career, 1, 1);
		var ml = Scene(plain, q);
		var r0 = q._QuestData._RoundData[0]._Scenarios;
		Func<int, int, ScenarioData> get = ScenarioData.GetScenarioData;
		// For match 0 the index picks from the first quest round's scenarios; an index past the
		// list, 9 here or 3 for the one-scenario match 1, gives the first scenario.
		Equal(new[] { r0[1], r0[0], r0[2], plain.scenarios[0] }, new[] { get(0, 1), get(0, 9), get(0, 2), get(1, 3) });
		ml.Initialize(q);
		var s = SM.matchStateData;
		// Round 0 plays 4 shots from its own scenarios; round 1, a TIMER round with no shot count,
		// reports its 5 scenarios.
		Equal((4, r0, r0[0]), (s.ScenariosPerMatch, s.GetScenarios(), SM.Instance.GetScenarioData()));
		SM.pCurrentRound = 1; Equal(5, s.ScenariosPerMatch);
		SM.pCurrentRound = 2; Goal(s, 0, 1, 1);
		Equal((0, null, 1, 0), (s.ScenariosPerMatch, s.GetScenarios(), s.goals, QM.GetTotalScenarioScore()));
		// FREEKICK plays the custom match and Challenge the blitz match, each with that match's
		// own scenarios rather than quest rounds.
		SM.SetCustomMatchData(plain); SM.SetBlitzMatchData(q);
		SM.CurrentMatchType = MT.FREEKICK;
		Equal((1, plain.scenarios), (s.ScenariosPerMatch, s.GetScenarios()));
		SM.CurrentMatchType = MT.Challenge;
		Equal((2, q.scenarios), (s.ScenariosPerMatch, s.GetScenarios()));
		var at = new[] { (-9f, 9f), (1f, 2f), (3f, .5f), (3f, 1f) };
		Equal(new[] { 1.68, 0.81, 0.95, 0.69 }, Array.ConvertAll(at, p => Math.Round(SSR.CalcScoringDistance(new Vector2(p.Item1, p.Item2)), 2)));
		Equal(10f, q.scenarios[0].PlayerDistance);
	}

	[Fact]
	public void TimedRound()
	{
		EngineHost.Reset();
		float left = -1; int done = 0;
		QuestTimer.OnTimerUpdate = (t, v, c, w) => left = t;
		QuestTimer.OnTimerFinished = () => done++;
		Play(Match(MT.Career, 0, 1, Round(QT.TIMER, 0, 1, 5)));
		IsType<QuestTimer>(QM.pQuest);
		EngineHost.Run(2f);
		// The timer has not started after 2 seconds; after 4 it has run about one second, from 5
		// to about 4.
		Equal(5f, left);
		EngineHost.Run(2f);
		InRange(left, 3.8f, 4.2f);
		float held = left;
		MatchLogic.OnClimaxActivated(true); EngineHost.Run(1f);
		Equal(held, left);
		MatchLogic.OnClimaxActivated(false);
		// Collected time of +2 and -3 nets one second off the held value.
		QM.pQuest.OnTimerCollected(2, true, false); QM.pQuest.OnTimerCollected(-3, false, true);
		Equal(held - 1, left, 3);
		EngineHost.Run(5f);
		Equal((1, true), (done, left <= 0));
	}

	[Fact]
	public void MatchLogicRunsTheMatch()
	{
		EngineHost.Reset();
		int loaded = 0; Action onLoad = () => loaded++;
		MatchLogic.StageLoaded += onLoad;
		SM.currentStage = 0; SM.CurrentMatchType = MT.Career; QuestTimer.pStartTimer = false;
		var scene = GameScene.Load(States.Blitz);
		EngineHost.Frame();
		MatchLogic.StageLoaded -= onLoad;
		// StageLoaded fires once, the blitz clock starts at 120 and its panel shows, but the quest
		// timer waits for the countdown.
		Equal((1, 120f, true, false), (loaded, SM.matchStateData.TimeRemaining, BlitzLogic.Instance.blitzTimerPanel.isShown, QuestTimer.pStartTimer));
		EngineHost.Run(2f); Equal(120f, SM.matchStateData.TimeRemaining); // no clock in the countdown
		EngineHost.Run(1.1f); True(QuestTimer.pStartTimer);
		scene.pMatch.EndMatch();
		Equal(1, PlayerPrefs.GetInt("Adjust_TournamentRoundPlayed"));
		scene.pStateMachine.ChangeState(States.BlitzPreMatch);
		Equal((null, false), (SM.matchStateData, QuestTimer.pStartTimer));
		DoesNotContain(EngineHost.Log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void Achievements()
	{
		EngineHost.Reset();
		var p = new RewardPackage { _Name = "gold" };
		foreach(var t in new[] { ItemListType.CROWNS, ItemListType.TICKETS, ItemListType.CROWNS })
			p._Items.Add(new ItemListData { itemType = t, quantity = 4 });
		new GameObject("R").AddComponent<RewardManager>()._RewardPackages.Add(p);
		var h = AchievementType.HighScore;
		var a = new AchievementData(h, "install", "no_key") { rewardPackageName = "gold" };
		// Crowns are summed across the package, 4 + 4, leaving the tickets out; the test still
		// expects 8 after the items are cleared.
		Equal(8, a.CrownReward); p._Items.Clear();
		var go = new GameObject("S"); var slot = go.AddComponent<AchievementSlot>();
		slot.icon = go.AddComponent<UISprite>(); slot.title = go.AddComponent<UILabel>(); slot.description = go.AddComponent<UILabel>();
		foreach(bool on in new[] { false, true })
		{
			Data.Persistent.achievements[(int)h] = on;
			slot.Init(a); slot.UpdateUI();
			// install is localized to Install while no_key stays as given; a locked slot draws its
			// icon half-grey at half alpha, an unlocked one white.
			Equal(("Install", "no_key", on ? Color.white : new Color(.5f, .5f, .5f, .5f), on, 8), (slot.title.text, slot.description.text, slot.icon.color, a.Unlocked, a.CrownReward));
		}
	}
}
