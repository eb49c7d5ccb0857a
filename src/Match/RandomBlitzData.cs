using System.Collections.Generic;

/// <summary>
/// A drawn blitz match: its stage (a Stage value), stage model and scenarios picked from career matches.
/// </summary>
[System.Serializable]
public class RandomBlitzData
{
	public int stage;
	public string _StageModel = string.Empty;
	public List<RandomScenarioData> randomScenarios = new List<RandomScenarioData>();
}
