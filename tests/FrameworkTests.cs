/*
 * Tests the game's data layer without a scene: XML models, a content file that reloads when it
 * changes, GameDataConfig and Localization lookups, the persisted install id, JSON output, and the
 * fallbacks when content or keys are missing. Tests that need other content point
 * Application.dataPath at a temporary folder and set it back to null afterwards, which the last
 * test shows brings the bundled content back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelneRa;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	static T Xml<T>(string xml) { return Utilities.DeserializeFromXml<T>(xml, "inline"); }

	/// <summary>
	/// Reports the event ResourceManager.Load hands its callback; r only changes if the callback
	/// runs before Load returns, otherwise the helper reports COMPLETE, its starting value.
	/// </summary>
	static ResourceEvent Event(string name)
	{
		ResourceEvent r = ResourceEvent.COMPLETE;
		ResourceManager.Load(name, (e, u, o, d) => r = e);
		return r;
	}

	[Fact]
	public void XmlLoadsIntoTheModels()
	{
		EngineHost.Reset();
		CGQuest quest = Xml<QuestData>("<QuestData><Quest><MatchID>4</MatchID><ArrayOfBallRewards><CollectibleRewards><BallRewardType>CROWNS</BallRewardType><BallReward>50</BallReward></CollectibleRewards></ArrayOfBallRewards>" +
			"<BallRange><int>2</int><int>5</int></BallRange><QuestRoundData><QuestType>TIMER</QuestType><Timer>30.5</Timer><QuestCollectData><CollectibleType>Star</CollectibleType><CollectCount>3</CollectCount></QuestCollectData>" +
			"<OutOfKickCost>20</OutOfKickCost></QuestRoundData><QuestRoundData><NumberOfShots>6</NumberOfShots></QuestRoundData></Quest></QuestData>")._CGQuest[0];
		CollectibleRewards reward = quest._BallRewards[0]._CollectibleRewards[0];
		Assert.Equal((4, ItemListType.CROWNS, "50"), (quest._MatchID, reward._RewardType, reward._Reward));
		Assert.Equal(new List<int> { 2, 5 }, quest._BallRange);
		QuestRoundData timed = quest._QuestRoundData[0], shot = quest._QuestRoundData[1];
		Assert.Equal((Quest_Type.TIMER, 30.5f, 20), (timed._Type, timed._Timer, timed._OutOfKickCost));
		// The second round gives only a shot count; the test expects type SHOOT and out-of-kick
		// values of 5 shots, 15 seconds and cost 10 to be filled in when the XML leaves them out.
		Assert.Equal((Quest_Type.SHOOT, 6, 5, 15, 10), (shot._Type, shot._NumberOfShots, shot._OutOfKickShots, shot._OutOfKickTime, shot._OutOfKickCost));
		QuestCollectData stars = timed._CollectData[0];
		stars.OnCollect();
		stars.OnCollect(2);
		Assert.Equal((CollectibleType.Star, 3, 3), (stars._Type, stars._CollectCount, stars.GetCollectCount()));

		PowerUpUsageDetail booster = Xml<BoosterPricingData>("<BoosterPricingData><BoosterData><PowerupType>SlowMotion</PowerupType><PowerUpCostDetail><Cost>3</Cost></PowerUpCostDetail></BoosterData></BoosterPricingData>")._BoosterData[0];
		booster.PowerUpUsed();
		booster.PowerUpUsed();
		Assert.Equal((PowerupType.SlowMotion, 3, 2), (booster._Type, booster._CostDetail[0]._Cost, booster.GetUsedCount()));

		StageDatabase stages = Xml<StageDatabase>("<StageDataBase><StageData><Stage>Amateur</Stage><DisplayName>Cup</DisplayName><NextStage>Pro</NextStage></StageData></StageDataBase>");
		// A stage is found as the same object by its id text and by its enum; a stage missing from
		// the database, Pro here, has an empty display name.
		Assert.Same(stages.GetStageDataFromID("Amateur"), stages.GetStageDataFromStage(Stage.Amateur));
		Assert.Equal((Stage.Pro, "Cup"), (stages.GetStageDataFromStage(Stage.Amateur)._NextStage, stages.GetDisaplayName(Stage.Amateur)));
		Assert.Equal(string.Empty, stages.GetDisaplayName(Stage.Pro));

		Assert.False(Xml<VersionUpdateInfo>("<VersionUpdateInfo><Name>iOS</Name><ForceUpdate>true</ForceUpdate></VersionUpdateInfo>").ForceUpdate);
	}

	/// <summary>
	/// Writes a one-item MoreGames.xml and stamps it with a write time that grows with day, so each
	/// later call leaves the file newer than before.
	/// </summary>
	static void WriteGames(string dir, string name, int day)
	{
		string file = Path.Combine(dir, "MoreGames.xml");
		File.WriteAllText(file, "<MoreGames><info><MoreGamesItem><Platform>Android</Platform><Name>" + name + "</Name><IconPath>icon.png</IconPath><ShowIconOnMap>true</ShowIconOnMap></MoreGamesItem></info></MoreGames>");
		File.SetLastWriteTimeUtc(file, new DateTime(2020, 1, day));
	}

	[Fact]
	public void ContentLoadsAndReloadsOnChange()
	{
		EngineHost.Reset();
		InstalledApps.Packages.Clear();
		string dir = Directory.CreateTempSubdirectory().FullName;
		File.Copy(Path.Combine(Application.dataPath, "ShareImage.bytes"), Path.Combine(dir, "icon.png"));
		Application.dataPath = dir;
		try
		{
			WriteGames(dir, "First", 1);
			GameObject button = new GameObject("Button");
			GameObject go = new GameObject("MoreGames");
			// The component is added while its object is inactive, so _MoreGamesButton is set
			// before the object turns on and the manager shows First.
			go.SetActive(false);
			MoreGamesManager games = go.AddComponent<MoreGamesManager>();
			games._MoreGamesButton = button;
			go.SetActive(true);
			Assert.Equal("First", games.pMoreGamesItem.Name);
			WriteGames(dir, "Second", 2);
			// A little over a second of game time is enough for the rewrite to be picked up; once
			// the object is destroyed, a rewrite is no longer read.
			EngineHost.Run(1.1f);
			Assert.Equal("Second", games.pMoreGamesItem.Name);
			UnityEngine.Object.Destroy(go);
			WriteGames(dir, "Third", 3);
			EngineHost.Run(1.1f);
			Assert.Equal("Second", games.pMoreGamesItem.Name);
		}
		finally { Application.dataPath = null; }
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Exception") || l.StartsWith("Error"));
	}

	[Fact]
	public void ConfigIdAndText()
	{
		EngineHost.Reset();
		// Values from the bundled GameDataConfig win over the defaults passed in.
		Assert.Equal((2, 120f), (GameDataConfig.GetInt("TournamentNotifID", 0), GameDataConfig.GetFloat("TournamentTime", 0f)));
		string id = Utilities.GetUUID();
		Assert.Equal(id, Utilities.GetUUID());
		// Kept in the install's data folder beyond PlayerPrefs; a new folder is a new install.
		EngineHost.Reset();
		Assert.Equal(id, Utilities.GetUUID());
		EngineHost.Reset();
		Application.persistentDataPath = null;
		Assert.NotEqual(id, Utilities.GetUUID());
		// Localization.Get returns the key itself when it has no text, so each key here must have
		// a translation.
		foreach (string key in ("install moregame_title challenge_notification_one challenge_notification_more you offer_ends_in original_value notification_title " +
			"league_notification_message purchase_failed purchase_inprogress purchase_success no_internet webservice_failed").Split(' '))
			Assert.NotEqual(key, Localization.Get(key));
	}

	[Fact]
	public void JsonWritesEnumsByNameAndLeavesIgnoredOut()
	{
		EngineHost.Reset();
		StageManager.CurrentMatchType = MatchData.Type.Multiplayer;
		MatchScoreRecord record = new MatchScoreRecord { matchType = MatchData.Type.Challenge, stage = Stage.Pro };
		record.scenarioScores = record.mulligans = new List<ScenarioScoreRecord>();
		string json = record.ToJson();
		Assert.Contains("\"matchType\":\"Challenge\"", json);
		Assert.DoesNotContain("\"stage\"", json);
	}

	[Fact]
	public void MissingContentAndKeysFallBack()
	{
		EngineHost.Reset();
		Assert.Equal(ResourceEvent.ERROR, Event("Nothing.xml"));
		Assert.Equal(ResourceEvent.ERROR, Event("none.unity3d/Panel - None"));
		Assert.Equal(7, GameDataConfig.GetInt("NoSuchKey", 7));
		Assert.Equal("no_such_key", Localization.Get("no_such_key"));
		// XmlSerializer rejects a document whose root element does not match the type with
		// InvalidOperationException.
		Assert.Throws<InvalidOperationException>(() => Xml<QuestData>("<Other/>"));
		Application.dataPath = Directory.CreateTempSubdirectory().FullName;
		try
		{
			// An empty data folder has neither config nor text, so the passed default and the bare
			// key come back.
			Assert.Equal((9, "you"), (GameDataConfig.GetInt("TournamentNotifID", 9), Localization.Get("you")));
		}
		finally { Application.dataPath = null; }
		Assert.Equal(2, GameDataConfig.GetInt("TournamentNotifID", 9));
	}
}
