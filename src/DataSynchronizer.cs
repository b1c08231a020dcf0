using System;
using System.Collections.Generic;
using System.Linq;
using BuluTangkisAPI.Helpers;
using BuluTangkisAPI.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// The game's client of its server: sign-in, the player's and the house's data, scores, friends,
/// gifts, VIP and multiplayer matches. Every call answers through its callback; a request the server
/// cannot answer (unreachable, unknown player, reward already taken) answers as failed. The player is
/// the one AuthenticateUser signed in, kept as saveGameData.id.
/// </summary>
public class DataSynchronizer : Manager<DataSynchronizer> {
	readonly GameServer server = new GameServer();
	// Set when the signed-in account is not the one the save last synched with: a sync that does
	// not save to online then takes the account's data from the server, if it holds some.
	bool bNewAccount;

	static int PlayerId {
		get { return ApplicationManager.PlayerId; }
	}

	/// <summary>
	/// Answers the player's id on the server, or "Error" when the server refuses the token.
	/// </summary>
	public void AuthenticateUser(string accessToken, Action<string> callback) {
		int id = -1;
		Ask(() => id = server.Authenticate(accessToken));
		if (id < 0) {
			callback(ResponseCode.ERROR);
			return;
		}
		bNewAccount = ApplicationManager.saveGameData.id != id;
		ApplicationManager.saveGameData.id = id;
		PersistenceManager.GetInstance().Save();
		callback(id.ToString());
	}

	/// <summary>
	/// Answers "onLoginFinished" when the save (and with bSynchAll the house) is synched, else
	/// "onSynchFailed": the local copy is uploaded, unless bSaveToOnline is off and the account is
	/// new to this save while the server holds its data, which then replaces the local copy.
	/// </summary>
	public void SynchData(SaveGameData data, Action<string> callback, bool bSynchAll, bool bSaveToOnline) {
		bool bRestore = bNewAccount && !bSaveToOnline;
		bNewAccount = false;
		bool ok = Ask(() => {
			Synch(data, bRestore, server.LoadPlayerData, server.SavePlayerData);
			if (bSynchAll) Synch(ApplicationManager.houseSaveData, bRestore, server.LoadHouse, server.SaveHouse);
		});
		if (bRestore) {
			MatchManager.LoadMatches(data.playerData.matchesKejuaraan);
			HousePrefsPersistenceManager.GetInstance(true).Save();
		}
		PersistenceManager.GetInstance().Save();
		callback(ok ? ResponseCode.LOGIN_FINISHED : ResponseCode.SYNCH_FAILED);
	}

	/// <summary>
	/// Answers "onHouseSynched" when the house is uploaded (or, without bSaveToOnline, taken from
	/// the server when it holds one), else "onSynchFailed".
	/// </summary>
	public void SynchHouseData(HouseSaveData data, Action<string> callback, bool bSynchAll, bool bSaveToOnline) {
		bool ok = Ask(() => Synch(data, !bSaveToOnline, server.LoadHouse, server.SaveHouse));
		if (!bSaveToOnline) HousePrefsPersistenceManager.GetInstance(true).Save();
		callback(ok ? ResponseCode.HOUSE_SYNCHED : ResponseCode.SYNCH_FAILED);
	}

	// Uploads the local copy; on a restore the server's copy, when there is one, fills it instead.
	void Synch(object data, bool bRestore, Func<int, string> load, Func<int, string, bool> save) {
		string online = bRestore ? load(PlayerId) : null;
		if (online != null) JsonConvert.PopulateObject(online, data, PersistenceManager.JsonSettings);
		else if (!save(PlayerId, JsonConvert.SerializeObject(data, PersistenceManager.JsonSettings))) throw new InvalidOperationException("unknown player " + PlayerId);
	}

	/// <summary>
	/// KeyValues["JUMLAH"] holds the number of the player's active multiplayer matches.
	/// </summary>
	public void LoadMatchesTotal(int playerId, Action<GeneralResponseDTO, bool> callback) {
		GeneralResponseDTO res = new GeneralResponseDTO();
		bool ok = Ask(() => res.KeyValues["JUMLAH"] = server.GetActiveMatches(playerId).Count.ToString());
		callback(res, ok);
	}

	/// <summary>
	/// The player's active multiplayer matches (their side not played yet), each with the server's id
	/// as its MatchId.
	/// </summary>
	public void GetActiveMatches(Action<List<Match>, bool> callback) {
		List<Match> matches = null;
		bool ok = Ask(() => matches = server.GetActiveMatches(PlayerId).Select(m => {
			Match match = JsonConvert.DeserializeObject<Match>(m.MatchData);
			match.MatchId = m.Id.ToString();
			return match;
		}).ToList());
		callback(matches, ok);
	}

	/// <summary>
	/// Puts a multiplayer match on the server once a side has played it; a new one gets the server's
	/// id as its MatchId.
	/// </summary>
	public void SaveMatch(Match match) {
		int id;
		int.TryParse(match.MatchId, out id);
		Ask(() => match.MatchId = server.SaveMatch(id, int.Parse(match.Player1Id), int.Parse(match.Player2Id), match.bP1Played, match.bP2Played, JsonConvert.SerializeObject(match)).ToString());
	}

