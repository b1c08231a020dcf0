using System;
using System.Collections.Generic;
using BuluTangkisAPI.Models;

/// <summary>
/// The game's client of its server: sign-in, the player's and the house's data, scores, friends,
/// gifts and VIP. Every call answers through its callback.
/// </summary>
public class DataSynchronizer : Manager<DataSynchronizer> {
	/// <summary>
	/// Answers "Error" when the server refuses the token.
	/// </summary>
	public void AuthenticateUser(string accessToken, Action<string> callback) {
		throw new System.NotImplementedException("skeleton");
	}

	/// <summary>
	/// Answers "onLoginFinished" when the data is synched.
	/// </summary>
	public void SynchData(SaveGameData data, Action<string> callback, bool bSynchAll, bool bSaveToOnline) {
		throw new System.NotImplementedException("skeleton");
	}

	/// <summary>
	/// Answers "onHouseSynched" when the house is synched.
	/// </summary>
	public void SynchHouseData(HouseSaveData data, Action<string> callback, bool bSynchAll, bool bSaveToOnline) {
		throw new System.NotImplementedException("skeleton");
	}

	/// <summary>
	/// KeyValues["JUMLAH"] holds the number of the player's active multiplayer matches.
	/// </summary>
	public void LoadMatchesTotal(int playerId, Action<GeneralResponseDTO, bool> callback) {
		throw new System.NotImplementedException("skeleton");
	}

	public void GetPersonalScore(int playerId, Action<ScoreRecordDTO, bool> callback) {
		throw new System.NotImplementedException("skeleton");
	}

	public void GetTopScore(int count, Action<List<ScoreRecordDTO>, bool> callback) {
		throw new System.NotImplementedException("skeleton");
	}

	public void GetFriendsData(List<string> socialIds, Action<List<PlayerData>, bool> callback) {
		throw new System.NotImplementedException("skeleton");
	}

	/// <summary>
	/// code holds the number of gifts from friends not yet collected.
	/// </summary>
	public void GetGiftCountFromFriends(Action<GeneralResponseDTO, bool> callback) {
		throw new System.NotImplementedException("skeleton");
	}

	public void GetGiftsFromGamemaster(Action<List<RewardDTO>, bool> callback) {
		throw new System.NotImplementedException("skeleton");
	}

	public void GetAndTakeReward(int rewardId, Action<BuluTangkisAPI.Models.Reward, bool> callback) {
		throw new System.NotImplementedException("skeleton");
	}

	/// <summary>
	/// code holds the date the VIP membership ends.
	/// </summary>
	public void SetAsVIP(int days, Action<GeneralResponseDTO, bool> callback) {
		throw new System.NotImplementedException("skeleton");
	}
}
