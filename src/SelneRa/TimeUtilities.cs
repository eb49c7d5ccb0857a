namespace SelneRa
{
	public static class TimeUtilities
	{
		/// <summary>Seconds as "hh:mm:ss" (hours may pass 24); nothing left reads "00:00:00".</summary>
		public static string GetTimerString(long inSeconds)
		{
			if (inSeconds < 0)
				inSeconds = 0;
			return string.Format("{0:00}:{1:00}:{2:00}", inSeconds / 3600, inSeconds % 3600 / 60, inSeconds % 60);
		}
	}
}
