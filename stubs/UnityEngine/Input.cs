// Stand-in for Unity's engine (UnityEngine.Input): not the engine; just enough for the game's scripts to run.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static HashSet<KeyCode> sPressed = new HashSet<KeyCode>(), sDown = new HashSet<KeyCode>();

		// True during the frame after EngineHost.PressKey(key).
		public static bool GetKeyDown(KeyCode key) { return sDown.Contains(key); }
	}
}
