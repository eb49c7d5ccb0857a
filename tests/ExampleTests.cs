using System;
using System.IO;
using Facebook.Unity;
using SelneRa;
using UnityEngine;
using Xunit;

public class ExampleTests
{
	[Fact]
	public void BootPicksAMatchAndAnswersTheConsole()
	{
		EngineHost.Reset();
		TutorialManager._TutorialsComplete = false;
		GameScene scene = GameScene.Load(States.MatchSelect);
		EngineHost.Frame();
		EngineHost.Frame();
		Assert.True(scene.pMatchSelectPanel.isShown);

		// Console text names the button to click; the test expects the first match's button to
		// open a single-player Career match at index 0.
		Program.Input("click Button - Match 1");
		Assert.Equal(States.SinglePlayer, scene.pStateMachine.pCurrentState.pState);
		Assert.Equal(0, StageManager.currentMatch);
		Assert.Equal(MatchData.Type.Career, StageManager.CurrentMatchType);

		Program.Input("Tutorial true");
		Assert.True(TutorialManager._TutorialsComplete);
		Assert.Contains("Console: tutorial compete :True", EngineHost.Log);
		Program.Input("audio settings");
		Program.Input("slide SFX 0.4");
		Assert.Equal(.4f, AudioController.Instance.AudioCategories[1].Volume);
		Program.Input("click Button - Close Audio");
		Program.Input("wait 2");
		Assert.Null(GameObject.Find("SFX"));
		Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void BootSignsInTheRunsAccountLoadsBuddiesAndStartsPush()
	{
		EngineHost.Reset();
		string data = Path.GetTempFileName();
		File.WriteAllText(data, "{\"facebook\":{\"id\":\"me\",\"name\":\"Me\",\"friends\":{\"f1\":\"Ann\"}},\"buddies\":[{\"_UUID\":\"f1\",\"_BuddyCode\":\"B1\"},{\"_UUID\":\"x\"}]}");
		Environment.SetEnvironmentVariable("GAME_SERVER_DATA", data);
		GameServer.Reload();
		try
		{
			GameScene.Load(States.CareerMap);
			Assert.True(FacebookManager.pIsLoggedIn);
			Assert.Equal("B1", Assert.Single(FriendManager.pInstance.pFriends)._BuddyCode);
			Assert.Equal("me", OneSignal.Tags["FacebookPlayers"]);
			Assert.Equal(OneSignal.PlayerId, PlayerPrefs.GetString("OneSignalID"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_SERVER_DATA", null);
			GameServer.Reload();
			FB.SetAccount(null, null, null);
			File.Delete(data);
		}
	}
}
