// Stand-in for NGUI (UITable): not the UI toolkit; widgets have no bounds here, so rows have a fixed cell size.
using UnityEngine;

public class UITable : MonoBehaviour
{
	public int columns = 0;
	public Vector2 cellSize = new Vector2(200f, 50f);
	public Vector2 padding = Vector2.zero;

	// Lays the active children out in rows of `columns` (0 = one row), downwards.
	public void Reposition()
	{
		int x = 0, y = 0;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeSelf)
				continue;
			child.localPosition = new Vector3((cellSize.x + padding.x) * x, -(cellSize.y + padding.y) * y, child.localPosition.z);
			if (++x >= columns && columns > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
