/*
 * Default IUserNotify behaviour: always ready and showable, never done, with empty Load and Show
 * for subclasses to override.
 */
using UnityEngine;

public class UserNotify : MonoBehaviour, IUserNotify
{
	virtual public bool IsReady()
	{
		return true;
	}

	virtual public void Load()
	{
	}

	virtual public void Show()
	{
	}

	virtual public bool pShownOnLaunch
	{
		get;
		set;
	}

	virtual public bool CanShow()
	{
		return true;
	}

	virtual public bool IsDone()
	{
		return false;
	}
}
