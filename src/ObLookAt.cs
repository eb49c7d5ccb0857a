/*
 * Each frame turns the object to face a target found by name on enable, then adds _OffsetAngle as
 * a local Euler rotation. If no object matches, it does nothing.
 */
using UnityEngine;

public class ObLookAt : BaseBehaviour
{
	public string _LookAtGameObjectName;
	public Vector3 _OffsetAngle = Vector3.zero;

    GameObject mLookAtObject;
	Vector3 mLookAtPosition = Vector3.zero;

	void OnEnable()
	{
		if (!string.IsNullOrEmpty(_LookAtGameObjectName))
		{
			mLookAtObject = GameObject.Find(_LookAtGameObjectName);
		}
	}

	void Update()
	{
		if (mLookAtObject != null)
		{
			mLookAtPosition = mLookAtObject.transform.position;
			transform.LookAt(mLookAtPosition);
			transform.Rotate(_OffsetAngle);
		}
	}
}
