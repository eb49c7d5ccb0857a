using System.Collections.Generic;
using SelneRa;

/// <summary>
/// The player's progress on the career matches, kept in the account data: each match's best score.
/// A stage's first match is open; each next one opens once the one before has a score.
/// </summary>
public class PlayerDatabase
{
	// The current stage's matches as the match select screen shows them.
	public MatchInfo[] GetStageData()
	{
		MatchData[] matches = StageManager.GetMatches(StageManager.currentStage);
		List<MatchInfo> infos = new List<MatchInfo>();
		foreach (MatchData match in matches)
		{
			MatchInfo info = new MatchInfo();
			info.matchID = match.id;
			info.score = AccountManager.GetInt(GetScoreKey(match.stage, match.id), 0);
			info.unlocked = infos.Count == 0 || infos[infos.Count - 1].score > 0;
			infos.Add(info);
		}
		return infos.ToArray();
	}

	static string GetScoreKey(Stage inStage, int inMatchID)
	{
		return "MatchScore_" + inStage + "_" + inMatchID;
	}
}
