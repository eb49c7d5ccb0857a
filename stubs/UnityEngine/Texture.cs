// Stand-in for Unity's engine (UnityEngine.Texture): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}
}
