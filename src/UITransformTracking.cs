/*
 * Moves a UI object each frame toward the screen position of a world target, projecting through
 * the scene camera and back through the UI camera, with pixel and world offsets and smoothing.
 */
using UnityEngine;

public class UITransformTracking : MonoBehaviour
{

	public Camera            sceneCamera;
	public Camera            uiCamera;
	public Transform         target;

	public Vector3           worldOffset;
	public Vector3           pixelOffset;

	Vector3                  _screenPosition;
	Transform                _transform;

	public float             smoothSpeed = 7.5f;

	void Awake ()
	{
		_transform = transform;
	}

	void Update ()
	{
		if (!target || !sceneCamera || !uiCamera)
			return;

		Vector3 worldPoint = sceneCamera.WorldToScreenPoint(target.position);
		// The object's current z is passed as the depth ScreenToWorldPoint uses.
		_screenPosition = new Vector3(worldPoint.x, worldPoint.y, _transform.position.z);
		_transform.position = Vector3.Lerp(_transform.position, uiCamera.ScreenToWorldPoint(_screenPosition + pixelOffset) + worldOffset, Time.deltaTime * smoothSpeed);
	}
}
