/// <summary>
/// One scenario of a random blitz, by career match index and scenario index.
/// </summary>
[System.Serializable]
public class RandomScenarioData
{
	public int match;
	public int scenario;
}
