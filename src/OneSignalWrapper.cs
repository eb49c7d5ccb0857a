/*
 * Sets up OneSignal push notifications for a Unity scene and links them to game events. Init
 * starts the OneSignal session with the inspector app ID and in-focus display option. It then
 * subscribes once to Facebook login and to level loading. A successful Facebook login tags the
 * device with the player's Facebook user ID. Loading the "main" level stores the OneSignal user ID
 * in the account data if none is saved yet.
 */
using UnityEngine;

public class OneSignalWrapper : MonoBehaviour
{
    private static OneSignal.NotificationOpened notificationOpened;

    private static OneSignal.IdsAvailableCallback idsAvailableCallback;

    public OneSignal.OSInFocusDisplayOption _OSInFocusDisplayOption;

    public string _AppID = "YOUR_ONESIGNAL_APP_ID";

    /// <summary>
    /// Set only in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static OneSignalWrapper pInstance = null;

    void Start()
    {
        pInstance = this;
    }

    public void Init()
    {
        OneSignal.UnityBuilder builder = OneSignal.StartInit(_AppID, null);
        builder.HandleNotificationOpened(HandleNotificationOpened);
        builder.HandleNotificationReceived(HandleNotificationReceived);
        builder.InFocusDisplaying(_OSInFocusDisplayOption);
        builder.EndInit();

        OneSignal.SetLogLevel(OneSignal.LOG_LEVEL.INFO, OneSignal.LOG_LEVEL.INFO);

        FacebookManager.Instance.OnLogin += OnFBLogin;

        // Handles a login that happened before this subscription existed.
        if (FacebookManager.pIsLoggedIn)
            OnFBLogin(true);

        SelneRa.ResourceManager.OnLevelLoadedEvent += OnLevelLoadedEvent;
    }

    private void OnLevelLoadedEvent(string levelName)
    {
        // Unsubscribes at once, so only the first level loaded after Init is checked; if that
        // level is not "main", the ID is not fetched here.
        SelneRa.ResourceManager.OnLevelLoadedEvent -= OnLevelLoadedEvent;

        if (string.Equals(levelName, "main"))
        {
            OneSignal.IdsAvailable((userID, pushToken) =>
            {
                if (!string.IsNullOrEmpty(userID))
                {
                    SelneRa.CGDebug.Log("OpenSignal : User ID : " + userID, SelneRa.CGDebug.Mask.None, SelneRa.CGDebug.Priority.Low);

                    // An ID that is already stored is kept and not overwritten.
                    if (!SelneRa.AccountManager.HasKey("OneSignalID"))
                    {
                        SelneRa.AccountManager.AddData("OneSignalID", userID);
                        SelneRa.AccountManager.Save();
                    }
                }
            });
        }
    }

    private void OnFBLogin(bool success)
    {
        // Unsubscribes whatever the outcome, so after a failed login no later login is tagged
        // unless Init runs again.
        FacebookManager.Instance.OnLogin -= OnFBLogin;

        if (success)
        {
            AddTag("FacebookPlayers", Facebook.Unity.AccessToken.CurrentAccessToken.UserId);
        }
    }

    // Gets called when a notification is received.
    private void HandleNotificationReceived(OSNotification notification)
    {
    }

    // Gets called when the player opens the notification.
    private static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }

    public static void AddTag(string tagName, string tagValue)
    {
        OneSignal.SendTag(tagName, tagValue);
    }

    public static void DeleteTag(string tagName)
    {
        OneSignal.DeleteTag(tagName);
    }
}
