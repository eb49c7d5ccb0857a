/*
 * Each late update, in edit mode as well, aims this object at lookAtTarget and places it bias of
 * the way from targetA to targetB.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PrototypeCameraTarget : MonoBehaviour
{	
	public Transform targetA;
	public Transform targetB;
	public Transform lookAtTarget;
	
	[Range(0f,1f)]
	public float bias = .5f;
	
	public float maxDistanceFromTargetA = 10f;
	
	Transform _transform;
	
	bool _debugFrozen = false;

	public bool DebugFrozen
	{
		set { _debugFrozen = value; }
	}
	
	void Awake()
	{
		_transform = transform;
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		if(!_debugFrozen)
		{
			_transform.LookAt(lookAtTarget);
			// If that point is farther than maxDistanceFromTargetA from targetA, the position
			// stays unchanged; for example, targets 30 apart with bias 0.5 give a point 15 away.
			if(Vector3.Distance(targetA.position, Vector3.Lerp(targetA.position, targetB.position, bias)) <= maxDistanceFromTargetA)
			{
				_transform.position = Vector3.Lerp(targetA.position, targetB.position, bias);
			}
		}
	}
}
