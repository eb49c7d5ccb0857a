/// <summary>
/// Before a tournament round: keeps the player's leaderboard entry.
/// </summary>
public class BlitzPreMatchLogic : StateBase
{
	public LBEntry pPlayerEntry { get; set; }

	/// <summary>The player's rank, -1 when unranked.</summary>
	public int pPlayerRank
	{
		get { return pPlayerEntry != null ? pPlayerEntry.rank : -1; }
	}
}
