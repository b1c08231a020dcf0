using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one download per url. GetResult returns the download already made for the url; with
/// bCachedOnly false it starts the download when there is none yet, otherwise it returns null.
/// </summary>
public static class WWWCacher {
	static Dictionary<string, WWW> results = new Dictionary<string, WWW>();

	public static WWW GetResult(string url, bool bCachedOnly) {
		WWW www;
		if (!results.TryGetValue(url, out www) && !bCachedOnly) {
			www = new WWW(url);
			results[url] = www;
		}
		return www;
	}
}
