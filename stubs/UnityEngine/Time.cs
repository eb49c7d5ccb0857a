// Stand-in for Unity's engine (UnityEngine.Time): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	// Advanced by EngineHost.Frame.
	public static class Time
	{
		public static float deltaTime { get; internal set; } = 1f / 30f;
		public static float timeSinceLevelLoad { get { return (float)(EngineHost.sTime - EngineHost.sLevelStart); } }
		public static int frameCount { get; internal set; }
	}
}
