// Stand-in for UnityEngine.PlayerPrefs: saved in one JSON file (playerprefs.json) in
// Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;

		static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

		static Dictionary<string, string> Prefs =>
			prefs ??= File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			// Unity keeps changes in memory until PlayerPrefs.Save or quit. Here each SetString
			// already rewrites the whole file.
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs, Formatting.Indented));
		}
		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out string v) && v != null ? v : defaultValue;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
	}
}
