using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds every career match asset (_Matches) and says which match is being played. Generated
/// matches (blitz, custom) are kept aside and found by GetMatch too.
/// </summary>
public class StageManager : Singleton<StageManager>
{
	public List<MatchData> _Matches = new List<MatchData>();
	public BlitzData blitzData;

	public static int currentMatch;
	public static Stage currentStage;
	public static MatchData.Type CurrentMatchType;
	public static bool shouldIntroduceStage;
	public static MatchInfo[] CurrentStageMatchInfo;
	public static MatchStateData matchStateData;

	static int mCurrentRound;
	static MatchData mCustomMatchData;
	static MatchData mBlitzMatchData;

	/// <summary>
	/// Index of the quest round being played in the current match.
	/// </summary>
	public static int pCurrentRound
	{
		get { return mCurrentRound; }
		set { mCurrentRound = value; }
	}

	void Awake()
	{
		RegisterSingleton(this);
	}

	/// <summary>
	/// The scenario of the current shot: the match's scenarios cycled by matchStateData.currentScenario.
	/// Null when no match is running or it has no scenarios.
	/// </summary>
	public ScenarioData GetScenarioData()
	{
		if (matchStateData == null)
			return null;
		List<ScenarioData> scenarios = matchStateData.GetScenarios();
		if (scenarios == null || scenarios.Count == 0)
			return null;
		return scenarios[Mathf.Max(0, matchStateData.currentScenario) % scenarios.Count];
	}

	public static MatchData GetMatch()
	{
		return GetMatch(currentStage, currentMatch);
	}

	public static MatchData GetMatch(int id)
	{
		return GetMatch(currentStage, id);
	}

	public static MatchData GetMatch(Stage stage, int id)
	{
		foreach (MatchData match in Instance._Matches)
		{
			if (match != null && match.stage == stage && match.id == id)
				return match;
		}
		if (mBlitzMatchData != null && mBlitzMatchData.stage == stage && mBlitzMatchData.id == id)
			return mBlitzMatchData;
		if (mCustomMatchData != null && mCustomMatchData.stage == stage && mCustomMatchData.id == id)
			return mCustomMatchData;
		return null;
	}

	/// <summary>
	/// The stage's matches ordered by id, so a match's id is its index.
	/// </summary>
	public static MatchData[] GetMatches(Stage stage)
	{
		List<MatchData> matches = Instance._Matches.FindAll(match => match != null && match.stage == stage);
		matches.Sort((a, b) => a.id.CompareTo(b.id));
		return matches.ToArray();
	}

	public static MatchData GetCustomMatchData()
	{
		return mCustomMatchData;
	}

	public static void SetCustomMatchData(MatchData inData)
	{
		mCustomMatchData = inData;
	}

	public static MatchData GetBlitzMatchData()
	{
		return mBlitzMatchData;
	}

	public static void SetBlitzMatchData(MatchData inData)
	{
		mBlitzMatchData = inData;
	}

	public static void ClearBlitzMatchData()
	{
		mBlitzMatchData = null;
	}
}
