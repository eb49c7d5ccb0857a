using UnityEngine;

/// <summary>
/// Starts, ends and clears the match being played.
/// </summary>
public class MatchLogic : MonoBehaviour
{
	public ScenarioLogic scenarioLogic;

	/// <summary>
	/// Raised once a match is set up, before its countdown.
	/// </summary>
	public static event System.Action StageLoaded;

	/// <summary>
	/// Raised with true while the climax (last-shot moment) plays, false after; timed quests pause meanwhile.
	/// </summary>
	public static System.Action<bool> OnClimaxActivated;

	bool mPlaying;

	/// <summary>
	/// Makes inMatchData the current match with a fresh StageManager.matchStateData (a timed one
	/// for Blitz and Challenge, whose HUD BlitzLogic loads), starts the current round's quest,
	/// raises StageLoaded and starts the countdown.
	/// </summary>
	public void Initialize(MatchData inMatchData)
	{
		mPlaying = true;
		StageManager.currentStage = inMatchData.stage;
		StageManager.currentMatch = inMatchData.id;
		StageManager.CurrentMatchType = inMatchData.type;
		StageManager.matchStateData = new MatchStateData(inMatchData.id, inMatchData.type);
		if (inMatchData.type == MatchData.Type.Blitz || inMatchData.type == MatchData.Type.Challenge)
		{
			StageManager.matchStateData.ResetBlitzTime();
			if (BlitzLogic.Instance != null)
				BlitzLogic.Instance.LoadBlitzTimerPanel();
		}

		QuestManager.Instance.StartQuest(QuestManager.Instance.GetRoundData());

		if (StageLoaded != null)
			StageLoaded();

		scenarioLogic._Countdown.OnCountDownDone -= HandleCountDownDone;
		scenarioLogic._Countdown.OnCountDownDone += HandleCountDownDone;
		scenarioLogic.StartCountdown();
	}

	/// <summary>
	/// Ends the match once: no more swipes or quest; a Blitz or Challenge match then goes to BlitzLogic.
	/// </summary>
	public void EndMatch()
	{
		if (!mPlaying)
			return;
		mPlaying = false;
		scenarioLogic.Stop();
		QuestManager.Instance.ClearQuest();

		if (StageManager.CurrentMatchType == MatchData.Type.Blitz || StageManager.CurrentMatchType == MatchData.Type.Challenge)
		{
			if (BlitzLogic.Instance != null)
				BlitzLogic.Instance.HandleOnMatchEnded();
		}
	}

	public void DeInitialize()
	{
		mPlaying = false;
		scenarioLogic._Countdown.OnCountDownDone -= HandleCountDownDone;
		scenarioLogic.Stop();
		QuestManager.Instance.ClearQuest();
		QuestTimer.pStartTimer = false;
		StageManager.matchStateData = null;
	}

	void HandleCountDownDone()
	{
		scenarioLogic._Countdown.OnCountDownDone -= HandleCountDownDone;
		// A timed round's clock runs from the end of the countdown.
		QuestTimer.pStartTimer = true;
	}
}
