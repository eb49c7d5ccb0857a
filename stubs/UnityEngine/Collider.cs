// Stand-in for Unity's engine (UnityEngine.Collider): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public class Collider : Component
	{
		// The Rigidbody on this object or its parents.
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}
}
