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
}
