// Stand-in for Unity's engine (UnityEngine.Animator): not the engine; just enough for the game's scripts to run.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, int> mIntegers = new Dictionary<string, int>();

		public void SetInteger(string name, int value) { mIntegers[name] = value; }
		public int GetInteger(string name) { int v; return mIntegers.TryGetValue(name, out v) ? v : 0; }
	}
}
