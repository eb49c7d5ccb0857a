// Stand-in for Unity's engine (UnityEngine.LightmapSettings): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public enum LightmapsMode { NonDirectional }

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
		public static LightmapsMode lightmapsMode = LightmapsMode.NonDirectional;
	}
}
