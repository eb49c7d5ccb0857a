/*
 * Spins the sprite about its local Z axis at rotationSpeed degrees per second, optionally from a
 * random start angle, and fades it in from alpha 0 to 1 each time it is enabled.
 */
using UnityEngine;

[RequireComponent(typeof(TweenAlpha))]
public class SpriteRotator : MonoBehaviour
{
	TweenAlpha            _tweenAlpha;

	[SerializeField]
	public float          rotationSpeed = 1.0f;
	public bool           randomStartRotation = true;

	Vector3               _rotationAxis = new Vector3(0.0f, 0.0f, 1.0f);

	void Awake()
	{
		_tweenAlpha = GetComponent<TweenAlpha>();
		if (_tweenAlpha == null)
		{
			_tweenAlpha = gameObject.AddComponent<TweenAlpha>();
		}
		_tweenAlpha.enabled = false;
		_tweenAlpha.from = 0;
		_tweenAlpha.to = 1;
	}

	void Start()
	{
		if (randomStartRotation)
			RandomizeStartRotation();
	}

	void OnEnable ()
	{
		_tweenAlpha.ResetToBeginning();
		_tweenAlpha.enabled = true;
	}

	void Update()
	{
		transform.Rotate(_rotationAxis, Time.deltaTime * rotationSpeed);
	}

	void RandomizeStartRotation()
	{
		// Range with int arguments excludes the maximum, so this yields 0 to 360 inclusive.
		int randomDegree = Random.Range(0, 360 + 1);
		transform.localEulerAngles = new Vector3(0.0f, 0.0f, randomDegree);
	}

}
