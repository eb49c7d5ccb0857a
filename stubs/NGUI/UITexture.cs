// Stand-in for NGUI (UITexture): not the UI toolkit; just enough for the game's scripts to run.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
