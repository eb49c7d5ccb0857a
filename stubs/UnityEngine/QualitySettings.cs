// Stand-in for Unity's engine (UnityEngine.QualitySettings): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public static class QualitySettings
	{
		static readonly string[] sNames = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		internal static int sLevel;

		public static string[] names { get { return (string[])sNames.Clone(); } }
		public static int GetQualityLevel() { return sLevel; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { sLevel = Mathf.Clamp(index, 0, sNames.Length - 1); }
	}
}
