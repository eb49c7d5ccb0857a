// Stand-in for Unity's engine (UnityEngine.Application): not the engine; just enough for the game's scripts to run.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string sDataPath, sPersistentDataPath;

		// The content folder: env GAME_CONTENT_DIR, else Resources beside the build output.
		public static string dataPath
		{
			get { return sDataPath ?? (sDataPath = Environment.GetEnvironmentVariable("GAME_CONTENT_DIR") ?? Path.Combine(AppContext.BaseDirectory, "Resources")); }
			set { sDataPath = value; }
		}
		// env GAME_DATA_DIR, else a fresh folder under the temp dir.
		public static string persistentDataPath
		{
			get
			{
				if (sPersistentDataPath == null)
				{
					sPersistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid().ToString("N"));
					Directory.CreateDirectory(sPersistentDataPath);
				}
				return sPersistentDataPath;
			}
			set { sPersistentDataPath = value; }
		}

		public static bool isEditor = false;
		public static readonly List<string> OpenedURLs = new List<string>();
		public static readonly List<string> CapturedScreenshots = new List<string>();

		public static void OpenURL(string url) { OpenedURLs.Add(url); }
		// Written under persistentDataPath at the end of the frame, as the engine does; blank, as no renderer is here.
		internal static readonly List<string> sPendingScreenshots = new List<string>();
		public static void CaptureScreenshot(string filename) { CapturedScreenshots.Add(filename); sPendingScreenshots.Add(filename); }
	}
}
