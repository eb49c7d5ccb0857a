// Stand-in for Unity's engine (UnityEngine.Texture2D): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Reads the size of PNG or JPEG data; false (size unchanged) when the data is neither.
		public bool LoadImage(byte[] data)
		{
			if (data == null) return false;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = Big(data, 16, 4);
				height = Big(data, 20, 4);
				return true;
			}
			if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8) return false;
			for (int i = 2; i + 9 < data.Length; i += 2 + Big(data, i + 2, 2))
			{
				if (data[i] != 0xFF) return false;
				byte m = data[i + 1];
				if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
				{
					height = Big(data, i + 5, 2);
					width = Big(data, i + 7, 2);
					return true;
				}
			}
			return false;
		}

		static int Big(byte[] d, int at, int n) { int v = 0; for (int i = 0; i < n; i++) v = (v << 8) | d[at + i]; return v; }
	}
}
