using UnityEngine;

/// <summary>
/// Shared pieces of the panel prefab builders.
/// </summary>
public static class PrefabParts
{
	/// <summary>A root kept inactive while it is built, so no panel wakes before its fields are set.</summary>
	public static GameObject Root(string inName)
	{
		GameObject go = new GameObject(inName);
		go.SetActive(false);
		return go;
	}

	public static GameObject Child(GameObject inParent, string inName)
	{
		GameObject go = new GameObject(inName);
		go.transform.parent = inParent.transform;
		return go;
	}

	public static T Child<T>(GameObject inParent, string inName) where T : Component
	{
		return Child(inParent, inName).AddComponent<T>();
	}

	/// <summary>A button widget with its caption label.</summary>
	public static CGWidget Button(GameObject inParent, string inName)
	{
		CGWidget button = Child<CGWidget>(inParent, inName);
		button.gameObject.AddComponent<UILabel>();
		return button;
	}

	/// <summary>A leaderboard row with rank, name and score labels and the country icon.</summary>
	public static UiLeaderboardItem LeaderboardRow(GameObject inParent, string inName)
	{
		UiLeaderboardItem row = Child<UiLeaderboardItem>(inParent, inName);
		row._Rank = Child<UILabel>(row.gameObject, "Label - Rank");
		row._Name = Child<UILabel>(row.gameObject, "Label - Name");
		row._Score = Child<UILabel>(row.gameObject, "Label - Score");
		row._CountryIcon = Child<UISprite>(row.gameObject, "Icon - Country");
		return row;
	}
}
