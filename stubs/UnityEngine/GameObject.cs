// Stand-in for Unity's engine (UnityEngine.GameObject): not the engine; just enough for the game's scripts to run.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		// Made while a prefab is built (Resources asset mode): never awoken, updated or found.
		internal bool mIsAsset;
		Transform mTransform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			mIsAsset = EngineHost.sAssetMode > 0;
			mTransform = (Transform)AddRaw(typeof(Transform));
			if (!mIsAsset) EngineHost.sObjects.Add(this);
		}

		internal bool pIsLive { get { return !mIsAsset && !mDestroyed; } }
		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy { get { return mActiveSelf && (mTransform.parent is null || mTransform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			mActiveSelf = value;
			EngineHost.Refresh(this);
		}

		internal Component AddRaw(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			mComponents.Add(c);
			if (c is MonoBehaviour b && !mIsAsset) EngineHost.sBehaviours.Add(b);
			return c;
		}

		// Adds the [RequireComponent] types first, then Awake and OnEnable when active.
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) is null) AddComponent(req.m_Type0);
			Component c = AddRaw(type);
			if (c is MonoBehaviour b) EngineHost.Sync(b);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents) if (type.IsInstanceOfType(c) && !c.mDestroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { T[] all = Collect<T>(includeInactive); return all.Length > 0 ? all[0] : default(T); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Collect<T>(includeInactive); }
		public T GetComponentInParent<T>()
		{
			for (Transform t = mTransform; !(t is null); t = t.parent)
			{
				Component c = t.gameObject.GetComponent(typeof(T));
				if (!(c is null)) return (T)(object)c;
			}
			return default(T);
		}

		T[] Collect<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}
		void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in mComponents) if (c is T t && !c.mDestroyed) found.Add(t);
			for (int i = 0; i < mTransform.childCount; i++) mTransform.GetChild(i).gameObject.Collect(found, includeInactive);
		}

		// Calls the method on every MonoBehaviour of this (active) object, disabled ones included.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in mComponents.ToArray())
					if (c is MonoBehaviour b && !b.mDestroyed) received |= EngineHost.Call(b, methodName, value, true);
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Finds an active live object by name.
		public static GameObject Find(string name)
		{
			// Only the whole name is compared, so a name containing '/' matches just an object
			// literally named that way; Unity's GameObject.Find treats '/' as a path and walks
			// down the hierarchy.
			foreach (GameObject go in EngineHost.sObjects) if (!go.mDestroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}
}
