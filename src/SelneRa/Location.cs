using System.Globalization;

namespace SelneRa
{
	public static class Location
	{
		/// <summary>The device's country as a two-letter code (the flag sprites are named so).</summary>
		public static string GetCountry()
		{
			return RegionInfo.CurrentRegion.TwoLetterISORegionName;
		}
	}
}
