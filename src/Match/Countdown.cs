using UnityEngine;

/// <summary>
/// The count before a match's first shot. Started, it raises OnCountDownStart on the next frame
/// and OnCountDownDone _Seconds later.
/// </summary>
public class Countdown : MonoBehaviour
{
	public float _Seconds = 3f;

	public event System.Action OnCountDownStart;
	public event System.Action OnCountDownDone;

	bool mPending;
	bool mRunning;
	float mTimeLeft;

	public void StartCountDown()
	{
		mPending = true;
		mRunning = false;
		mTimeLeft = _Seconds;
	}

	public void StopCountDown()
	{
		mPending = false;
		mRunning = false;
	}

	void Update()
	{
		if (mPending)
		{
			mPending = false;
			mRunning = true;
			if (OnCountDownStart != null)
				OnCountDownStart();
			return;
		}
		if (!mRunning)
			return;
		mTimeLeft -= Time.deltaTime;
		if (mTimeLeft <= 0f)
		{
			mTimeLeft = 0f;
			mRunning = false;
			if (OnCountDownDone != null)
				OnCountDownDone();
		}
	}
}
