// Stand-in for NGUI (UITable): not the UI toolkit; widgets have no bounds here, so cells have a fixed width.
using UnityEngine;

public class UITable : MonoBehaviour
{
	public float cellWidth = 200f;

	// Lays the active children out in one row (NGUI's default of no column limit).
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
