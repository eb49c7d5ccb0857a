using UnityEngine;

/// <summary>
/// "Panel - MoreGames": the promoted game's name, title, description and image, Install and Back.
/// </summary>
public static class MoreGamesPrefab
{
	public static GameObject Build()
	{
		GameObject root = PrefabParts.Root("Panel - MoreGames");
		MoreGamesPanel panel = root.AddComponent<MoreGamesPanel>();
		panel._NameLabel = PrefabParts.Child<UILabel>(root, "Label - Name");
		panel._TitleLabel = PrefabParts.Child<UILabel>(root, "Label - Title");
		panel._Description = PrefabParts.Child<UILabel>(root, "Label - Description");
		panel._Texture = PrefabParts.Child<UITexture>(root, "Texture - Game");
		panel._InstallBtn = PrefabParts.Button(root, "Button - Install");
		panel._BackButton = PrefabParts.Child<UIButton>(root, "Button - Back");
		root.SetActive(true);
		return root;
	}
}
