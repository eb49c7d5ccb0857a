// Stand-in for Unity's engine (UnityEngine.Resources): not the engine; just enough for the game's scripts to run.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Func<GameObject>> sBuilders = new Dictionary<string, Func<GameObject>>();
		internal static Dictionary<string, GameObject> sBuilt = new Dictionary<string, GameObject>();
		static readonly string[] sExtensions = { ".txt", ".bytes", ".xml" };

		// The game registers each prefab's builder under the path it is loaded by.
		public static void RegisterPrefab(string path, Func<GameObject> build) { sBuilders[path] = build; }

		// A content file (Application.dataPath/<path>.txt|.bytes|.xml) as a TextAsset, else the
		// registered prefab, built once in asset mode (no Awake/Update; not found by Find).
		public static Object Load(string path)
		{
			foreach (string ext in sExtensions)
			{
				string file = Path.Combine(Application.dataPath, path + ext);
				if (File.Exists(file)) return new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file));
			}
			GameObject prefab;
			if (sBuilt.TryGetValue(path, out prefab)) return prefab;
			Func<GameObject> build;
			if (!sBuilders.TryGetValue(path, out build)) return null;
			EngineHost.sAssetMode++;
			try { prefab = build(); }
			finally { EngineHost.sAssetMode--; }
			sBuilt[path] = prefab;
			return prefab;
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}
}
