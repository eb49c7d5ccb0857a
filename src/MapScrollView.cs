/*
 * Scroll view subclass whose relative move simply forwards to the base.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapScrollView : UIScrollView
{
    public UIWidget _LockedCloud;

	public override void MoveRelative (Vector3 relative)
	{
		base.MoveRelative(relative);

		
	}

}
