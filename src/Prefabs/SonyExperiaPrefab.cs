using UnityEngine;

/// <summary>
/// "uisonyexperia.unity3d/Panel - SonyExperia": the won item's silhouette and Claim.
/// </summary>
public static class SonyExperiaPrefab
{
	public static GameObject Build()
	{
		GameObject root = PrefabParts.Root("Panel - SonyExperia");
		SonyExperiaPanel panel = root.AddComponent<SonyExperiaPanel>();
		panel._Silhouette = PrefabParts.Child<UITexture>(root, "Texture - Silhouette");
		panel._ClaimButton = PrefabParts.Child<UIButton>(root, "Button - Claim");
		root.SetActive(true);
		return root;
	}
}
