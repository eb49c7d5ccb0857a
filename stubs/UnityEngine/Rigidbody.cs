// Stand-in for Unity's engine (UnityEngine.Rigidbody): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}
}
