// Stand-in for Unity's engine (UnityEngine.Screen): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}
}
