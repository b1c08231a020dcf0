// Stands in for the UTNotifications local notifications plugin: scheduled notifications are printed.
using System;
using System.Collections.Generic;

namespace UTNotifications
{
	public class Manager
	{
		public static readonly Manager Instance = new Manager();
		public bool Initialized;

		public void Initialize(bool willHandleReceivedNotifications) {
			Initialized = true;
		}

		/// <summary>
		/// Only prints the notification; unlike the plugin, nothing is scheduled or shown later.
		/// </summary>
		public void ScheduleNotification(int triggerInSeconds, string title, string text, int id, IDictionary<string, string> userData = null, string notificationProfile = null) {
			Console.WriteLine("[Notifications] #" + id + " in " + triggerInSeconds + " s: " + title + " - " + text);
		}
	}
}
