// Stand-in for the Adjust analytics SDK: not the service; records the event tokens tracked.
using System.Collections.Generic;

public static class Adjust
{
	public static List<string> Events = new List<string>();

	public static void TrackEvent(string eventToken)
	{
		Events.Add(eventToken);
	}
}
