/*
 * Builds the tournament round-over panel on an inactive root and activates it once its fields are
 * assigned.
 */
using UnityEngine;

/// <summary>
/// "Panel - TournamentRoundOver": whether the rank improved, and Continue.
/// </summary>
public static class TournamentRoundOverPrefab
{
	public static GameObject Build()
	{
		GameObject root = PrefabParts.Root("Panel - TournamentRoundOver");
		UiTournamentRoundOver panel = root.AddComponent<UiTournamentRoundOver>();
		panel._RankImproved = PrefabParts.Child(root, "Rank Improved");
		panel._RankNotImproved = PrefabParts.Child(root, "Rank Not Improved");
		// Stored as the back button because the panel's Awake hooks that field to leaving the
		// round.
		panel._BackButton = PrefabParts.Child<UIButton>(root, "Button - Continue");
		root.SetActive(true);
		return root;
	}
}
