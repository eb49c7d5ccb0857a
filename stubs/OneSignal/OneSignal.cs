// Stand-in for the OneSignal push SDK: not the service; keeps the init, the player id and the tags in memory.
using System;
using System.Collections.Generic;

public class OneSignal
{
	public delegate void NotificationReceived(OSNotification notification);
	public delegate void NotificationOpened(OSNotificationOpenedResult result);
	public delegate void IdsAvailableCallback(string playerID, string pushToken);

	public enum LOG_LEVEL { NONE, FATAL, ERROR, WARN, INFO, DEBUG, VERBOSE }
	public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

	public class UnityBuilder
	{
		public string appID;
		public NotificationReceived notificationReceivedDelegate;
		public NotificationOpened notificationOpenedDelegate;
		public OSInFocusDisplayOption displayOption = OSInFocusDisplayOption.InAppAlert;

		public UnityBuilder HandleNotificationReceived(NotificationReceived inDelegate)
		{
			notificationReceivedDelegate = inDelegate;
			return this;
		}

		public UnityBuilder HandleNotificationOpened(NotificationOpened inDelegate)
		{
			notificationOpenedDelegate = inDelegate;
			return this;
		}

		public UnityBuilder InFocusDisplaying(OSInFocusDisplayOption display)
		{
			displayOption = display;
			return this;
		}

		public void EndInit()
		{
			Builder = this;
		}
	}

	// The builder of the last completed init (null before EndInit).
	public static UnityBuilder Builder { get; private set; }
	public static Dictionary<string, string> Tags = new Dictionary<string, string>();

	// This device's push player id, made on first use.
	public static string PlayerId;

	public static UnityBuilder StartInit(string appID, string googleProjectNumber = null)
	{
		UnityBuilder builder = new UnityBuilder();
		builder.appID = appID;
		return builder;
	}

	// The stand-in logs the tags it is sent, whatever the level.
	public static void SetLogLevel(LOG_LEVEL logLevel, LOG_LEVEL visualLevel)
	{
	}

	// Calls back once with the player id.
	public static void IdsAvailable(IdsAvailableCallback inIdsAvailableDelegate)
	{
		if (PlayerId == null)
			PlayerId = Guid.NewGuid().ToString();
		inIdsAvailableDelegate(PlayerId, Guid.NewGuid().ToString("N"));
	}

	public static void SendTag(string tagName, string tagValue)
	{
		UnityEngine.Debug.Log("OneSignal: tag " + tagName + " = " + tagValue);
		Tags[tagName] = tagValue;
	}

	public static void DeleteTag(string key)
	{
		Tags.Remove(key);
	}
}
