// Stand-in for Unity's engine (UnityEngine.PlayerPrefs): not the engine; just enough for the game's scripts to run.
using System.Collections.Generic;

namespace UnityEngine
{
	// Kept in memory for the run; EngineHost.Reset clears it.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> sValues = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { sValues[key] = value; }
		public static void SetString(string key, string value) { sValues[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return sValues.ContainsKey(key); }
		public static void DeleteKey(string key) { sValues.Remove(key); }
		public static void DeleteAll() { sValues.Clear(); }
		public static void Save() { }

		// A key stored as another type reads as the default, as in Unity.
		static T Get<T>(string key, T defaultValue) { object v; return sValues.TryGetValue(key, out v) && v is T t ? t : defaultValue; }
	}
}
