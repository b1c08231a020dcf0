/*
 * Holds one player's record as plain public fields with no behaviour: identity and progress, the
 * skill stats, the look, the power-up counts, the last championship and the multiplayer rank and
 * tally. System is imported for the DateTime of the last energy gain.
 */
using System;

namespace BuluTangkisAPI.Models
{
	/// <summary>
	/// A player's data as the server sends it (a friend's look, stats and progress).
	/// </summary>
	public class PlayerData
	{
		public int Id;
		public string socialId;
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

		public string hairID;
		public string hairColor;
		public string bodyID;
		public int bodyType;
		public string faceAccID;
		public string racketID;
		public string skinColor;
		public string pantsColor;

		/// <summary>
		/// Three separate counts, one per power-up slot.
		/// </summary>
		public int jumlahPowerUp1;
		public int jumlahPowerUp2;
		public int jumlahPowerUp3;

		public string lastKejuaraanId;
		public int lastKejuaraanPrize;

		public int MPRank;
		public int MPRankPoints;
		public int winCount;
		public int loseCount;
	}
}
