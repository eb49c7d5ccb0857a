// Stand-in for Unity's engine (UnityEngine.Transform): not the engine; just enough for the game's scripts to run.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform mParent;
		List<Transform> mChildren = new List<Transform>();
		Vector3 mLocalPosition = Vector3.zero;
		Quaternion mLocalRotation = Quaternion.identity;
		Vector3 mLocalScale = Vector3.one;

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value; } }
		public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
		public Vector3 localEulerAngles { get { return mLocalRotation.eulerAngles; } set { mLocalRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return mParent is null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
			set { mLocalPosition = mParent is null ? value : mParent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return mParent is null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent is null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, p);
			return mParent is null ? v : mParent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(mLocalRotation) * ((mParent is null ? p : mParent.InverseTransformPoint(p)) - mLocalPosition);
			return new Vector3(v.x / mLocalScale.x, v.y / mLocalScale.y, v.z / mLocalScale.z);
		}

		// Assigning the parent keeps the world position, rotation and scale (as Unity).
		public Transform parent { get { return mParent; } set { SetParent(value, true); } }
		public int childCount { get { return mChildren.Count; } }
		/// <summary>
		/// An index outside 0 to childCount - 1 throws the list's ArgumentOutOfRangeException here,
		/// whereas Unity throws a UnityException saying the transform child is out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return mChildren[index]; }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Attach(p, worldPositionStays);
			EngineHost.Refresh(gameObject);
		}
		internal void Attach(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, mParent)) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (!(mParent is null)) mParent.mChildren.Remove(this);
			mParent = p;
			if (!(p is null)) p.mChildren.Add(this);
			if (!worldPositionStays) return;
			position = pos;
			rotation = rot;
			Vector3 ps = p is null ? Vector3.one : p.lossyScale;
			mLocalScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
		}
		public Vector3 lossyScale { get { return mParent is null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); } }

		// A path "a/b" of child names; inactive children are found too.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.mChildren) if (c.name == part) { next = c; break; }
				if (next is null) return null;
				t = next;
			}
			return t;
		}
		/// <summary>
		/// This enumerates a copy of the children taken when the loop starts, so reparenting
		/// children inside a foreach still visits each of them. Unity walks the live child list by
		/// index, so doing the same there skips some children.
		/// </summary>
		public IEnumerator GetEnumerator() { return new List<Transform>(mChildren).GetEnumerator(); }

		public void Rotate(Vector3 eulers) { mLocalRotation = mLocalRotation * Quaternion.Euler(eulers); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
		public void Rotate(Vector3 axis, float angle) { mLocalRotation = mLocalRotation * Quaternion.AngleAxis(angle, axis); }

		public void LookAt(Transform target) { if (target) LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir, worldUp);
		}

		internal void DetachFromParent() { if (!(mParent is null)) mParent.mChildren.Remove(this); mParent = null; }
	}
}
