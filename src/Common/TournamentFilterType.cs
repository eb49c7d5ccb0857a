/// <summary>
/// Which leaderboard the tournament screen shows.
/// </summary>
public enum TournamentFilterType
{
	World,
	Country,
	Friends
}
