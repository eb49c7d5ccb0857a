// Stand-in for Unity's engine (UnityEngine.MonoBehaviour): not the engine; just enough for the game's scripts to run.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken, mOn, mStarted;

		// Runs at once up to the first yield; the rest runs in the frames (see EngineHost.Frame).
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			EngineHost.sRoutines.Add(c);
			c.Step();
			return c;
		}

		public void Invoke(string methodName, float time) { EngineHost.sInvokes.Add(new EngineHost.Invocation { mOwner = this, mMethod = methodName, mAt = EngineHost.sTime + time }); }
	}
}
