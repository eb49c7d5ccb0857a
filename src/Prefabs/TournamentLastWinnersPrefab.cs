using UnityEngine;

/// <summary>
/// "Panel - TournamentLastWinners": a grid of last week's winners and Close.
/// </summary>
public static class TournamentLastWinnersPrefab
{
	public static GameObject Build()
	{
		GameObject root = PrefabParts.Root("Panel - TournamentLastWinners");
		LastWeeksWinnerPanel panel = root.AddComponent<LastWeeksWinnerPanel>();
		panel._Grid = PrefabParts.Child<UIGrid>(root, "Grid - Winners");
		// The row the panel clones for each winner; kept inactive.
		panel._Template = PrefabParts.LeaderboardRow(root, "Winner Template");
		panel._Template.gameObject.SetActive(false);
		panel._BackButton = PrefabParts.Child<UIButton>(root, "Button - Close");
		root.SetActive(true);
		return root;
	}
}
