using System;

/// <summary>
/// Local (device) notifications.
/// </summary>
public static class NotificationsManager
{
	// Fires inSeconds from now, in device time.
	public static void ScheduleLocalNotification(int inID, string inTitle, string inText, long inSeconds)
	{
		LocalNotifications.Schedule(inID, inTitle, inText, DateTime.Now.AddSeconds(inSeconds));
	}

	public static void CancelScheduledLocalNotifications()
	{
		LocalNotifications.CancelAll();
	}
}
