// Stand-in for NGUI (NGUITools): not the UI toolkit; just enough for the game's scripts to run.
using UnityEngine;

public static class NGUITools
{
	// A copy of prefab under parent, at its origin with unit scale.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localScale = Vector3.one;
		}
		return go;
	}
}
