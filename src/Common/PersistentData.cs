/// <summary>
/// What Data.Persistent keeps: unlocked achievements (by AchievementType value) and the scores.
/// Setting a score saves it.
/// </summary>
[System.Serializable]
public class PersistentData
{
	public bool[] achievements = new bool[System.Enum.GetValues(typeof(AchievementType)).Length];

	int mScore;
	int mChallengeScore;

	public int score
	{
		get { return mScore; }
		set { mScore = value; Data.Save(); }
	}

	public int challengeScore
	{
		get { return mChallengeScore; }
		set { mChallengeScore = value; Data.Save(); }
	}
}
