// Stand-in for Unity's engine (the player loop that calls the scripts): not the engine; the host
// that tests and the example drive, one call a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Invocation { public MonoBehaviour mOwner; public string mMethod; public double mAt; }

		// Every Debug.Log/LogWarning/LogError line ("Warning: ", "Error: ", "Exception: " prefixed).
		public static readonly List<string> Log = new List<string>();

		internal static List<GameObject> sObjects = new List<GameObject>();
		internal static List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> sRoutines = new List<Coroutine>();
		internal static List<Invocation> sInvokes = new List<Invocation>();
		internal static List<KeyValuePair<Object, double>> sPendingDestroy = new List<KeyValuePair<Object, double>>();
		internal static List<string> sGuiClicks = new List<string>();
		internal static int sAssetMode;
		internal static double sTime, sLevelStart;
		static Dictionary<(Type, string, int), MethodInfo> sMethods = new Dictionary<(Type, string, int), MethodInfo>();

		// Destroys every live object, then clears prefs, time, input, recorded calls and built prefabs.
		public static void Reset()
		{
			for (int pass = 0; pass < 3 && sObjects.Count > 0; pass++)
				foreach (GameObject go in sObjects.ToArray())
					if (!go.mDestroyed && go.transform.parent is null) DestroyNow(go);
			sObjects.Clear(); sBehaviours.Clear(); sRoutines.Clear(); sInvokes.Clear(); sPendingDestroy.Clear();
			sGuiClicks.Clear(); sAssetMode = 0; sTime = sLevelStart = 0;
			Time.deltaTime = 1f / 30f; Time.frameCount = 0;
			Input.sPressed.Clear(); Input.sDown.Clear();
			PlayerPrefs.DeleteAll();
			Resources.sBuilt.Clear();
			Application.OpenedURLs.Clear(); Application.CapturedScreenshots.Clear(); Application.sPendingScreenshots.Clear(); Application.isEditor = false;
			Gizmos.Drawn.Clear(); Gizmos.color = Color.white;
			GUILayout.Labels.Clear();
			AndroidJavaObject.Calls.Clear();
			SceneManagement.SceneManager.LoadedScenes.Clear();
			QualitySettings.sLevel = 0;
			LightmapSettings.lightmaps = new LightmapData[0]; LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
			SystemInfo.deviceModel = SystemInfo.DefaultModel;
			Log.Clear();
		}

		// One frame: Start, Update, FixedUpdate, LateUpdate, OnGUI, due coroutines and Invokes, then Destroys and screenshots.
		public static void Frame(float deltaTime = 1f / 30f)
		{
			Time.deltaTime = deltaTime;
			Time.frameCount++;
			sTime += deltaTime;
			Input.sDown = Input.sPressed;
			Input.sPressed = new HashSet<KeyCode>();
			MonoBehaviour[] all = sBehaviours.ToArray();
			foreach (MonoBehaviour b in all)
				if (b.mOn && !b.mStarted) { b.mStarted = true; Call(b, "Start", null, false); }
			foreach (string message in new[] { "Update", "FixedUpdate", "LateUpdate", "OnGUI" })
			{
				if (message == "OnGUI") GUILayout.Labels.Clear();
				foreach (MonoBehaviour b in all) if (b.mOn && b.mStarted) Call(b, message, null, false);
			}
			foreach (Coroutine c in sRoutines.ToArray())
			{
				if (c.mOwner.mDestroyed || !c.mOwner.gameObject.activeInHierarchy) c.mDone = true;
				else if (!c.mDone && c.pIsDue) c.Step();
			}
			sRoutines.RemoveAll(c => c.mDone);
			foreach (Invocation i in sInvokes.ToArray())
				if (sTime >= i.mAt - 1e-4 && sInvokes.Remove(i) && !i.mOwner.mDestroyed) Call(i.mOwner, i.mMethod, null, false);
			for (int k = 0; k < sPendingDestroy.Count; k++)
				if (sTime >= sPendingDestroy[k].Value - 1e-4) { Object o = sPendingDestroy[k].Key; sPendingDestroy.RemoveAt(k--); DestroyNow(o); }
			foreach (string shot in Application.sPendingScreenshots) System.IO.File.WriteAllBytes(System.IO.Path.Combine(Application.persistentDataPath, shot), new byte[0]);
			Application.sPendingScreenshots.Clear();
			Input.sDown.Clear();
		}

		// Frames until that much game time has passed.
		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			for (int n = (int)Math.Ceiling(seconds / deltaTime - 1e-4); n > 0; n--) Frame(deltaTime);
		}

		// Sends OnClick to the active object of that name; without one, the next GUILayout.Button(objectName) is pressed.
		public static bool Click(string objectName)
		{
			GameObject go = GameObject.Find(objectName);
			if (go is null) { sGuiClicks.Add(objectName); return false; }
			go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			return true;
		}

		// Input.GetKeyDown(key) is true during the next Frame only.
		public static void PressKey(KeyCode key) { Input.sPressed.Add(key); }

		// Sends the message to every live active object, e.g. Broadcast("OnApplicationFocus", false).
		public static void Broadcast(string message, object arg = null)
		{
			foreach (GameObject go in sObjects.ToArray())
				if (!go.mDestroyed && go.activeInHierarchy) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		// Brings each behaviour under go up to date: Awake once when first active, OnEnable/OnDisable on a change.
		internal static void Refresh(GameObject go)
		{
			if (!go.pIsLive) return;
			foreach (Component c in go.mComponents.ToArray()) if (c is MonoBehaviour b) Sync(b);
			Transform t = go.transform;
			for (int i = 0; i < t.childCount; i++) Refresh(t.GetChild(i).gameObject);
		}

		internal static void Sync(MonoBehaviour b)
		{
			GameObject go = b.gameObject;
			if (!go.pIsLive || b.mDestroyed) return;
			if (!b.mAwoken && go.activeInHierarchy) { b.mAwoken = true; Call(b, "Awake", null, false); }
			// Deactivating the object (not disabling the behaviour) ends its coroutines at once, as in Unity.
			if (!go.activeInHierarchy) foreach (Coroutine c in sRoutines) if (ReferenceEquals(c.mOwner, b)) c.mDone = true;
			bool on = b.mEnabled && go.activeInHierarchy && !b.mDestroyed;
			if (on == b.mOn) return;
			b.mOn = on;
			Call(b, on ? "OnEnable" : "OnDisable", null, false);
		}

		internal static void QueueDestroy(Object obj, float delay) { sPendingDestroy.Add(new KeyValuePair<Object, double>(obj, sTime + delay)); }

		// OnDisable then OnDestroy (for awoken behaviours); the object then compares equal to null.
		internal static void DestroyNow(Object obj)
		{
			if (obj.mDestroyed) return;
			List<MonoBehaviour> gone = new List<MonoBehaviour>();
			GameObject go = obj as GameObject;
			if (!(go is null)) Gather(go, gone);
			else if (obj is MonoBehaviour mb) gone.Add(mb);
			foreach (MonoBehaviour b in gone) if (b.mOn) { b.mOn = false; Call(b, "OnDisable", null, false); }
			foreach (MonoBehaviour b in gone) if (b.mAwoken) Call(b, "OnDestroy", null, false);
			if (!(go is null))
			{
				go.transform.DetachFromParent();
				MarkDestroyed(go);
			}
			else if (obj is Component c)
			{
				if (c is Transform) return;
				c.gameObject.mComponents.RemoveAll(x => ReferenceEquals(x, c));
				if (c is MonoBehaviour b) sBehaviours.RemoveAll(x => ReferenceEquals(x, b));
				c.mDestroyed = true;
			}
			else obj.mDestroyed = true;
		}

		static void Gather(GameObject go, List<MonoBehaviour> gone)
		{
			foreach (Component c in go.mComponents) if (c is MonoBehaviour b) gone.Add(b);
			for (int i = 0; i < go.transform.childCount; i++) Gather(go.transform.GetChild(i).gameObject, gone);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.mDestroyed = true;
			sObjects.RemoveAll(x => ReferenceEquals(x, go));
			foreach (Component c in go.mComponents)
			{
				c.mDestroyed = true;
				if (c is MonoBehaviour b) sBehaviours.RemoveAll(x => ReferenceEquals(x, b));
			}
			for (int i = 0; i < go.transform.childCount; i++) MarkDestroyed(go.transform.GetChild(i).gameObject);
		}

		// Calls the named method (any access, most derived first). A message (SendMessage) may take
		// one argument; engine callbacks take none. An IEnumerator result runs as a coroutine.
		// Exceptions are logged and the frame goes on, as in Unity. Returns whether the method exists.
		internal static bool Call(Object target, string name, object arg, bool message)
		{
			MethodInfo m = Find(target.GetType(), name, message ? (arg != null ? 1 : 0) : 0, message);
			if (m == null) return false;
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type p = m.GetParameters()[0].ParameterType;
				args = new[] { arg ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
			}
			try
			{
				object result = m.Invoke(target, args);
				if (result is IEnumerator routine && target is MonoBehaviour b) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return true;
		}

		static MethodInfo Find(Type type, string name, int preferred, bool allowOther)
		{
			var key = (type, name, preferred + (allowOther ? 2 : 0));
			MethodInfo found;
			if (sMethods.TryGetValue(key, out found)) return found;
			MethodInfo other = null;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == preferred) { found = m; break; }
					if (allowOther && n <= 1 && other == null) other = m;
				}
			return sMethods[key] = found ?? other;
		}
	}
}
