// Stand-in for the device's local notifications: one scheduled notification (see LocalNotifications).
using System;

public class LocalNotification
{
	public int Id;
	public string Title;
	public string Text;
	public DateTime FireTime;
}
