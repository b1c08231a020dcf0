// Stands in for the Google Analytics v4 plugin: events are printed.
using System;

public class GoogleAnalyticsV4
{
	static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

	public static GoogleAnalyticsV4 getInstance() {
		return instance;
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) {
		Console.WriteLine("[Analytics] " + eventCategory + "/" + eventAction + "/" + eventLabel + " " + value);
	}
}
