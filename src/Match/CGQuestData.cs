using System.Collections.Generic;

/// <summary>
/// A match's quest: its rounds, played in order.
/// </summary>
[System.Serializable]
public class CGQuestData
{
	public List<RoundData> _RoundData = new List<RoundData>();
}
