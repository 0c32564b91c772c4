// Stand-in for the local notifications plug-in (global LocalNotificationManager): nothing is scheduled on this host,
// so clearing the scheduled notifications has nothing to remove. See README.md.
public class LocalNotificationManager
{
	public static readonly LocalNotificationManager instance = new LocalNotificationManager();

	public void ClearLocalNotification() { }
}
