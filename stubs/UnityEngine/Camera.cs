// Stand-in for Unity's engine (UnityEngine.Camera): not the engine; just enough for the game's scripts to run.
using System;

namespace UnityEngine
{
	// A plain pinhole (or orthographic) projection onto a Screen-sized view; z is the depth along the view.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		// Pixels per world unit at depth z.
		float Scale(float z)
		{
			return orthographic ? pixelHeight * 0.5f / orthographicSize : pixelHeight * 0.5f / (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) / z;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float s = Scale(p.z);
			return new Vector3(pixelWidth * 0.5f + p.x * s, pixelHeight * 0.5f + p.y * s, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float s = Scale(position.z);
			Vector3 p = new Vector3((position.x - pixelWidth * 0.5f) / s, (position.y - pixelHeight * 0.5f) / s, position.z);
			return transform.position + transform.rotation * p;
		}
	}
}
