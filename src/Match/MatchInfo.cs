/// <summary>
/// One match of a stage, as the match select screen shows it.
/// </summary>
[System.Serializable]
public class MatchInfo
{
	public int matchID;
}
