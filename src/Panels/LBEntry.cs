using System;

/// <summary>
/// One tournament leaderboard standing: the player's id, score and rank (1 is the top).
/// </summary>
[Serializable]
public class LBEntry
{
	public string member;
	public int score;
	public int rank;
}
