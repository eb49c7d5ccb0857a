// Stand-in for Unity's engine (UnityEngine.AndroidJavaClass): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
