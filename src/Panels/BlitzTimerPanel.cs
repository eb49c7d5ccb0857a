using UnityEngine;
using SelneRa;

/// <summary>
/// The tournament round HUD. It runs the round clock through the match state, ends the match when
/// the clock runs out, and shows the time left and the player's live rank.
/// </summary>
public class BlitzTimerPanel : GuiPanel
{
	public UILabel _TimerLabel;
	public UILabel _RankLabel;

	private bool mClockRunning;

	/// <summary>Shows the HUD at the full round time; the clock runs once the countdown is done.</summary>
	public void ShowTimer()
	{
		if(!isShown)
			Show(true);
		if(StageManager.matchStateData != null)
		{
			StageManager.matchStateData.ResetBlitzTime();
			mClockRunning = QuestTimer.pStartTimer;
		}
		UpdateLabels();
	}

	protected override void OnShown()
	{
		base.OnShown();
		CGDebug.Log("Round rank: " + GetPlayerEntry().rank, CGDebug.Mask.Tournament);
	}

	public override void Update()
	{
		base.Update();
		if(!mClockRunning || StageManager.matchStateData == null)
			return;

		bool timeUp = StageManager.matchStateData.DeductBlitzTime(Time.deltaTime);
		UpdateLabels();
		if(timeUp)
		{
			mClockRunning = false;
			if(BlitzLogic.Instance != null && BlitzLogic.Instance.match != null)
				BlitzLogic.Instance.match.EndMatch();
		}
	}

	/// <summary>
	/// The player's entry ranked live: the better of the stored score and this round's score, one
	/// place below every other standing that scores more.
	/// </summary>
	public LBEntry GetPlayerEntry()
	{
		LBEntry entry = new LBEntry();
		entry.member = Utilities.GetUUID();

		BlitzPreMatchLogic preMatch = BlitzLogic.Instance != null ? BlitzLogic.Instance._BlitzPreMatchLogic : null;
		if(preMatch != null && preMatch.pPlayerEntry != null)
			entry.score = preMatch.pPlayerEntry.score;
		if(StageManager.matchStateData != null)
			entry.score = Mathf.Max(entry.score, StageManager.matchStateData.matchScoreRecord.Score);

		entry.rank = 1;
		if(UiTournament.pLeaderboard != null)
		{
			foreach(LBEntry other in UiTournament.pLeaderboard)
			{
				if(other.member != entry.member && other.score > entry.score)
					entry.rank++;
			}
		}
		return entry;
	}

	private void UpdateLabels()
	{
		if(_TimerLabel != null && StageManager.matchStateData != null)
		{
			int seconds = Mathf.Max(0, Mathf.CeilToInt(StageManager.matchStateData.TimeRemaining));
			_TimerLabel.text = string.Format("{0}:{1:00}", seconds / 60, seconds % 60);
		}
		if(_RankLabel != null)
			_RankLabel.text = GetPlayerEntry().rank.ToString();
	}
}
