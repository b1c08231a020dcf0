// Stands in for the Google Analytics v4 plugin: events are recorded and printed.
using System;
using System.Collections.Generic;

public class GoogleAnalyticsV4
{
	static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
	public readonly List<string> Events = new List<string>();

	public static GoogleAnalyticsV4 getInstance() {
		return instance;
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) {
		string e = eventCategory + "/" + eventAction + "/" + eventLabel + " " + value;
		Events.Add(e);
		Console.WriteLine("[Analytics] " + e);
	}
}
