/*
 * Maps each name the game loads a prefab by to the builder method that constructs that prefab in
 * code.
 */
using UnityEngine;

/// <summary>
/// Registers the prefabs the game loads by name (a Unity project holds them as assets).
/// </summary>
public static class GamePrefabs
{
	private static bool mRegistered;

	public static void Register()
	{
		// Only the first call registers anything, so each name is registered once however often
		// this runs.
		if(mRegistered)
			return;
		mRegistered = true;
		Resources.RegisterPrefab("GUI Root", GuiRootPrefab.Build);
		Resources.RegisterPrefab("Panel - Goal Feedback", GoalFeedbackPrefab.Build);
		Resources.RegisterPrefab("Panel - BlitzHUD", BlitzHudPrefab.Build);
		Resources.RegisterPrefab("Panel - TournamentRoundOver", TournamentRoundOverPrefab.Build);
		Resources.RegisterPrefab("Panel - MoreGames", MoreGamesPrefab.Build);
		Resources.RegisterPrefab("Panel - SalePromo", SalePromoPrefab.Build);
		Resources.RegisterPrefab("Panel - TournamentLastWinners", TournamentLastWinnersPrefab.Build);
		// Names containing ".unity3d/" are the bundle-style paths that ResourceManager.Load
		// resolves through Resources.Load.
		Resources.RegisterPrefab("pftournamentreward.unity3d/Panel - TournamentWeeklyRewards", TournamentWeeklyRewardsPrefab.Build);
		Resources.RegisterPrefab("uisonyexperia.unity3d/Panel - SonyExperia", SonyExperiaPrefab.Build);
	}
}
