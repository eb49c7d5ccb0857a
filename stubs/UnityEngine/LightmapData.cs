// Stand-in for Unity's engine (UnityEngine.LightmapData): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public class LightmapData
	{
		public Texture2D lightmapColor;
	}
}
