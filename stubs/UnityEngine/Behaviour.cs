// Stand-in for Unity's engine (UnityEngine.Behaviour): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		// A MonoBehaviour gets OnEnable/OnDisable when this changes while its object is active.
		public bool enabled
		{
			get { return mEnabled; }
			set { if (mEnabled == value) return; mEnabled = value; if (this is MonoBehaviour b) EngineHost.Sync(b); }
		}
	}
}
