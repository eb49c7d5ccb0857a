// Stand-in for Unity's engine (UnityEngine.ScriptableObject): not the engine; just enough for the game's scripts to run.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			EngineHost.Call(so, "Awake", null, false);
			EngineHost.Call(so, "OnEnable", null, false);
			return so;
		}
	}
}
