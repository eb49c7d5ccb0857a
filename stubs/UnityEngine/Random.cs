// Stand-in for Unity's engine (UnityEngine.Random): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random sRandom = new System.Random();

		// Excludes max.
		public static int Range(int min, int max) { return max <= min ? min : sRandom.Next(min, max); }
	}
}
