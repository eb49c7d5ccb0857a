using UnityEngine;

/// <summary>
/// Moves this object along Spline, start to end in _Duration seconds, over and over.
/// </summary>
public class SplineWalker : MonoBehaviour
{
	public float _Duration = 1f;

	Spline mSpline;
	float mProgress;

	public Spline Spline
	{
		get { return mSpline; }
		set { mSpline = value; mProgress = 0f; }
	}

	void Update()
	{
		if (mSpline == null)
			return;
		mProgress += Time.deltaTime / _Duration;
		if (mProgress > 1f)
			mProgress -= 1f;
		transform.position = mSpline.GetPoint(mProgress);
	}
}
