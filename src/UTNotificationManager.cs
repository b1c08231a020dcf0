using System.Collections.Generic;

/// <summary>
/// The game's local notifications.
/// </summary>
public class UTNotificationManager : Manager<UTNotificationManager> {
	public void Init() {
		throw new System.NotImplementedException("skeleton");
	}

	public void CreateScheduledNotifications(int triggerInSeconds, string title, string text, IDictionary<string, string> userData, string notificationProfile, int id) {
		throw new System.NotImplementedException("skeleton");
	}
}
