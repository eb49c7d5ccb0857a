using System.Collections;
using UnityEngine;

/// <summary>
/// Counts launches ("LaunchCount") and focus returns, and on each shows its notices in order,
/// one at a time: a notice that CanShow is shown and the next waits until it IsDone.
/// </summary>
public class UserNotifyManager : MonoBehaviour
{
	public UserNotify[] _Notifies = new UserNotify[0];

	private static int mFocusCount = 0;
	private bool mFocusLost = false;
	private bool mShowing = false;

	public static int pFocusCount
	{
		get { return mFocusCount; }
	}

	void Start()
	{
		mFocusCount = 0;
		PlayerPrefs.SetInt("LaunchCount", PlayerPrefs.GetInt("LaunchCount", 0) + 1);
		PlayerPrefs.Save();

		foreach (IUserNotify notify in _Notifies)
			notify.Load();
		StartCoroutine(ShowNotifies());
	}

	void OnApplicationFocus(bool inFocus)
	{
		if (!inFocus)
		{
			mFocusLost = true;
		}
		else if (mFocusLost)
		{
			mFocusLost = false;
			mFocusCount++;
			if (!mShowing)
				StartCoroutine(ShowNotifies());
		}
	}

	IEnumerator ShowNotifies()
	{
		mShowing = true;
		foreach (IUserNotify notify in _Notifies)
		{
			if (!notify.CanShow())
				continue;
			notify.Show();
			while (!notify.IsDone())
				yield return null;
		}
		mShowing = false;
	}
}
