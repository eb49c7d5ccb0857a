using System;

namespace SelneRa
{
	/// <summary>The clock the game's timed content is measured against (UTC).</summary>
	public static class ServerTime
	{
		public static DateTime pCurrentTime
		{
			get { return DateTime.UtcNow; }
		}
	}
}
