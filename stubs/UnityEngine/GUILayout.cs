// Stand-in for Unity's engine (UnityEngine.GUILayout): not the engine; just enough for the game's scripts to run.
using System.Collections.Generic;

namespace UnityEngine
{
	// Records the labels of the current frame's OnGUI; a button is pressed by EngineHost.Click(text).
	public static class GUILayout
	{
		public static readonly List<string> Labels = new List<string>();

		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void Label(string text) { Labels.Add(text); }
		public static bool Button(string text)
		{
			return EngineHost.sGuiClicks.Remove(text);
		}
	}
}
