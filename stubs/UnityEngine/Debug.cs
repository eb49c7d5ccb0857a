// Stand-in for Unity's engine (UnityEngine.Debug): not the engine; just enough for the game's scripts to run.
using System;

namespace UnityEngine
{
	// Every line goes to EngineHost.Log and the console.
	public static class Debug
	{
		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }

		static void Write(string level, object message)
		{
			string line = level + (message == null ? "Null" : message.ToString());
			EngineHost.Log.Add(line);
			Console.WriteLine(line);
		}
	}
}
