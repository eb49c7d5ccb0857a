using UnityEngine;

/// <summary>
/// Holds per-object bake data so that RestoreAll can reapply it after a level loads.
/// </summary>
public class LightmapParams : MonoBehaviour
{
	public Texture2D  lightmapFar;		// far (low res) light map
	public int        lightmapIndex;	// original light map index
	public Vector4    lightmapScaleOffset; // original light map scale & offset	
}