	/// <summary>
	/// PlayerHairId carries the number of ranked players.
	/// </summary>
	public void GetPersonalScore(int playerId, Action<ScoreRecordDTO, bool> callback) {
		ScoreRecordDTO rec = null;
		bool ok = Ask(() => {
			GameServer.Score s = server.GetPersonalScore(playerId);
			rec = ToRecord(s);
			rec.PlayerHairId = s.TotalPlayers.ToString();
		});
		callback(rec, ok);
	}

	public void GetTopScore(int count, Action<List<ScoreRecordDTO>, bool> callback) {
		List<ScoreRecordDTO> recs = null;
		bool ok = Ask(() => recs = server.GetTopScores(count).Select(ToRecord).ToList());
		callback(recs, ok);
	}

	static ScoreRecordDTO ToRecord(GameServer.Score s) {
		return new ScoreRecordDTO { PlayerName = s.PlayerName, Score = s.Value, Rank = s.Rank };
	}

	/// <summary>
	/// The data of the players with these social ids whose data is on the server.
	/// </summary>
	public void GetFriendsData(List<string> socialIds, Action<List<PlayerData>, bool> callback) {
		List<PlayerData> friends = new List<PlayerData>();
		bool ok = Ask(() => {
			foreach (GameServer.Player p in server.GetPlayers(socialIds).Where(p => p.SaveData != null)) {
				JToken save = JObject.Parse(p.SaveData)["playerData"];
				PlayerData friend = save.ToObject<PlayerData>();
				friend.Id = p.Id;
				friend.socialId = p.SocialId;
				int[] powerUps = save["jumlahPowerUp"].ToObject<int[]>();
				friend.jumlahPowerUp1 = powerUps[0];
				friend.jumlahPowerUp2 = powerUps[1];
				friend.jumlahPowerUp3 = powerUps[2];
				friends.Add(friend);
			}
		});
		callback(friends, ok);
	}

	/// <summary>
	/// code holds the number of gifts from friends not yet collected.
	/// </summary>
	public void GetGiftCountFromFriends(Action<GeneralResponseDTO, bool> callback) {
		GeneralResponseDTO res = new GeneralResponseDTO();
		bool ok = Ask(() => res.code = server.CountGiftsFromFriends(PlayerId).ToString());
		callback(res, ok);
	}

	/// <summary>
	/// The gifts from friends not yet collected, each with the rewards not yet taken.
	/// </summary>
	public void GetGiftsFromFriends(Action<List<RewardDTO>, bool> callback) {
		List<RewardDTO> gifts = null;
		bool ok = Ask(() => gifts = server.GetGiftsFromFriends(PlayerId).Select(ToRewardDTO).ToList());
		callback(gifts, ok);
	}

	public void GetGiftsFromGamemaster(Action<List<RewardDTO>, bool> callback) {
		List<RewardDTO> gifts = null;
		bool ok = Ask(() => gifts = server.GetGiftsFromGamemaster(PlayerId).Select(ToRewardDTO).ToList());
		callback(gifts, ok);
	}

	static RewardDTO ToRewardDTO(GameServer.Gift g) {
		return new RewardDTO { IdSender = g.FromPlayerId, rewardDatas = g.Rewards.Select(ToReward).ToList() };
	}

	static BuluTangkisAPI.Models.Reward ToReward(GameServer.GiftReward r) {
		return new BuluTangkisAPI.Models.Reward { Id = r.Id, IdReward = r.ItemId, jum = r.Amount, message = r.Message };
	}

	/// <summary>
	/// Takes one of the player's rewards on the server; fails when it is not theirs or already taken.
	/// </summary>
	public void GetAndTakeReward(int rewardId, Action<BuluTangkisAPI.Models.Reward, bool> callback) {
		GameServer.GiftReward r = null;
		Ask(() => r = server.TakeReward(PlayerId, rewardId));
		callback(r == null ? null : ToReward(r), r != null);
	}

	/// <summary>
	/// Sends a friend a gift picked in GiftDialog (COIN, ENERGY or POWERUP) with the player's message:
	/// 25 coins, one energy or one always-perfect power-up, as the game's other small bonuses give.
	/// </summary>
	public void SendGift(int friendId, string gift, string message) {
		Ask(() => server.SendGift(PlayerId, friendId, gift == "POWERUP" ? "ALWAYS_PERFECT" : gift, gift == "COIN" ? 25 : 1, message));
	}

	/// <summary>
	/// Extends the player's VIP by the days; code holds the date the membership ends.
	/// </summary>
	public void SetAsVIP(int days, Action<GeneralResponseDTO, bool> callback) {
		GeneralResponseDTO res = new GeneralResponseDTO();
		bool ok = Ask(() => res.code = server.SetVip(PlayerId, days).Value.ToString("o"));
		callback(res, ok);
	}

	// Runs one request; a request that fails (the server unreachable, no such player) is logged.
	static bool Ask(Action request) {
		try {
			request();
			return true;
		} catch (Exception e) {
			Debug.Log("DataSynchronizer: request failed: " + e.Message);
			return false;
		}
	}
}
