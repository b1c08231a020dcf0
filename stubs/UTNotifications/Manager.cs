// Stands in for the UTNotifications local notifications plugin: scheduled notifications are recorded
// (one per id, a new one replacing the old) and printed.
using System;
using System.Collections.Generic;

namespace UTNotifications
{
	public class ScheduledNotification
	{
		public int Id;
		public DateTime Time;
		public string Title;
		public string Text;
	}

	public class Manager
	{
		public static readonly Manager Instance = new Manager();
		public bool Initialized;
		public readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();

		public void Initialize(bool willHandleReceivedNotifications) {
			Initialized = true;
		}

		public void ScheduleNotification(int triggerInSeconds, string title, string text, int id, IDictionary<string, string> userData = null, string notificationProfile = null) {
			Scheduled.RemoveAll(n => n.Id == id);
			Scheduled.Add(new ScheduledNotification { Id = id, Time = DateTime.Now.AddSeconds(triggerInSeconds), Title = title, Text = text });
			Console.WriteLine("[Notifications] #" + id + " in " + triggerInSeconds + " s: " + title + " - " + text);
		}
	}
}
