// Stand-in for Unity's engine (UnityEngine.WaitForSeconds, YieldInstruction): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}
}
