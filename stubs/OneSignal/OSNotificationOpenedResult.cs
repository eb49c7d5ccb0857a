// Stand-in for the OneSignal push SDK (OSNotificationOpenedResult): not the service; an opened notification (the game reads nothing from it).
public class OSNotificationOpenedResult
{
}
