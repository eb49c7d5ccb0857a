/*
 * Spins the object by _Speed degrees per second on each axis, pausing while no camera renders it.
 */
using UnityEngine;

public class ObRotate : BaseBehaviour
{
	public Vector3 _Speed;
	
	bool mIsVisible = true;

	void Update ()
	{
		if (!mIsVisible)
		{
			return;
		}

		float delta = Time.deltaTime;
		transform.Rotate(_Speed.x * delta, _Speed.y * delta, _Speed.z * delta);
	}
	
	void OnBecameVisible()
	{
		mIsVisible = true;
	}
	
	void OnBecameInvisible()
	{
		mIsVisible = false;
	}
}
