// Stand-in for Unity's engine (UnityEngine.Collision): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	// What OnCollisionEnter receives: the collider that was hit.
	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }

		public Collider collider { get; private set; }
	}
}
