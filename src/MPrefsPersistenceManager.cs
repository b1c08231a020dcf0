/*
 * Stores the multiplayer save as JSON under one PlayerPrefs key: Save serializes
 * ApplicationManager.multiplayerSaveData, Load parses it back, and SaveExists tells whether a save
 * is there.
 */
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Keeps the multiplayer data (ApplicationManager.multiplayerSaveData) in the saved prefs, as JSON.
/// </summary>
public class MPrefsPersistenceManager : Manager<MPrefsPersistenceManager> {
	const string KEY = "MULTIPLAYER_SAVE";

	protected override void Awake() {
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}

	public bool SaveExists() {
		return PlayerPrefs.HasKey(KEY);
	}

	public MultiplayerMatchSaveData Load() {
		// With Replace handling, the loaded friends list replaces the one the constructor creates
		// instead of being appended to it.
		return JsonConvert.DeserializeObject<MultiplayerMatchSaveData>(PlayerPrefs.GetString(KEY), PersistenceManager.JsonSettings);
	}

	public void Save() {
		PlayerPrefs.SetString(KEY, JsonConvert.SerializeObject(ApplicationManager.multiplayerSaveData, PersistenceManager.JsonSettings));
	}
}
