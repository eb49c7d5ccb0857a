// Stand-in for NGUI (TweenAlpha): not the UI toolkit; just enough for the game's scripts to run.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float mAlpha = 1f;

	// The alpha of the widget on this object; kept here when there is none.
	public float value
	{
		get
		{
			UIWidget widget = GetComponent<UIWidget>();
			return widget != null ? widget.alpha : mAlpha;
		}
		set
		{
			mAlpha = value;
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null)
				widget.alpha = value;
		}
	}

	protected override void OnUpdate(float factor)
	{
		value = Mathf.Lerp(from, to, factor);
	}
}
