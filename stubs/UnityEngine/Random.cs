// Stand-in for Unity's engine (UnityEngine.Random): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random sRandom = new System.Random();

		// The int form excludes max; the float form includes it.
		public static int Range(int min, int max) { return max <= min ? min : sRandom.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)sRandom.NextDouble() * (max - min); }
		public static float value { get { return (float)sRandom.NextDouble(); } }
	}
}
