// Stand-in for UnityEngine.PlayerPrefs: saved in one JSON file (playerprefs.json) in
// Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

		static Dictionary<string, object> Prefs =>
			prefs ??= File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath)) : new Dictionary<string, object>();

		internal static void Forget() => prefs = null;

		static void Set(string key, object value) { Prefs[key] = value; Save(); }
		static T Get<T>(string key, T fallback, System.Func<object, T> read)
		{
			return Prefs.TryGetValue(key, out object v) && v != null && (v is string) == (typeof(T) == typeof(string)) ? read(v) : fallback;
		}

		public static void SetInt(string key, int value) => Set(key, (long)value);
		public static void SetFloat(string key, float value) => Set(key, (double)value);
		public static void SetString(string key, string value) => Set(key, value);
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue, v => System.Convert.ToInt32(v));
		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue, v => System.Convert.ToSingle(v));
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue, v => (string)v);
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) { Prefs.Remove(key); Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		public static void Save() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs, Formatting.Indented));
	}
}
