using System;
using System.Collections.Generic;

/// <summary>
/// The championships: their matches and opponents (Resources/Kejuaraan, MATCH_COUNT matches per
/// tournament in KejuaraanType order), the player's progress in each (playerData.matchesKejuaraan,
/// the same layout: tournament idx owns slots idx * MATCH_COUNT on; a null slot = not joined), their
/// status, prizes and trophies. A tournament opens once the one before it is won; a run of it is
/// played at level 1 + the times it was won, and pays that level times its matches' MatchReward.
/// </summary>
public static class MatchManager {
	public static int MATCH_COUNT;
	public static int KEJUARAAN_COUNT;
	public static int KEJUARAANDUNIA_COUNT;
	public static int TotalMatches;
	public static List<string> Match_Ids;
	public static List<string> LatestKejuaraanId = new List<string>(new string[System.Enum.GetValues(typeof(KejuaraanType)).Length]);
	public static Dictionary<string, string> TROPHY_IMG;

	static List<Match> kejuaraanMatches;
	static List<Match> playerMatches;
	static Dictionary<string, KejuaraanStatus> statusKejuaraan = new Dictionary<string, KejuaraanStatus>();

	static MatchManager() {
		kejuaraanMatches = new Loader<Match>().LoadList("Kejuaraan", true);
		Match_Ids = new List<string>();
		foreach (Match m in kejuaraanMatches) {
			if (!Match_Ids.Contains(m.MatchId)) Match_Ids.Add(m.MatchId);
		}
		MATCH_COUNT = Match_Ids.Count;
		TotalMatches = kejuaraanMatches.Count;
		KEJUARAAN_COUNT = (int)KejuaraanType.NASIONAL + 1;
		KEJUARAANDUNIA_COUNT = TotalMatches / MATCH_COUNT - KEJUARAAN_COUNT;
		TROPHY_IMG = new Dictionary<string, string>();
		for (int i = 0; i < KEJUARAAN_COUNT + KEJUARAANDUNIA_COUNT; i++) {
			TROPHY_IMG[((KejuaraanType)i).ToString()] = "TROPHY_" + (KejuaraanType)i;
		}
	}

	public static void LoadMatches(List<Match> matches) {
		playerMatches = matches;
		RefreshedStatusAllKejuaraan();
	}

	public static KejuaraanStatus CheckStatusKejuaraan(string kejuaraanId) {
		return statusKejuaraan[kejuaraanId];
	}

	public static void RefreshedStatusAllKejuaraan() {
		List<int> won = ApplicationManager.playerData.kejuaraanWon;
		for (int i = 0; i < KEJUARAAN_COUNT + KEJUARAANDUNIA_COUNT; i++) {
			KejuaraanStatus status;
			if (playerMatches[i * MATCH_COUNT] == null) {
				status = (i == 0 || won[i - 1] > 0) ? KejuaraanStatus.AVAILABLE : KejuaraanStatus.LOCKED;
			} else {
				status = KejuaraanStatus.COMPLETE_WON;
				for (int n = i * MATCH_COUNT; n < (i + 1) * MATCH_COUNT; n++) {
					Match m = playerMatches[n];
					if (m.MatchStatus == MatchStatus.FINISHED && m.Player1Score <= m.Player2Score) {
						status = KejuaraanStatus.LOST;
						break;
					}
					if (m.MatchStatus != MatchStatus.FINISHED) status = KejuaraanStatus.PLAYING;
				}
			}
			statusKejuaraan[((KejuaraanType)i).ToString()] = status;
		}
	}

	/// <summary>
	/// The player's match of a joined tournament, else the tournament's match from the data.
	/// matchId "LAST" gives the tournament's last match reached (the last one not LOCKED).
	/// </summary>
	public static Match GetMatch(string kejuaraanId, string matchId) {
		int first = GetKejuaraanIndex(kejuaraanId) * MATCH_COUNT;
		List<Match> matches = playerMatches[first] != null ? playerMatches : kejuaraanMatches;
		if (matchId == "LAST") {
			int last = first;
			for (int n = first + 1; n < first + MATCH_COUNT; n++) {
				if (matches[n].MatchStatus != MatchStatus.LOCKED) last = n;
			}
			return matches[last];
		}
		return matches[first + Match_Ids.IndexOf(matchId)];
	}

