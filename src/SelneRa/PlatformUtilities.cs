/*
 * Reports Android as the platform on every build and takes the editor flag from Unity.
 */
using UnityEngine;

namespace SelneRa
{
	public static class PlatformUtilities
	{
		public enum Platform { Android, iOS }

		/// <summary>This build is the Android one.</summary>
		public static Platform GetCurrentPlatform()
		{
			return Platform.Android;
		}

		public static bool IsEditor()
		{
			return Application.isEditor;
		}
	}
}
