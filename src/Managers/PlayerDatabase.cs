using System.Collections.Generic;

/// <summary>
/// The career matches of the current stage; every one of them can be picked.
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
			infos.Add(info);
		}
		return infos.ToArray();
	}
}
