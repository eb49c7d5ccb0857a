// Stand-in for Unity's engine (UnityEngine.Gizmos): not the engine; just enough for the game's scripts to run.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	// Records what is drawn, e.g. "Sphere (0.0, 1.0, 0.0) 25 RGBA(1.000, 0.922, 0.016, 1.000)".
	public static class Gizmos
	{
		public static Color color = Color.white;
		public static readonly List<string> Drawn = new List<string>();

		public static void DrawSphere(Vector3 center, float radius) { Drawn.Add(string.Format(CultureInfo.InvariantCulture, "Sphere {0} {1} {2}", center, radius, color)); }
	}
}
