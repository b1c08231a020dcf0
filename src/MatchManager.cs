using System.Collections.Generic;

/// <summary>
/// The championships: their matches and opponents, the player's progress in each (from the saved
/// matches), their status, prizes and trophies.
/// </summary>
public static class MatchManager {
	public static int MATCH_COUNT;
	public static int KEJUARAAN_COUNT;
	public static int KEJUARAANDUNIA_COUNT;
	public static int TotalMatches;
	public static List<string> Match_Ids;
	public static List<string> LatestKejuaraanId = new List<string>(new string[System.Enum.GetValues(typeof(KejuaraanType)).Length]);
	public static Dictionary<string, string> TROPHY_IMG;

	public static void LoadMatches(List<Match> matches) {
		throw new System.NotImplementedException("skeleton");
	}

	public static KejuaraanStatus CheckStatusKejuaraan(string kejuaraanId) {
		throw new System.NotImplementedException("skeleton");
	}

	public static void RefreshedStatusAllKejuaraan() {
		throw new System.NotImplementedException("skeleton");
	}

	/// <summary>
	/// matchId "LAST" gives the tournament's last match.
	/// </summary>
	public static Match GetMatch(string kejuaraanId, string matchId) {
		throw new System.NotImplementedException("skeleton");
	}

	public static int GetKejuaraanIndex(string kejuaraanId) {
		throw new System.NotImplementedException("skeleton");
	}

	public static string GetKejuaraanIdPrev(string kejuaraanId) {
		throw new System.NotImplementedException("skeleton");
	}

	public static int GetKejuaraanLevel(string kejuaraanId) {
		throw new System.NotImplementedException("skeleton");
	}

	public static int GetPrizeOnLevel(string kejuaraanId, int level) {
		throw new System.NotImplementedException("skeleton");
	}
}
