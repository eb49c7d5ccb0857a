/*
 * Bobs the object around a start position captured in Start and OnEnable, with a cosine wave on
 * each axis, in local or world space depending on _Relative.
 */
using UnityEngine;

public class ObFloat : BaseBehaviour
{
	public Vector3 _Speed;
	public Vector3 _Distance;
	public bool _Relative;
	
	Vector3 mStartPosition;

	public void Start ()
	{
		if (_Relative)
		{
			mStartPosition = transform.localPosition;
		}
		else
		{
			mStartPosition = transform.position;
		}
	}
	
	void Update ()
	{
		Vector3 newPosition = mStartPosition;
		
		float timeActive = Time.timeSinceLevelLoad;
		// Each unit of _Speed gives one cycle per second. With _Speed.x 0.5 and _Distance.x 2, x
		// is start-2 at level load and start+2 one second later.
		float speed = timeActive * Mathf.PI * 2f;
		
		// An axis with zero speed or zero distance stays at its start value.
		if (_Speed.x != 0f && _Distance.x != 0f)
		{
			newPosition.x = mStartPosition.x + -Mathf.Cos(speed * _Speed.x) * _Distance.x;
		}
		
		if (_Speed.y != 0f && _Distance.y != 0f)
		{
			newPosition.y = mStartPosition.y + -Mathf.Cos(speed * _Speed.y) * _Distance.y;
		}

		if (_Speed.z != 0f && _Distance.z != 0f)
		{
			newPosition.z = mStartPosition.z + -Mathf.Cos(speed * _Speed.z) * _Distance.z;
		}

		if (_Relative)
		{
			transform.localPosition = newPosition;
		}
		else
		{
			transform.position = newPosition;
		}
	}

	void OnEnable()
	{
		if (_Relative)
		{
			mStartPosition = transform.localPosition;
		}
		else
		{
			mStartPosition = transform.position;
		}
	}
}
