/// <summary>
/// The tournament (blitz) setup StageManager holds: the random match every player gets.
/// </summary>
[System.Serializable]
public class BlitzData
{
	public RandomBlitzData randomBlitz = new RandomBlitzData();
}
