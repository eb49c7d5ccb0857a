using System.Collections.Generic;

/// <summary>
/// A quest round set up in the inspector (QuestRoundData plus its scenarios) and what was played
/// in it: the kept shots, the mulligans, and every scenario played with how many went in.
/// </summary>
[System.Serializable]
public class RoundData : QuestRoundData
{
	public List<ScenarioData> _Scenarios = new List<ScenarioData>();

	List<ScenarioScoreRecord> mRoundScenarios = new List<ScenarioScoreRecord>();
	List<ScenarioScoreRecord> mRoundMulligans = new List<ScenarioScoreRecord>();
	List<ScenarioData> mPlayedScenarios = new List<ScenarioData>();
	int mGoals;

	public List<ScenarioData> pScenariosData { get { return _Scenarios; } }

	public void AddRoundScenario(ScenarioScoreRecord inRecord)
	{
		mRoundScenarios.Add(inRecord);
	}

	/// <summary>
	/// Drops the last kept shot of that scenario.
	/// </summary>
	public void RemoveRoundScenario(int inScenarioID)
	{
		int index = mRoundScenarios.FindLastIndex(record => record.scenarioID == inScenarioID);
		if (index >= 0)
			mRoundScenarios.RemoveAt(index);
	}

	public void RecordRoundsMulligan(ScenarioScoreRecord inRecord)
	{
		mRoundMulligans.Add(inRecord);
	}

	/// <summary>
	/// Notes a played scenario; a mulligan does not take it back.
	/// </summary>
	public void AddScenario(ScenarioData inScenario, bool inGoal)
	{
		mPlayedScenarios.Add(inScenario);
		if (inGoal)
			mGoals++;
	}

	public int GetRoundScore()
	{
		int score = 0;
		foreach (ScenarioScoreRecord record in mRoundScenarios)
			score += record.score;
		return score;
	}

	public void ResetRound()
	{
		mRoundScenarios.Clear();
		mRoundMulligans.Clear();
		mPlayedScenarios.Clear();
		mGoals = 0;
	}
}
