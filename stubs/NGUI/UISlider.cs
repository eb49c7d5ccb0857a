// Stand-in for NGUI (UISlider): not the UI toolkit; just enough for the game's scripts to run.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	// A change is sent to eventReceiver's functionName with this slider, as the scene wires it.
	public GameObject eventReceiver;
	public string functionName;

	float mValue;

	// A fraction 0..1, clamped as NGUI does.
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, this, SendMessageOptions.DontRequireReceiver);
		}
	}
}
