using UnityEngine;

/// <summary>
/// "Panel - BlitzHUD": the tournament round clock and live rank.
/// </summary>
public static class BlitzHudPrefab
{
	public static GameObject Build()
	{
		GameObject root = PrefabParts.Root("Panel - BlitzHUD");
		BlitzTimerPanel panel = root.AddComponent<BlitzTimerPanel>();
		panel._TimerLabel = PrefabParts.Child<UILabel>(root, "Label - Timer");
		panel._RankLabel = PrefabParts.Child<UILabel>(root, "Label - Rank");
		root.SetActive(true);
		return root;
	}
}
