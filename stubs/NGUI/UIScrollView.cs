// Stand-in for NGUI (UIScrollView): not the UI toolkit; just enough for the game's scripts to run.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	// Scrolling moves the content (this transform) by the given local offset.
	public virtual void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
	}
}
