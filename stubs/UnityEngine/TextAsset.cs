// Stand-in for Unity's engine (UnityEngine.TextAsset): not the engine; just enough for the game's scripts to run.
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] mBytes;

		internal TextAsset(string name, byte[] bytes) { this.name = name; mBytes = bytes; }

		public byte[] bytes { get { return mBytes; } }
		public string text { get { return new StreamReader(new MemoryStream(mBytes), Encoding.UTF8).ReadToEnd(); } }
		public override string ToString() { return text; }
	}
}
