using System;

/// <summary>
/// Everything the game saves for one player: the player's data, the social ids, the one-time flags,
/// the volumes and the scores. A new one holds a blank PlayerDataModel.
/// </summary>
[Serializable]
public class SaveGameData {
	public int id;
	public string playerId;
	public string socialId;
	public PlayerDataModel playerData;

	public bool bSwearAllowed;
	public bool bSudahLike;
	public bool bSudahRating;
	public bool bSudahPernahBeli;
	public bool bSudahGPS;
	public bool bSudahPernahMasukCrib;
	public bool bBarusanDapetSpecialAttack;
	public bool bBarusanDapetMultiplayer;
	public bool bBarusanDapetKejuaraanDunia;

	public float volumeBGM = 1f;
	public float volumeSFX = 1f;

	public int personalBest;
	public int personalRank;
	public int totalRank;
	public int worldBest;
	public DateTime VIPLastDate;

	public SaveGameData() {
		playerData = new PlayerDataModel();
	}
}
