// Stands in for the game's online server (reached by the game's own DataSynchronizer). It runs in
// process and keeps everything in one JSON file: the setting BADMINTON_SERVER_FILE, by default
// "server.json" in the data folder (the setting BADMINTON_DATA, by default "data" under the working
// directory). Every call reads the file and writes it back under a lock, so players started with
// other data folders but the same server file see each other. Answers are computed from what it holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GameServer
{
	public class Player
	{
		public int Id;
		public string SocialId;
		public string Name;
		public string SaveData;
		public string HouseData;
		public DateTime VipUntil;
	}

	public class GiftReward
	{
		public int Id;
		public string ItemId;
		public int Amount;
		public string Message;
		public bool Taken;
	}

	/// <summary>A gift holds one or more rewards; FromPlayerId 0 is the gamemaster.</summary>
	public class Gift
	{
		public int Id;
		public int FromPlayerId;
		public int ToPlayerId;
		public List<GiftReward> Rewards = new List<GiftReward>();
	}

	public class Score
	{
		public string PlayerName;
		public int Value;
		public int Rank;
		public int TotalPlayers;
	}

	/// <summary>A friend's match: each side plays it once, the challenger first.</summary>
	public class MultiplayerMatch
	{
		public int Id;
		public int Player1Id;
		public int Player2Id;
		public bool Player1Played;
		public bool Player2Played;
		public string MatchData;
	}

	class Data
	{
		public int LastId;
		public List<Player> Players = new List<Player>();
		public List<Gift> Gifts = new List<Gift>();
		public List<MultiplayerMatch> Matches = new List<MultiplayerMatch>();
	}

	const int Gamemaster = 0;
	readonly string FilePath;

	public GameServer() {
		string filePath = Environment.GetEnvironmentVariable("BADMINTON_SERVER_FILE");
		if (string.IsNullOrEmpty(filePath)) {
			string data = Environment.GetEnvironmentVariable("BADMINTON_DATA");
			filePath = Path.Combine(string.IsNullOrEmpty(data) ? "data" : data, "server.json");
		}
		FilePath = Path.GetFullPath(filePath);
	}

	// Players

	/// <summary>The id of the player the access token was issued to (created on first sight), or -1.</summary>
	public int Authenticate(string accessToken) {
		var profile = Soomla.Profile.SoomlaProfile.ReadToken(accessToken);
		if (profile == null) return -1;
		return Use(true, d => {
			Player p = d.Players.Find(x => x.SocialId == profile.ProfileId);
			if (p == null) {
				p = new Player { Id = ++d.LastId, SocialId = profile.ProfileId };
				d.Players.Add(p);
			}
			p.Name = profile.Username;
			return p.Id;
		});
	}

	public List<Player> ListPlayers() {
		return Use(false, d => d.Players);
	}

	public List<Player> GetPlayers(IEnumerable<string> socialIds) {
		var ids = new HashSet<string>(socialIds);
		return Use(false, d => d.Players.FindAll(p => ids.Contains(p.SocialId)));
	}

	public bool SavePlayerData(int playerId, string saveData) {
		return Use(true, d => { Player p = Find(d, playerId); if (p != null) p.SaveData = saveData; return p != null; });
	}

	public string LoadPlayerData(int playerId) {
		return Use(false, d => Find(d, playerId)?.SaveData);
	}

	public bool SaveHouse(int playerId, string houseData) {
		return Use(true, d => { Player p = Find(d, playerId); if (p != null) p.HouseData = houseData; return p != null; });
	}

	public string LoadHouse(int playerId) {
		return Use(false, d => Find(d, playerId)?.HouseData);
	}

	/// <summary>Extends VIP by the days from its current end, or from now; returns the end (UTC), or null for an unknown player.</summary>
	public DateTime? SetVip(int playerId, int days) {
		return Use(true, d => {
			Player p = Find(d, playerId);
			if (p == null) return (DateTime?) null;
			DateTime from = p.VipUntil > DateTime.UtcNow ? p.VipUntil : DateTime.UtcNow;
			p.VipUntil = from.AddDays(days);
			return p.VipUntil;
		});
	}

	// Scores: one leaderboard of each player's best score, the personalBest of the save they uploaded

	public Score GetPersonalScore(int playerId) {
		return Use(false, d => { Player p = Find(d, playerId); return p == null ? null : ScoreOf(d, p); });
	}

	public List<Score> GetTopScores(int count) {
		return Use(false, d => d.Players.OrderByDescending(Best).ThenBy(p => p.Id).Take(count).Select(p => ScoreOf(d, p)).ToList());
	}

	static Score ScoreOf(Data d, Player p) {
		int best = Best(p);
		return new Score { PlayerName = p.Name, Value = best, Rank = 1 + d.Players.Count(x => Best(x) > best), TotalPlayers = d.Players.Count };
	}

	static int Best(Player p) {
		return p.SaveData == null ? 0 : (int)JObject.Parse(p.SaveData)["personalBest"];
	}

	// Gifts

	/// <summary>A friend's gift of one reward; returns the gift id, or -1 when either player is unknown.</summary>
	public int SendGift(int fromPlayerId, int toPlayerId, string itemId, int amount, string message) {
		return Use(true, d => Find(d, fromPlayerId) == null ? -1 : AddGift(d, fromPlayerId, toPlayerId, itemId, amount, message));
	}

	/// <summary>Puts a gamemaster gift of one reward on the server for the player; returns the gift id, or -1.</summary>
	public int AddGamemasterGift(int playerId, string itemId, int amount, string message = "") {
		return Use(true, d => AddGift(d, Gamemaster, playerId, itemId, amount, message));
	}

	static int AddGift(Data d, int from, int to, string itemId, int amount, string message) {
		if (Find(d, to) == null) return -1;
		var g = new Gift { Id = ++d.LastId, FromPlayerId = from, ToPlayerId = to };
		g.Rewards.Add(new GiftReward { Id = ++d.LastId, ItemId = itemId, Amount = amount, Message = message });
		d.Gifts.Add(g);
		return g.Id;
	}

	/// <summary>The player's gifts from friends that still hold rewards not taken, with only those rewards.</summary>
	public List<Gift> GetGiftsFromFriends(int playerId) {
		return Use(false, d => OpenGifts(d, playerId, false));
	}

	public List<Gift> GetGiftsFromGamemaster(int playerId) {
		return Use(false, d => OpenGifts(d, playerId, true));
	}

	public int CountGiftsFromFriends(int playerId) {
		return GetGiftsFromFriends(playerId).Count;
	}

	static List<Gift> OpenGifts(Data d, int playerId, bool fromGamemaster) {
		var gifts = d.Gifts.FindAll(g => g.ToPlayerId == playerId && (g.FromPlayerId == Gamemaster) == fromGamemaster);
		foreach (Gift g in gifts) g.Rewards.RemoveAll(r => r.Taken);
		return gifts.FindAll(g => g.Rewards.Count > 0);
	}

	/// <summary>Takes one of the player's rewards, once: the reward, or null if it is not theirs or already taken.</summary>
	public GiftReward TakeReward(int playerId, int rewardId) {
		return Use(true, d => {
			foreach (Gift g in d.Gifts) {
				GiftReward r = g.Rewards.Find(x => x.Id == rewardId);
				if (r != null) {
					if (g.ToPlayerId != playerId || r.Taken) return null;
					r.Taken = true;
					return r;
				}
			}
			return null;
		});
	}

	// Multiplayer matches

	/// <summary>Puts a match on the server, a new one for id 0, else in place of the one with the id; returns its id.</summary>
	public int SaveMatch(int matchId, int player1Id, int player2Id, bool player1Played, bool player2Played, string matchData) {
		return Use(true, d => {
			var m = new MultiplayerMatch { Id = matchId > 0 ? matchId : ++d.LastId, Player1Id = player1Id, Player2Id = player2Id,
				Player1Played = player1Played, Player2Played = player2Played, MatchData = matchData };
			d.Matches.RemoveAll(x => x.Id == m.Id);
			d.Matches.Add(m);
			return m.Id;
		});
	}

	/// <summary>The player's matches whose player's side is not played yet.</summary>
	public List<MultiplayerMatch> GetActiveMatches(int playerId) {
		return Use(false, d => d.Matches.FindAll(m => m.Player1Id == playerId && !m.Player1Played || m.Player2Id == playerId && !m.Player2Played));
	}

	static Player Find(Data d, int playerId) {
		return d.Players.Find(p => p.Id == playerId);
	}

	// Runs f on the file's data while holding the file, and writes the data back when asked.
	T Use<T>(bool write, Func<Data, T> f) {
		Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
		for (int tries = 0; ; tries++) {
			FileStream fs;
			try {
				fs = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
			} catch (IOException) when (tries < 200) {
				Thread.Sleep(10);
				continue;
			}
			using (fs) {
				var text = new StreamReader(fs, Encoding.UTF8, false, 4096, true).ReadToEnd();
				Data d = (text.Trim().Length == 0 ? null : JsonConvert.DeserializeObject<Data>(text)) ?? new Data();
				T result = f(d);
				if (write) {
					byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(d, Formatting.Indented));
					fs.SetLength(0);
					fs.Write(bytes, 0, bytes.Length);
				}
				return result;
			}
		}
	}
}
