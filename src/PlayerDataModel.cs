using System;
using System.Collections.Generic;

/// <summary>
/// One player's data: stats, look, owned items, taunt words, energy, coins and the championship
/// progress. The parameterless constructor gives blank data with empty lists; jumlahPowerUp holds
/// one count per PowerUpType.
/// </summary>
[Serializable]
public class PlayerDataModel {
	public string screenName;
	public int Gender;
	public int level;
	public int exp;
	public int coins;
	public int energy;
	public int maxEnergy;
	public DateTime lastEnergyAdded;
	public bool bProMember;

	public int skillPoints;
	public int power;
	public int speed;
	public int aggresive;
	public int accuracy;
	public int specialAttackMax;

	public string hairID;
	public string hairColor;
	public string bodyID;
	public int bodyType;
	public string faceAccID;
	public string racketID;
	public string skinColor;
	public string pantsColor;

	public List<string> ownedHairIds;
	public List<string> ownedBodyIds;
	public List<string> ownedFaceAccIds;
	public List<string> ownedHatIds;
	public List<string> ownedRacketIds;
	public List<string> ownedFurnitures;
	public int[] jumlahPowerUp = new int[4];

	public List<string> sadWords;
	public List<string> happyWords;
	public List<string> hitWords;

	public List<Match> matchesKejuaraan;
	public List<int> kejuaraanWon;
	public string lastKejuaraanId;
	public int lastKejuaraanPrize;

	public int MPRank;
	public int MPRankPoints;
	public int winCount;
	public int loseCount;

	public PlayerDataModel() {
		ownedHairIds = new List<string>();
		ownedBodyIds = new List<string>();
		ownedFaceAccIds = new List<string>();
		ownedHatIds = new List<string>();
		ownedRacketIds = new List<string>();
		ownedFurnitures = new List<string>();
		sadWords = new List<string>();
		happyWords = new List<string>();
		hitWords = new List<string>();
		matchesKejuaraan = new List<Match>();
		kejuaraanWon = new List<int>();
	}

	/// <summary>
	/// A new player of the given gender (0 boy, 1 girl) with the starting values: level 1, full
	/// energy, the default hair and shirt for the gender, a racket, no face accessory, owning the
	/// hair and shirt it wears, and the default taunt words.
	/// </summary>
	public PlayerDataModel(int gender) : this() {
		screenName = "";
		Gender = gender;
		level = 1;
		coins = 100;
		maxEnergy = 5;
		energy = maxEnergy;
		lastEnergyAdded = DateTime.UtcNow;
		power = speed = aggresive = accuracy = 1;
		skillPoints = power + speed + aggresive + accuracy;

		hairID = ContentSettings.GetDefaultHair((GenderType)gender);
		bodyID = ContentSettings.GetDefaultBody();
		faceAccID = ContentSettings.NoFaceAccItem.Id;
		racketID = ContentSettings.GetRandomRaket();
		hairColor = "BLACK";
		skinColor = "NORMAL";
		pantsColor = "WHITE";
		ownedHairIds.Add(hairID);
		ownedBodyIds.Add(bodyID);

		SetDefaultWords();
	}

	/// <summary>
	/// Puts the default taunt words back into the three word lists.
	/// </summary>
	public void SetDefaultWords() {
		ContentSettings.SetDefaultWords("SAD", ref sadWords);
		ContentSettings.SetDefaultWords("HAPPY", ref happyWords);
		ContentSettings.SetDefaultWords("HIT", ref hitWords);
	}
}
