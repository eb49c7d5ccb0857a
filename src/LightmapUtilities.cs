using UnityEngine;
using System.Collections.Generic;

public class LightMapUtilities
{
 
	public static void RestoreAll( GameObject inObj)
	{
		// find all lightmap stuff on tagged objects, and set the lightmaps accordingly
		List<LightmapData> lightmaps = new List<LightmapData>();

		List<LightmapParams> lps = new List<LightmapParams>( inObj.GetComponentsInChildren<LightmapParams>() );
		foreach( LightmapParams lp in lps)
		{
			Renderer r = lp.gameObject.GetComponent<Renderer>();
			
			if (r == null) {   // no renderer
				continue;
			}

			r.lightmapIndex = lp.lightmapIndex;
			r.lightmapScaleOffset = lp.lightmapScaleOffset;
			
			// Ensure dynamic lightmap array is long enough, then assign the color
			while( lightmaps.Count <= lp.lightmapIndex)
				lightmaps.Add(new LightmapData());
			
			// An index of 3 seen first pads the list to four entries, leaving 0 to 2 empty; a
			// later object with the same index overwrites the color.
			lightmaps[lp.lightmapIndex].lightmapColor = lp.lightmapFar;		
		}

		// Assign all loaded lightmaps
		LightmapSettings.lightmaps = lightmaps.ToArray();
		// Only color maps are filled, so directional mode is not used.
		LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
	}
}
