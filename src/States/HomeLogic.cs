using System.Collections.Generic;

/// <summary>
/// The home screen. Holds last week's tournament leaders and whether the weekly reward is due.
/// </summary>
public class HomeLogic : StateBase
{
	public static List<LBEntry> pLeaders { get; set; }
	public static bool pShowTournamentReward { get; set; }
}
