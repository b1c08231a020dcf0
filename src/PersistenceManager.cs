using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Keeps the player's save (ApplicationManager.saveGameData) across runs, as JSON in a file in the
/// data folder. Save first writes ApplicationManager's one-time flags and the volumes into the save,
/// since InitApplication reads them back from there. Lists are replaced on load, never added to.
/// </summary>
public class PersistenceManager : Manager<PersistenceManager> {
	public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };

	static string FilePath {
		get { return Path.Combine(Application.persistentDataPath, "savegame.json"); }
	}

	protected override void Awake() {
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}

	public bool SaveGameExists() {
		return File.Exists(FilePath);
	}

	public SaveGameData Load() {
		return JsonConvert.DeserializeObject<SaveGameData>(File.ReadAllText(FilePath), JsonSettings);
	}

	public void Save() {
		SaveGameData data = ApplicationManager.saveGameData;
		data.bBarusanDapetSpecialAttack = ApplicationManager.bBarusanDapetSpecialAttack;
		data.bBarusanDapetMultiplayer = ApplicationManager.bBarusanDapetMultiplayer;
		data.bBarusanDapetKejuaraanDunia = ApplicationManager.bBarusanDapetKejuaraanDunia;
		data.bSudahPernahMasukCrib = ApplicationManager.bSudahPernahMasukCrib;
		data.volumeBGM = ApplicationSettings.volumeMusic;
		data.volumeSFX = ApplicationSettings.volumeSFX;
		File.WriteAllText(FilePath, JsonConvert.SerializeObject(data, JsonSettings));
	}
}
