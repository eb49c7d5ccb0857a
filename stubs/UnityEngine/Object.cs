// Stand-in for Unity's engine (UnityEngine.Object): not the engine; just enough for the game's scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.mDestroyed; }

		// A destroyed object compares equal to null and is false as a bool, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = !Alive(a), bn = !Alive(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && !Alive(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Deferred to the end of the frame (or t seconds later).
		public static void Destroy(Object obj, float t = 0f) { if (Alive(obj)) EngineHost.QueueDestroy(obj, t); }
		// A scene load here destroys nothing (see SceneManager), so every object already outlives it.
		public static void DontDestroyOnLoad(Object target) { }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineHost.sObjects)
				if (!go.mDestroyed && go.activeInHierarchy)
					foreach (Component c in go.mComponents)
						if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		// Deep copy of a GameObject hierarchy (or of a component's one); references to objects
		// inside the copied hierarchy are remapped to the copies. Live copies then get Awake/OnEnable.
		public static Object Instantiate(Object original)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src is null)
			{
				Object copy = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(original.GetType());
				CopyFields(original, copy, map, typeof(Object), 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject root = Shell(src, null, map);
			foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
			{
				if (pair.Key is Behaviour b) ((Behaviour)pair.Value).mEnabled = b.mEnabled;
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map, null, 0);
			}
			root.name = src.name + "(Clone)";
			root.transform.localPosition = src.transform.position;
			root.transform.localRotation = src.transform.rotation;
			root.transform.localScale = src.transform.localScale;
			EngineHost.Refresh(root);
			return map[original];
		}

		static GameObject Shell(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.mActiveSelf = src.mActiveSelf;
			map[src] = go;
			Transform st = src.transform, t = go.transform;
			map[st] = t;
			if (!(parent is null)) t.Attach(parent, false);
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			foreach (Component c in src.mComponents)
				if (!(c is Transform)) map[c] = go.AddRaw(c.GetType());
			for (int i = 0; i < st.childCount; i++) Shell(st.GetChild(i).gameObject, t, map);
			return go;
		}

		// Copies the fields declared below the engine base types; delegates are not copied (as Unity).
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, Type stop, int depth)
		{
			for (Type t = src.GetType(); t != null && t != stop && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					object v;
					if (CopyValue(f.GetValue(src), map, depth, out v)) f.SetValue(dst, v);
				}
		}

		static bool CopyValue(object v, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = v;
			if (v == null || v is string || v.GetType().IsValueType) return true;
			if (v is Object o) { Object m; if (map.TryGetValue(o, out m)) result = m; return true; }
			if (depth > 8) return true;
			Type t = v.GetType();
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { object e; CopyValue(a.GetValue(i), map, depth + 1, out e); copy.SetValue(e, i); }
				result = copy;
				return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v) { object e; CopyValue(item, map, depth + 1, out e); copy.Add(e); }
				result = copy;
				return true;
			}
			// The game's own [Serializable] classes are copied by value; other objects keep the copy's own.
			if (t.IsSerializable && t.Assembly == typeof(Object).Assembly && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				result = Activator.CreateInstance(t, true);
				CopyFields(v, result, map, null, depth + 1);
				return true;
			}
			return false;
		}
	}
}
