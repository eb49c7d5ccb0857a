// Stand-in for Unity's engine (UnityEngine.SystemInfo): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public static class SystemInfo
	{
		internal const string DefaultModel = "Stand-in Device";
		// Settable so a run can pose as a given device.
		public static string deviceModel { get; set; } = DefaultModel;
	}
}