	/// <summary>
	/// A new run of the tournament, for ApplicationManager.SetNewKejuaraanForPlayer: its matches
	/// read anew from the data, by MatchId in playing order, the first one playable and the others
	/// locked.
	/// </summary>
	public static Dictionary<string, Match> GetNewKejuaraanMatches(string kejuaraanId) {
		List<Match> fresh = new Loader<Match>().LoadList("Kejuaraan", true);
		Dictionary<string, Match> matches = new Dictionary<string, Match>();
		int first = GetKejuaraanIndex(kejuaraanId) * MATCH_COUNT;
		for (int n = 0; n < MATCH_COUNT; n++) {
			Match m = fresh[first + n];
			m.MatchStatus = n == 0 ? MatchStatus.PLAYABLE : MatchStatus.LOCKED;
			matches[m.MatchId] = m;
		}
		return matches;
	}

	/// <summary>
	/// Records the result of a match just played (its scores set): called at the end of every
	/// match with ApplicationManager.kejuaraanMatch and currMatch; ids that are not a tournament
	/// ("TUTORIAL", "MULTIPLAYER") are left alone. A win opens the next match; a won final counts
	/// the tournament as won, gives its trophy (furniture TROPHY_id, the first time) and leaves the
	/// prize waiting in playerData.lastKejuaraanId/lastKejuaraanPrize, for KejuaraanDialog to pay.
	/// </summary>
	public static void SetMatchResult(string kejuaraanId, Match match) {
		KejuaraanType type;
		if (!Enum.TryParse(kejuaraanId, out type) || type == KejuaraanType.MULTIPLAYER) return;
		int idx = (int)type;
		int slot = idx * MATCH_COUNT + Match_Ids.IndexOf(match.MatchId);
		PlayerDataModel player = ApplicationManager.playerData;
		match.MatchStatus = MatchStatus.FINISHED;
		if (match.Player1Score > match.Player2Score) {
			if (slot + 1 < (idx + 1) * MATCH_COUNT) {
				playerMatches[slot + 1].MatchStatus = MatchStatus.PLAYABLE;
			} else {
				player.lastKejuaraanId = kejuaraanId;
				player.lastKejuaraanPrize = GetPrizeOnLevel(kejuaraanId, GetKejuaraanLevel(kejuaraanId));
				player.kejuaraanWon[idx]++;
				if (!player.ownedFurnitures.Contains("TROPHY_" + kejuaraanId)) {
					player.ownedFurnitures.Add("TROPHY_" + kejuaraanId);
					ApplicationManager.bBarusanDapetTrophy = true;
					ApplicationManager.SortFurnitures();
				}
			}
		}
		RefreshedStatusAllKejuaraan();
		PersistenceManager.GetInstance().Save();
	}

	/// <summary>
	/// The tournament's place in KejuaraanType: its trophy in KejuaraanDialog.trophyCollection, its
	/// background in KejuaraanMap.BGCollection, its slots in the player's lists.
	/// </summary>
	public static int GetKejuaraanIndex(string kejuaraanId) {
		return (int)Enum.Parse(typeof(KejuaraanType), kejuaraanId);
	}

	/// <summary>
	/// The tournament that must be won before this one ("" for the first).
	/// </summary>
	public static string GetKejuaraanIdPrev(string kejuaraanId) {
		int idx = GetKejuaraanIndex(kejuaraanId);
		return idx > 0 ? ((KejuaraanType)(idx - 1)).ToString() : "";
	}

	public static int GetKejuaraanLevel(string kejuaraanId) {
		return ApplicationManager.playerData.kejuaraanWon[GetKejuaraanIndex(kejuaraanId)] + 1;
	}

	public static int GetPrizeOnLevel(string kejuaraanId, int level) {
		int first = GetKejuaraanIndex(kejuaraanId) * MATCH_COUNT;
		int prize = 0;
		for (int n = first; n < first + MATCH_COUNT; n++) {
			prize += kejuaraanMatches[n].MatchReward;
		}
		return prize * level;
	}
}
