// Stand-in for NGUI (UIGrid): not the UI toolkit; just enough for the game's scripts to run.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public bool repositionNow = false;

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	// Places the active children in one row, left to right (NGUI's default arrangement).
	public void Reposition()
	{
		int x = 0;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
				child.localPosition = new Vector3(cellWidth * x++, 0f, child.localPosition.z);
		}
	}
}
