using UnityEngine;

/// <summary>
/// A path through _Points (local to this transform), walked from t = 0 to t = 1.
/// </summary>
public class Spline : MonoBehaviour
{
	public Vector3[] _Points = new Vector3[0];

	public Vector3 GetPoint(float t)
	{
		if (_Points.Length == 0)
			return transform.position;
		float f = Mathf.Clamp01(t) * (_Points.Length - 1);
		int i = Mathf.Min((int)f, Mathf.Max(0, _Points.Length - 2));
		Vector3 local = _Points.Length == 1 ? _Points[0] : Vector3.Lerp(_Points[i], _Points[i + 1], f - i);
		return transform.position + local;
	}
}
