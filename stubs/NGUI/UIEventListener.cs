// Stand-in for NGUI (UIEventListener): not the UI toolkit; just enough for the game's scripts to run.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	// The game's NGUI raises onClickBegin as a click starts, then onClick.
	public VoidDelegate onClickBegin;
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	// Sent by the input (EngineHost.Click) when the object is clicked.
	void OnClick()
	{
		if (onClickBegin != null)
			onClickBegin(gameObject);
		if (onClick != null)
			onClick(gameObject);
	}
}
