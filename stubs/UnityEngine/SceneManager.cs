// Stand-in for Unity's engine (UnityEngine.SceneManagement.SceneManager): not the engine; just enough for the game's scripts to run.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	// No scenes exist here: a load is recorded and restarts Time.timeSinceLevelLoad.
	public static class SceneManager
	{
		public static readonly List<string> LoadedScenes = new List<string>();

		public static void LoadScene(string sceneName)
		{
			LoadedScenes.Add(sceneName);
			EngineHost.sLevelStart = EngineHost.sTime;
		}
	}
}
