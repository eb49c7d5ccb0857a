using System.Collections.Generic;

/// <summary>
/// Runs the quest of the current round and sums the rounds of the current match.
/// </summary>
public class QuestManager : Singleton<QuestManager>
{
	Quest mQuest;
	int mHighScore;

	public Quest pQuest { get { return mQuest; } }

	void Awake()
	{
		RegisterSingleton(this);
	}

	void Update()
	{
		if (mQuest != null)
			mQuest.OnUpdate();
	}

	/// <summary>
	/// The round StageManager.pCurrentRound of the current match; null when the match has no such round.
	/// </summary>
	public RoundData GetRoundData()
	{
		List<RoundData> rounds = GetRounds();
		int round = StageManager.pCurrentRound;
		if (rounds == null || round < 0 || round >= rounds.Count)
			return null;
		return rounds[round];
	}

	/// <summary>
	/// Ends the running quest and starts the round's: QuestTimer for a TIMER round, else QuestShoot.
	/// </summary>
	public void StartQuest(RoundData inRound)
	{
		ClearQuest();
		if (inRound == null)
			return;
		if (inRound._Type == Quest_Type.TIMER)
			mQuest = new QuestTimer();
		else
			mQuest = new QuestShoot();
		mQuest.OnAccepted(inRound);
	}

	public void ClearQuest()
	{
		if (mQuest != null)
			mQuest.Clear();
		mQuest = null;
	}

	/// <summary>
	/// Clears what every round of the current match recorded, and the match's best shot.
	/// </summary>
	public void ResetRoundScenarios()
	{
		List<RoundData> rounds = GetRounds();
		if (rounds != null)
		{
			foreach (RoundData round in rounds)
				round.ResetRound();
		}
		mHighScore = 0;
	}

	public int GetTotalScenarioScore()
	{
		int total = 0;
		List<RoundData> rounds = GetRounds();
		if (rounds != null)
		{
			foreach (RoundData round in rounds)
				total += round.GetRoundScore();
		}
		return total;
	}

	/// <summary>
	/// A goal scored inScore in one hit.
	/// </summary>
	public void QuestEventOneHitScore(int inScore)
	{
		if (inScore > mHighScore)
			mHighScore = inScore;
	}

	/// <summary>
	/// The best one-hit score of the current match.
	/// </summary>
	public int GetHighScore()
	{
		return mHighScore;
	}

	List<RoundData> GetRounds()
	{
		MatchData match = StageManager.GetMatch();
		if (match == null || match._QuestData == null)
			return null;
		return match._QuestData._RoundData;
	}
}
