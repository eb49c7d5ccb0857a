using UnityEngine;

/// <summary>
/// "pftournamentreward.unity3d/Panel - TournamentWeeklyRewards": three leader rows, the reward
/// amount on Collect with the coins and cash icons, and All Winners.
/// </summary>
public static class TournamentWeeklyRewardsPrefab
{
	public static GameObject Build()
	{
		GameObject root = PrefabParts.Root("Panel - TournamentWeeklyRewards");
		UiTournamentRewards panel = root.AddComponent<UiTournamentRewards>();
		panel._Grid = PrefabParts.Child<UIGrid>(root, "Grid - Leaders");
		for(int i = 1; i <= 3; i++)
			panel._LeaderboardItems.Add(PrefabParts.LeaderboardRow(panel._Grid.gameObject, "Leader " + i));
		panel._CoinsIcon = PrefabParts.Child<UISprite>(root, "Icon - Coins");
		panel._CashIcon = PrefabParts.Child<UISprite>(root, "Icon - Cash");
		panel._CollectBtn = PrefabParts.Button(root, "Button - Collect");
		panel._AllWinnersBtn = PrefabParts.Child<UIButton>(root, "Button - All Winners");
		root.SetActive(true);
		return root;
	}
}
