namespace BuluTangkisAPI.Models
{
	/// <summary>
	/// One leaderboard entry. For a personal score PlayerHairId carries the number of ranked
	/// players, as text.
	/// </summary>
	public class ScoreRecordDTO
	{
		public string PlayerName;
		public string PlayerHairId;
		public int Score;
		public int Rank;
	}
}
