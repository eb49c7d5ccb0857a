/// <summary>
/// Each value indexes Data.Persistent.achievements.
/// </summary>
public enum AchievementType
{
	FirstGoal,
	GoalStreak,
	HighScore
}
