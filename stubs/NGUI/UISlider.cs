// Stand-in for NGUI (UISlider): not the UI toolkit; just enough for the game's scripts to run.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue;

	// A fraction 0..1, clamped as NGUI does.
	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
