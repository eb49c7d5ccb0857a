// Stand-in for the device's local notifications: not the device; keeps the scheduled list.
using System;
using System.Collections.Generic;

public static class LocalNotifications
{
	public static List<LocalNotification> Scheduled = new List<LocalNotification>();

	// A notification with the same id replaces the earlier one, as on the device.
	public static void Schedule(int id, string title, string text, DateTime fireTime)
	{
		Scheduled.RemoveAll(n => n.Id == id);
		Scheduled.Add(new LocalNotification { Id = id, Title = title, Text = text, FireTime = fireTime });
	}

	public static void CancelAll()
	{
		Scheduled.Clear();
	}
}
