// Stand-in for Unity's engine (UnityEngine.KeyCode): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, BackQuote = 96 }
}
