// Stand-in for the OneSignal push SDK (OSNotification): not the service; a received notification (the game reads nothing from it).
public class OSNotification
{
}
