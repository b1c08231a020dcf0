/*
 * Save and Load use one PlayerPrefs string key and share PersistenceManager's JSON settings, so
 * both sides read and write the same format; SaveExists lets a caller check for that key first.
 */
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Keeps the house (ApplicationManager.houseSaveData) in the saved prefs, as JSON.
/// </summary>
public class HousePrefsPersistenceManager : Manager<HousePrefsPersistenceManager> {
	const string KEY = "HOUSE_SAVE";

	protected override void Awake() {
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}

	public bool SaveExists() {
		return PlayerPrefs.HasKey(KEY);
	}

	public HouseSaveData Load() {
		// The result is returned, not written back into ApplicationManager.houseSaveData.
		return JsonConvert.DeserializeObject<HouseSaveData>(PlayerPrefs.GetString(KEY), PersistenceManager.JsonSettings);
	}

	public void Save() {
		PlayerPrefs.SetString(KEY, JsonConvert.SerializeObject(ApplicationManager.houseSaveData, PersistenceManager.JsonSettings));
	}
}
