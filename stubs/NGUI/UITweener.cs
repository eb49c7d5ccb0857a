// Stand-in for NGUI (UITweener): not the UI toolkit; just enough for the game's scripts to run.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float mFactor;
	int mDirection = 1;


	// Plays while enabled: the factor runs 0..1 (or back) over duration seconds of game time;
	// Once then ends, Loop starts over, PingPong turns back.
	protected virtual void Update()
	{
		mFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mDirection;
		bool finished = mDirection > 0 ? mFactor >= 1f : mFactor <= 0f;
		if (finished && style != Style.Once)
		{
			if (style == Style.Loop)
				mFactor -= mDirection;
			else
			{
				mFactor = mDirection > 0 ? 2f - mFactor : -mFactor;
				mDirection = -mDirection;
			}
			finished = false;
		}
		mFactor = Mathf.Clamp01(mFactor);
		OnUpdate(mFactor);

		if (finished)
		{
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void Play(bool forward)
	{
		mDirection = forward ? 1 : -1;
		enabled = true;
	}

	public void PlayForward() { Play(true); }

	// Back to the start of the current direction, showing the start value.
	public void ResetToBeginning()
	{
		mFactor = mDirection > 0 ? 0f : 1f;
		OnUpdate(mFactor);
	}

	protected abstract void OnUpdate(float factor);
}
