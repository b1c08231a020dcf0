using System.Collections.Generic;

/// <summary>
/// The game's local notifications, through the UTNotifications plugin. A notification scheduled
/// with the id of an earlier one replaces it.
/// </summary>
public class UTNotificationManager : Manager<UTNotificationManager> {
	public void Init() {
		if (!UTNotifications.Manager.Instance.Initialized) UTNotifications.Manager.Instance.Initialize(false);
	}

	public void CreateScheduledNotifications(int triggerInSeconds, string title, string text, IDictionary<string, string> userData, string notificationProfile, int id) {
		UTNotifications.Manager.Instance.ScheduleNotification(triggerInSeconds, title, text, id, userData, notificationProfile);
	}
}
