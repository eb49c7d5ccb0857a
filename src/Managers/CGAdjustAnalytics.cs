/// <summary>
/// Sends a custom analytics event by its token through the Adjust SDK.
/// </summary>
public static class CGAdjustAnalytics
{
	public static void SendCustomEvent(string inEventToken)
	{
		Adjust.TrackEvent(inEventToken);
	}
}
