// Stand-in for NGUI (UIWidget): not the UI toolkit; just enough for the game's scripts to run.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}
