/*
 * Keeps the game's global state in one static class: the player's save, the cached multiplayer
 * friends, the house, and flags that menus read after a match or level-up. InitApplication must
 * run first. It loads or creates the three stores, pads old save lists, sorts furniture and, for a
 * linked social id, hooks the profile events. A login then runs from onLoginFinished to server
 * authentication, which starts the data synch, contact fetch, score queries and friend merge, with
 * outcomes passed to the shared genericAction callback. Most other methods change coins, energy,
 * items, experience or the current match, and save through PersistenceManager right after.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UTNotifications;
using Soomla.Highway;
using Soomla.Profile;
using Soomla;
using Newtonsoft.Json;
using com.ootii.Messages;
using BuluTangkisAPI.Models;
using Pokkt;
using System.Linq;

public static class ApplicationManager {
	/// <summary>
	/// Three separate stores, each written by its own persistence manager. The player save, the
	/// friends cache and the house are never saved together unless a method calls both managers.
	/// </summary>
	public static MultiplayerMatchSaveData multiplayerSaveData = null;
	public static HouseSaveData houseSaveData = null;
	public static SaveGameData saveGameData = null;

	/// <summary>
	/// The getter returns null while no save is loaded, but the setter dereferences saveGameData
	/// and so needs a loaded save.
	/// </summary>
	public static PlayerDataModel playerData {
		get { return (saveGameData != null) ? saveGameData.playerData : null ; }
		set { saveGameData.playerData = value; }
	}

	/// <summary>
	/// The cost doubles with each room already built: 0 rooms gives (1 - 1) * 500 = 0, 1 room gives
	/// 500, and 3 rooms give (8 - 1) * 500 = 3500.
	/// </summary>
	public static int RoomCost {
		get { return (int)(Mathf.Pow(2, playerHouse.rooms.Count) - 1) * 500; }
	}

	public static List<SaveGameData> MyFriends {
		get { return (multiplayerSaveData != null) ? multiplayerSaveData.friends : null; }
	}

	public static House playerHouse {
		get { return (houseSaveData != null) ? houseSaveData.houseModel : null; }
		// Assignments are silently dropped while no house save is loaded.
		set { if (houseSaveData != null) houseSaveData.houseModel = value; }
	}

	/// <summary>
	/// A socialId of "none" marks a guest save. InitApplication and SetVIP skip all social and
	/// server work for that value.
	/// </summary>
	public static string SocialId { get { return saveGameData.socialId; } }
	public static int PlayerId { get { return saveGameData.id; } }

	public static int PlayerEnergy { get { return playerData.energy; } }

	/// <summary>
	/// This setter and the three flag setters below write the value and persist the whole save at
	/// once.
	/// </summary>
	public static bool BolehSwearing {
		get { return saveGameData.bSwearAllowed; }
		set { saveGameData.bSwearAllowed = value; PersistenceManager.GetInstance().Save(); }
	}

	public static bool bSudahLike {
		get { return saveGameData.bSudahLike; }
		set { saveGameData.bSudahLike = value; PersistenceManager.GetInstance().Save(); }
	}

	public static bool bSudahRating {
		get { return saveGameData.bSudahRating; }
		set { saveGameData.bSudahRating = value; PersistenceManager.GetInstance().Save(); }
	}

	public static bool PlayerPernahBeli {
		get { return saveGameData.bSudahPernahBeli; }
		set { saveGameData.bSudahPernahBeli = value; PersistenceManager.GetInstance().Save(); }
	}

	static private Action<GeneralResponseDTO,bool > _onCollectRewardFinished;
	static private Action<List<RewardDTO>, bool> _onCollectGiftGetListReward;
	static private Action<List<ScoreRecordDTO>, bool> _onTopScoreGotten;
	static private Action<GeneralResponseDTO, bool> _onGiftCountGotten;

	static private Dictionary<string,int> allRackets;
	static private Dictionary<string, int> allBodies;
	static private Dictionary<string, int> allHairs;
	static private Action<string> cmdAction = null;

	public static bool bMustDebug = false;
	public static Match currMatch = null;
	public static Match replayMatch = new Match();

	/// <summary>
	/// Name and type of the championship being played. PlayMatch and PlayTutorial overwrite them,
	/// and PlayMultiplayerMatch overwrites only the name.
	/// </summary>
	public static string kejuaraanMatch = "MULTIPLAYER";
	public static int jenisKejuaraanSekarang = (int)KejuaraanType.MULTIPLAYER;

	public static Action<string> genericAction = null;
	public static Action<string> updateAction = null;
	static bool bInitialized = false;
	public static int countMultiPlayerMatch = 0;
	public static int totalActiveMultiplayerMatches = 0;
	public static int countGiftBelumDiambil = 0;

	public static MenuType gotoMenu = MenuType.MAIN_MENU;
	public static bool bBarusanNaikLevel = false;
	public static bool bBarusanDapetSpecialAttack = false;
	public static bool bBarusanDapetMultiplayer = false;
	public static bool bBarusanDapetKejuaraanDunia = false;

	/// <summary>
	/// Recomputed in InitApplication from whether the first championship is still only available.
	/// </summary>
	public static bool bNewPlayer = true;
	public static bool bSudahPernahMasukCrib = false;
	public static bool bBarusanDapetTrophy = false;
	public static bool bDataSynched = false;
	/// <summary>
	/// Shared list that ChangePlayerExp clears and refills with the rewards of the newly reached
	/// level. It still holds them after they are applied.
	/// </summary>
	public static List<Reward> rewardList = new List<Reward>();
	public static bool bShowWarning = true;
	public static bool bReplayMatchNoFanfare = false;
	/// <summary>
	/// Starts true so the first contacts result after launch asks the server for every friend.
	/// onGetContactsFinished then clears it.
	/// </summary>
	public static bool bRefreshFriends = true;

	/// <summary>
	/// Owned furniture ids with no matching piece placed in the house. SortFurnitures rebuilds it.
	/// </summary>
	public static List<string> unusedFurnitures = new List<string>();

	/// <summary>
	/// Set true only by a successful data synch, and false by a failed or cancelled login.
	/// SynchData and SynchFurnituresAndHouse refuse to contact the server while it is false.
	/// </summary>
	public static bool bOnlineAvailable = false;
	public static bool bSocialLoggedIn = false;

	public static void InitAllApplicationResources() {
		ContentSettings.LoadAllItemsData(true);
	}

	/// <summary>
	/// Both lists are sorted in place, so the player's ownedFurnitures order changes as a side
	/// effect of this call.
	/// </summary>
	public static void SortFurnitures() {
		var housefurnis = playerHouse.GetAllFurnitures();
		var playerfurnis = playerData.ownedFurnitures;
		housefurnis.Sort();
		playerfurnis.Sort();
		// Example: house [A,B,C] and owned [A,A,B,D]. The first A matches at 0 (start 1). The
		// second A scans B, C and is unused. B matches at 1 (start 2). D scans C and is unused.
		// Result: [A, D].
		int searchStart = 0;

		unusedFurnitures.Clear();
		for (int ownedIdx = 0; ownedIdx < playerfurnis.Count; ownedIdx++) {
			int houseIdx = searchStart;
			// Scans the house list from index searchStart for the current owned id. Each match moves searchStart
			// forward by one, so later owned ids start their search further along the sorted house
			// list.
			for (; ((houseIdx < housefurnis.Count) && (!housefurnis[houseIdx].Equals(playerfurnis[ownedIdx]))); houseIdx++) {}
			if (houseIdx >= housefurnis.Count) {
				unusedFurnitures.Add(playerfurnis[ownedIdx]);
			}else searchStart++;
		}
	}

	/// <summary>
	/// The frame rate is set on every call. Everything after the bInitialized check runs once per
	/// process, so a later call cannot replace the stored callbacks.
	/// </summary>
	public static void InitApplication(Action<string> action = null, Action<string> updateAction_ = null) {
		Application.targetFrameRate = 60;
		if (bInitialized) return;
		bSocialLoggedIn = false;
		/*
		 * IMPORTING SAVE DATA
		 */
		if (PersistenceManager.GetInstance().SaveGameExists()) {
			// The volumes and one-shot flags are copied out of the save before anything else reads
			// them.
			saveGameData = PersistenceManager.GetInstance().Load();
			ApplicationSettings.volumeMusic = saveGameData.volumeBGM;
			ApplicationSettings.volumeSFX = saveGameData.volumeSFX;
			// The sound manager may not exist yet this early, so the refresh happens only when it
			// does.
			if (Manager<SoundManager>.GetInstance() != null) Manager<SoundManager>.GetInstance().RefreshBGMVolume();
			bBarusanDapetSpecialAttack = saveGameData.bBarusanDapetSpecialAttack;
			bBarusanDapetMultiplayer = saveGameData.bBarusanDapetMultiplayer;
			bBarusanDapetKejuaraanDunia = saveGameData.bBarusanDapetKejuaraanDunia;
			bSudahPernahMasukCrib = saveGameData.bSudahPernahMasukCrib;
			// Saves, so it runs once the flags and volumes above are read back.
			UpdateSaveDataFormat();

			playerData = saveGameData.playerData;

			// The padded matchesKejuaraan list is handed to MatchManager, so UpdateSaveDataFormat
			// must run before this.
			MatchManager.LoadMatches(playerData.matchesKejuaraan);

			bNewPlayer = MatchManager.CheckStatusKejuaraan("KAMPUNG") == KejuaraanStatus.AVAILABLE;
			// Only a previously linked account hooks login events here. A guest gets "NoLoggedIn"
			// through action at once.
			if (SocialId != "none") {
				// Each handler is removed before being added, so repeated hookups never fire a
				// handler twice. This branch only listens; it does not start a login itself.
				if (SoomlaProfile.nativeModulesInitialized) {
					ProfileEvents.OnLoginFinished -= onLoginFinished;
					ProfileEvents.OnLoginFinished += onLoginFinished;
					ProfileEvents.OnLoginFailed -= onLoginFailed;
					ProfileEvents.OnLoginFailed += onLoginFailed;
					ProfileEvents.OnLoginCancelled -= onLoginCancelled;
					ProfileEvents.OnLoginCancelled += onLoginCancelled;
					ProfileEvents.OnGetContactsFinished -= onGetContactsFinished;
					ProfileEvents.OnGetContactsFinished += onGetContactsFinished;
					genericAction = action;
					updateAction = updateAction_;
				} else {
					SoomlaProfile.Initialize();
					ProfileEvents.OnSoomlaProfileInitialized += LateLogin;
					genericAction = action;
					updateAction = updateAction_;
				}
			}else if (action != null) { action("NoLoggedIn");}
		} else {
			// No save on disk: an empty save is created and written so later loads find one.
			if (saveGameData == null) saveGameData = new SaveGameData();
			PersistenceManager.GetInstance().Save();
		}

		/*
		 * IMPORTING MULTIPLAYER MATCHES
		 */
		if (MPrefsPersistenceManager.GetInstance(true).SaveExists()) {
			// The multiplayer friends cache is loaded or created independently of the player save.
			multiplayerSaveData = MPrefsPersistenceManager.GetInstance(true).Load();
		} else {
			multiplayerSaveData = new MultiplayerMatchSaveData();
			MPrefsPersistenceManager.GetInstance(true).Save();
		}

		if(HousePrefsPersistenceManager.GetInstance(true).SaveExists())
		{
			// A fresh house gets its default layout, and the player is given ownership of exactly
			// the furniture that layout places. Both stores are then saved so they agree on the
			// next launch.
			houseSaveData = HousePrefsPersistenceManager.GetInstance().Load();
		} else {
			houseSaveData = new HouseSaveData();
			houseSaveData.houseModel.SetDefault();
			playerData.ownedFurnitures = houseSaveData.houseModel.GetAllFurnitures();
			PersistenceManager.GetInstance().Save();
			HousePrefsPersistenceManager.GetInstance().Save();
		}
		// Runs after both the player and house data exist, because it reads both.
		SortFurnitures();
		bInitialized = true;
	}

	/// <summary>
	/// Replaces the in-memory save with a guest profile and overwrites the stored one.
	/// </summary>
	public static void CreateNewPlayer(int gender = 0) {
		saveGameData = new SaveGameData();
		saveGameData.playerId = "guest";
		saveGameData.socialId = "none";
		saveGameData.playerData = new PlayerDataModel(gender);
		PersistenceManager.GetInstance().Save();
	}

	/// <summary>
	/// The default hair for the new gender is worn at once and added to the owned hairs if missing,
	/// so the worn hair is always an owned one. The change is marked as not yet synched.
	/// </summary>
	public static void SwitchGender(int gender = 0) {
		playerData.Gender = gender;
		playerData.hairID = ContentSettings.GetDefaultHair((GenderType)gender);
		bool found = false;
		for (int i = 0; i < playerData.ownedHairIds.Count; i ++ ) {
			if(playerData.ownedHairIds[i] == playerData.hairID) found = true;
		}
		if (!found) {
			playerData.ownedHairIds.Add(playerData.hairID);
		}
		bDataSynched = false;
		PersistenceManager.GetInstance ().Save ();
	}

	/// <summary>
	/// Takes each server reward of one gift in turn. Every callback recurses with the next index,
	/// so only one take request is outstanding at a time. Failed takes are skipped. Once idx passes
	/// the end, the collected rewards are applied together. An empty rewardDatas applies an empty
	/// list straight away.
	/// </summary>
	public static void CollectRewards(int idx,List<BuluTangkisAPI.Models.Reward> rewardDatas,List<global::Reward> rewardsList, bool bSucceed) {
		if (idx < rewardDatas.Count) {
			var rewardData = rewardDatas[idx];
			Manager<DataSynchronizer>.GetInstance(true).GetAndTakeReward(rewardData.Id, (takenReward, bTaken) => {
				bSucceed = bSucceed && bTaken;
				if (bTaken) {
					Reward rew = new Reward(){id = takenReward.IdReward,jum = takenReward.jum};
					rewardsList.Add(rew);
				}
				CollectRewards(idx+1,rewardDatas,rewardsList,bSucceed);
			});
		} else { 
			AddRewards(rewardsList);
		}
	}

	/// <summary>
	/// The response code "onLoginFinished" is the only success value. Any other string takes the
	/// failure path and is passed to genericAction unchanged.
	/// </summary>
	static void onSynchDataFinished(string responseCode){
		if (responseCode == "onLoginFinished") {
			bDataSynched = true;

			bOnlineAvailable = true;

			GoogleAnalyticsV4.getInstance().LogEvent("DATA_SYNCH", "DATASYNCH_RESULT", "DATASYNCH_FINISHED", 1);

			MatchManager.RefreshedStatusAllKejuaraan();

			// On success genericAction is not called here. It is handed to the house synch, which
			// calls it with the house result, so callers hear back only after both synchs.
			SortFurnitures();
			//check furnitures sendiri sama yang di server
			SynchFurnituresAndHouse(genericAction, true, true); 
			if (playerData.bProMember)
				ContentSettings.ENERGY_RECHARGE_TIMES = ContentSettings.ENERGY_RECHARGE_TIMES_VIP;

			//check giftnya dlu, trs di loop rewardnya
			Manager<DataSynchronizer>.GetInstance().GetGiftCountFromFriends((res,b) => {
				if (b) {
					// The friends' unclaimed gift count arrives as text in the response code.
					countGiftBelumDiambil = System.Convert.ToInt32(res.code);
				}
			});

			// Each gamemaster gift gets its own reward list and its own CollectRewards chain.
			Manager<DataSynchronizer>.GetInstance().GetGiftsFromGamemaster((res,b) => {
				if (b) {
					foreach(var gift in res) {  //setiap gift
						var bSucceed = true;
						var rewards = new List<Reward>();
						CollectRewards(0,gift.rewardDatas,rewards,bSucceed);
					}
				}
			});

		}else {

			bDataSynched = false;
			GoogleAnalyticsV4.getInstance().LogEvent("DATA_SYNCH", "DATASYNCH_RESULT", "DATASYNCH_FAILED", 1);
			if (genericAction != null) genericAction(responseCode);
		}
		Manager<UTNotificationManager>.GetInstance(true).Init();
		// Runs after both success and failure. 86400 is the number of seconds in a day.
		Manager<UTNotificationManager>.GetInstance(true).CreateScheduledNotifications(86400,TextManager.GetText("GAME_TITLE"),TextManager.GetText("DAILY_REMINDER"), null, string.Empty, 1);
	}
	
	/// <summary>
	/// A null record or failed request leaves the stored scores untouched.
	/// </summary>
	public static void onPersonalScore(ScoreRecordDTO rec, bool bSuccess) {
		if (bSuccess) {
            if (rec != null)
            {
                saveGameData.personalBest = rec.Score;
                saveGameData.personalRank = rec.Rank;
                // The server sends the total player count in the PlayerHairId field. int.Parse
                // throws if that text is not a number.
                saveGameData.totalRank = int.Parse(rec.PlayerHairId); //PLAYER HAIR ID : TOTOAL PLAYERS REQUESTED
                PersistenceManager.GetInstance().Save();
                GoogleAnalyticsV4.getInstance().LogEvent("DATA_SYNCH", "SCORESYNCH_RESULT", "SCORESYNCH_FINISHED", 1);
            }
		}
	}

	/// <summary>
	/// A payload of "Error" is the failure signal. Anything else counts as a successful
	/// authentication.
	/// </summary>
	static void onAuthenticationFinished(string payload) {
		if(payload != "Error") {
			// The contacts request triggers onGetContactsFinished, which refreshes the friends
			// cache.
			SoomlaProfile.GetContacts(Provider.FACEBOOK);
			if (updateAction != null) updateAction(TextManager.GetText("LOGIN_PHASE2"));
			// The argument order matches the SynchData wrapper below: synch everything, without
			// saving to online.
			Manager<DataSynchronizer>.GetInstance(true).SynchData(saveGameData,onSynchDataFinished, true, false);

            Manager<DataSynchronizer>.GetInstance(true).LoadMatchesTotal(PlayerId,OnTotalMatchesReceived);
			Manager<DataSynchronizer>.GetInstance(true).GetPersonalScore(PlayerId, onPersonalScore);
			// Only the first entry of the top-score list is read, so the request asks for one
			// record.
			Manager<DataSynchronizer>.GetInstance(true).GetTopScore(1, (p,b)=>{
				if (b) {
					topScore.PlayerName = p[0].PlayerName;
					topScore.Score = p[0].Score;
					saveGameData.worldBest = p[0].Score;
					PersistenceManager.GetInstance().Save();
				}
			});
		}else {
			// Failure is routed through onSynchDataFinished so it reaches genericAction the same
			// way as a failed synch.
			PokktManager.ShowToast("Authentication error! " + payload);
			onSynchDataFinished("onSynchFailed");
		}
	}

	/// <summary>
	/// Stores the profile id and name locally before authenticating, so the save holds the new
	/// socialId even if authentication then fails.
	/// </summary>
	static void onLoginFinished(UserProfile userProfile, bool autoLogin, string payload) {
        var accessToken = userProfile.Extra["access_token"].ToString();
		saveGameData.socialId = userProfile.ProfileId;
		playerData.screenName = userProfile.Username;
		bSocialLoggedIn = true;
		PersistenceManager.GetInstance().Save();
		Manager<DataSynchronizer>.GetInstance(true).AuthenticateUser(accessToken,onAuthenticationFinished);
	}
	/// <summary>
	/// Login failure and cancellation both report "onLoginFailed", so callers cannot tell them
	/// apart.
	/// </summary>
	static void onLoginFailed(Soomla.Profile.Provider provider, string mbuh, bool autoLogin, string payload) {
		bSocialLoggedIn = true;
		bOnlineAvailable = false;
		if (genericAction != null) genericAction("onLoginFailed");
	}
	static void onLoginCancelled(Provider provider, bool autoLogin, string payload) {
		bOnlineAvailable = false;
		bSocialLoggedIn = true;
		if (genericAction != null) genericAction("onLoginFailed");
	}

	/// <summary>
	/// Linear search of the cached friends by social id. Returns null when absent, and needs
	/// multiplayerSaveData loaded.
	/// </summary>
	public static SaveGameData FindFriend(string profileId) {
		int sz = multiplayerSaveData.friends.Count;
		for (int i = 0; i < sz; i++) { 
			if (multiplayerSaveData.friends[i].socialId == profileId) {
				return multiplayerSaveData.friends[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Merges server friend data into the cache. Known friends are updated in place, unknown ones
	/// are built fresh and appended. A failed or null result returns before the save.
	/// </summary>
	static void onFriendsUpdate(List<PlayerData> friendsData, bool bSuccess=true) {
        if (!bSuccess || friendsData == null) return;
		foreach (var fr in friendsData) {
            {
                var existingFriend = FindFriend(fr.socialId);
                bool bNewFriend = existingFriend == null;
                if (existingFriend == null) {
                    existingFriend = new SaveGameData();
                    existingFriend.playerData = new PlayerDataModel();
                }

                existingFriend.socialId = fr.socialId;
                existingFriend.id = fr.Id;
                existingFriend.playerData.accuracy = fr.accuracy;
                existingFriend.playerData.aggresive = fr.aggresive;
                existingFriend.playerData.bodyID = fr.bodyID;
                existingFriend.playerData.bodyType = fr.bodyType;
                existingFriend.playerData.bProMember = fr.bProMember;
                existingFriend.playerData.coins = fr.coins;
                existingFriend.playerData.energy = fr.energy;
                existingFriend.playerData.faceAccID = fr.faceAccID;
                existingFriend.playerData.Gender = fr.Gender;
                existingFriend.playerData.hairColor = fr.hairColor;
                existingFriend.playerData.hairID = fr.hairID;
                // The three flat power-up fields map to slots 0 to 2, so jumlahPowerUp must hold
                // at least three entries.
                existingFriend.playerData.jumlahPowerUp[0] = fr.jumlahPowerUp1;
                existingFriend.playerData.jumlahPowerUp[1] = fr.jumlahPowerUp2;
                existingFriend.playerData.jumlahPowerUp[2] = fr.jumlahPowerUp3;
                existingFriend.playerData.lastEnergyAdded = fr.lastEnergyAdded;
                existingFriend.playerData.lastKejuaraanId = fr.lastKejuaraanId;
                existingFriend.playerData.lastKejuaraanPrize = fr.lastKejuaraanPrize;
                existingFriend.playerData.maxEnergy = fr.maxEnergy;
                existingFriend.playerData.pantsColor = fr.pantsColor;
                existingFriend.playerData.power = fr.power;
                existingFriend.playerData.racketID = fr.racketID;
                existingFriend.playerData.skillPoints = fr.skillPoints;
                existingFriend.playerData.skinColor = fr.skinColor;
                existingFriend.playerData.speed = fr.speed;
                existingFriend.playerData.level = fr.level;
                existingFriend.playerData.exp = fr.exp;

                existingFriend.playerData.screenName = fr.screenName;
                existingFriend.playerData.MPRank = fr.MPRank;
                existingFriend.playerData.MPRankPoints = fr.MPRankPoints;
                existingFriend.playerData.winCount = fr.winCount;
                existingFriend.playerData.loseCount = fr.loseCount;
                if (bNewFriend) multiplayerSaveData.friends.Add(existingFriend);
            }
        }
        // One save after the whole batch rather than one per friend.
        MPrefsPersistenceManager.GetInstance().Save();
	}

	/// <summary>
	/// Filled by the top-score callback in onAuthenticationFinished.
	/// </summary>
	public static ScoreRecordDTO topScore = new ScoreRecordDTO();

	/// <summary>
	/// The count arrives as text under the "JUMLAH" key. Without that key the previous total stays.
	/// </summary>
	static void OnTotalMatchesReceived(GeneralResponseDTO result, bool bSuccess) {
		if (bSuccess) {
			if (result.KeyValues.ContainsKey("JUMLAH")) {
				totalActiveMultiplayerMatches = int.Parse(result.KeyValues["JUMLAH"]);
			}
		}
	}

	/// <summary>
	/// Collects the contacts that still need server data: only unknown ones, or every one while
	/// bRefreshFriends is set.
	/// </summary>
	static void onGetContactsFinished(Provider provider, SocialPageData<UserProfile> pagedata, string payload) {
        var friendsIds = new List<string>();
		var numFriends = 0;
		foreach(var user in pagedata.PageData ) {
			if (FindFriend(user.ProfileId) == null || bRefreshFriends) {
				friendsIds.Add(user.ProfileId);
				numFriends ++;
			}
		}
		// Cleared after one pass, so later contact results fetch only friends not yet cached.
		bRefreshFriends = false;
		GoogleAnalyticsV4.getInstance().LogEvent("PROFILE","PLAYER","FRIENDS", numFriends);
		// No server request is made when every contact is already cached.
		if (friendsIds.Count > 0)
            Manager<DataSynchronizer>.GetInstance(true).GetFriendsData(friendsIds, onFriendsUpdate);
	}

	/// <summary>
	/// Starts a login and then hooks the same handlers as InitApplication. updateAction is left as
	/// it was.
	/// </summary>
	public static void TryToLoginSocialMedia(Action<string> action = null) {
		SoomlaProfile.Login(Provider.FACEBOOK);

		ProfileEvents.OnLoginFinished -= onLoginFinished;
		ProfileEvents.OnLoginFinished += onLoginFinished;
		ProfileEvents.OnLoginFailed -= onLoginFailed;
		ProfileEvents.OnLoginFailed += onLoginFailed;
		ProfileEvents.OnLoginCancelled -= onLoginCancelled;
		ProfileEvents.OnLoginCancelled += onLoginCancelled;
		ProfileEvents.OnGetContactsFinished -= onGetContactsFinished;
		ProfileEvents.OnGetContactsFinished += onGetContactsFinished;
		genericAction = action;
	}

	public static void GrabPrizeTournamentResult(string kejuaraanId, float prize) {
		// The float prize is truncated: 150.9 adds 150 coins. Clearing lastKejuaraanPrize keeps
		// the same prize from being grabbed twice.
		playerData.coins += (int)prize;
		playerData.lastKejuaraanPrize = 0;
		bDataSynched = false;
		// Winning "NASIONAL" raises the flag shown for reaching the world championship.
		if (kejuaraanId == "NASIONAL") bBarusanDapetKejuaraanDunia = true;
		PersistenceManager.GetInstance().Save();
	}

	/// <summary>
	/// Matches are stored flat, MATCH_COUNT slots per championship. Index 2 with MATCH_COUNT 4
	/// fills slots 8 to 11, in the order the dictionary's Values enumerate.
	/// </summary>
	public static void SetNewKejuaraanForPlayer(int idxKejuaraan, Dictionary<string, Match> kejuaraanMatches) {
		var matchIdx = 0;
		foreach (var m in kejuaraanMatches.Values) {
			playerData.matchesKejuaraan[idxKejuaraan * MatchManager.MATCH_COUNT + matchIdx] = m;
			matchIdx ++;
		}
		PersistenceManager.GetInstance().Save();
	}

	public static int RefreshCurrentEnergy() {
		// The VIP period is switched in first so the calculation below uses it.
		if (playerData.bProMember) {
			ContentSettings.ENERGY_RECHARGE_TIMES = ContentSettings.ENERGY_RECHARGE_TIMES_VIP;
		}

		// Energy regenerates one unit per ENERGY_RECHARGE_TIMES seconds since lastEnergyAdded.
		// With a 300 s period and 750 s elapsed, 2 units are added and 300 - 150 = 150 s is
		// returned. The clock moves on by the whole periods counted, so the 150 s already waited
		// still count toward the next unit.
		var ts = DateTime.UtcNow - playerData.lastEnergyAdded.ToUniversalTime();
		double timesElapsed = ts.TotalSeconds;
		int endergiNambah = (int)Mathf.Floor((float)timesElapsed / ContentSettings.ENERGY_RECHARGE_TIMES);
		if (endergiNambah > 0 && playerData.energy < playerData.maxEnergy) {
			DateTime counted = playerData.lastEnergyAdded.ToUniversalTime().AddSeconds(endergiNambah * ContentSettings.ENERGY_RECHARGE_TIMES);
			AddEnergy(endergiNambah);
			// AddEnergy stamps the clock with now, so this assignment must follow it. Otherwise
			// the partial period already waited would be lost.
			playerData.lastEnergyAdded = counted;
			PersistenceManager.GetInstance().Save();
		}
		// Uses the elapsed time measured before the clock moved, which gives the same remainder as
		// measuring from the new clock.
		int remainingTime = (int)timesElapsed % ContentSettings.ENERGY_RECHARGE_TIMES;
		remainingTime = ContentSettings.ENERGY_RECHARGE_TIMES - remainingTime;
		// When energy is full, no partial period is shown and the full recharge time is returned.
		// In that case the clock was not moved.
		if (playerData.energy >= playerData.maxEnergy) remainingTime = ContentSettings.ENERGY_RECHARGE_TIMES;
		return remainingTime;
	}

	/// <summary>
	/// Clamps energy to 0..maxEnergy, except that bBolehLebih lets it pass the maximum. With energy
	/// 4, max 5 and dE 3, the result is 5, or 7 when bBolehLebih is set. Negative dE spends energy.
	/// </summary>
	public static void AddEnergy(int dE, bool bBolehLebih = false) {
		playerData.energy += dE;
		if (playerData.energy > playerData.maxEnergy && !bBolehLebih)
			playerData.energy = playerData.maxEnergy;

		if (playerData.energy < 0) playerData.energy = 0;

		// Any change restarts the recharge clock from now.
		playerData.lastEnergyAdded = System.DateTime.UtcNow;

		PersistenceManager.GetInstance().Save();
	}
	
	/// <summary>
	/// Returns false and changes nothing when energy is 0. Otherwise it copies the player's stats
	/// and look into the Player1 slots, switches scenes and spends one energy.
	/// </summary>
	public static bool PlayMatch(Match match, string kejuaraanId = "MULTIPLAYER", int jenisKejuaraan = (int)KejuaraanType.MULTIPLAYER) {
		if (playerData.energy > 0) {
			GoogleAnalyticsV4.getInstance().LogEvent("GAME", "PLAY_MATCH", kejuaraanId + match.MatchId,1);
			currMatch = match;
			// Replaying a match the player already won skips the fanfare.
			bReplayMatchNoFanfare = match.MatchStatus == MatchStatus.FINISHED && match.Player1Score > match.Player2Score;
			kejuaraanMatch = kejuaraanId;
			jenisKejuaraanSekarang = jenisKejuaraan;
			// Remembers this championship as the latest one for its type.
			MatchManager.LatestKejuaraanId[jenisKejuaraan] = kejuaraanMatch;
			currMatch.Player1Id = PlayerId.ToString();
			currMatch.Player1Accuracy = playerData.accuracy;
			currMatch.Player1Aggresive = playerData.aggresive;
			currMatch.Player1Speed = playerData.speed;
			currMatch.Player1Power = playerData.power;
			currMatch.Player1SkillPoints = playerData.skillPoints;
			currMatch.Player1SpecialAttackMax = playerData.specialAttackMax;

			currMatch.Player1BodyId = playerData.bodyID;
			currMatch.Player1FaceAccId = playerData.faceAccID;
			currMatch.Player1HairColor = playerData.hairColor;
			currMatch.Player1HairId = playerData.hairID;
			currMatch.Player1PantsColor = playerData.pantsColor;
			currMatch.Player1RaketId = playerData.racketID;
			currMatch.Player1SkinColor = playerData.skinColor;
			currMatch.Player1Gender = playerData.Gender;

			Manager<UIManager>.GetInstance().TransitionToPlayAMatch();
			// Spending energy also restarts the recharge clock from now.
			playerData.energy--;
			playerData.lastEnergyAdded = DateTime.UtcNow;
			countMultiPlayerMatch ++;
			PersistenceManager.GetInstance().Save();
			return true;
		}else 
			return false;
	}

	/// <summary>
	/// Endless mode uses no Match object and costs no energy.
	/// </summary>
	public static bool PlayEndlessMatch() {
		currMatch = null;
		Manager<UIManager>.GetInstance().TransitionToPlayAMatch(1);
		return true;
	}
	
	/// <summary>
	/// No energy is spent. The player's stats go to whichever side holds their id.
	/// </summary>
	public static bool PlayMultiplayerMatch(Match match, string kejuaraanId = "MULTIPLAYER") {
		countMultiPlayerMatch ++;
		GoogleAnalyticsV4.getInstance().LogEvent("GAME", "PLAY_MATCH", kejuaraanId, 1);
		currMatch = match;
		kejuaraanMatch = kejuaraanId;

		// The side is chosen by comparing Player1Id with the player's numeric id as text. Any
		// mismatch puts the player in the Player2 slots.
		if (match.Player1Id == PlayerId.ToString()) {
			currMatch.Player1Accuracy = playerData.accuracy;
			currMatch.Player1Aggresive = playerData.aggresive;
			currMatch.Player1Speed = playerData.speed;
			currMatch.Player1Power = playerData.power;
			currMatch.Player1SkillPoints = playerData.skillPoints;
			currMatch.Player1SpecialAttackMax = playerData.specialAttackMax;

			currMatch.Player1BodyId = playerData.bodyID;
			currMatch.Player1FaceAccId = playerData.faceAccID;
			currMatch.Player1HairColor = playerData.hairColor;
			currMatch.Player1HairId = playerData.hairID;
			currMatch.Player1PantsColor = playerData.pantsColor;
			currMatch.Player1RaketId = playerData.racketID;
			currMatch.Player1SkinColor = playerData.skinColor;
			currMatch.Player1Gender = playerData.Gender;
		} else {
			currMatch.Player2Accuracy = playerData.accuracy;
			currMatch.Player2Aggresive = playerData.aggresive;
			currMatch.Player2Speed = playerData.speed;
			currMatch.Player2Power = playerData.power;
			currMatch.Player2SkillPoints = playerData.skillPoints;
			currMatch.Player2SpecialAttackMax = playerData.specialAttackMax;

			currMatch.Player2BodyId = playerData.bodyID;
			currMatch.Player2FaceAccId = playerData.faceAccID;
			currMatch.Player2HairColor = playerData.hairColor;
			currMatch.Player2HairId = playerData.hairID;
			currMatch.Player2PantsColor = playerData.pantsColor;
			currMatch.Player2RaketId = playerData.racketID;
			currMatch.Player2SkinColor = playerData.skinColor;
			currMatch.Player2Gender = playerData.Gender;
		}

		// Both sides' taunt words are filtered, including the opponent's received words.
		currMatch.Player1HappyWords = TextManager.FilterWords(currMatch.Player1HappyWords);
		currMatch.Player1SadWords = TextManager.FilterWords(currMatch.Player1SadWords);
		currMatch.Player1HitWords = TextManager.FilterWords(currMatch.Player1HitWords);

		currMatch.Player2HappyWords = TextManager.FilterWords(currMatch.Player2HappyWords);
		currMatch.Player2SadWords = TextManager.FilterWords(currMatch.Player2SadWords);
		currMatch.Player2HitWords = TextManager.FilterWords(currMatch.Player2HitWords);

		Manager<UIManager>.GetInstance().TransitionToPlayAMatch();
		PersistenceManager.GetInstance().Save();
		return true;
	}

	/// <summary>
	/// code is the number of VIP days, a week by default.
	/// </summary>
	public static void SetVIP(bool bVIP = true, int code = 7) {
		playerData.bProMember = bVIP;
		if (SocialId != "none") {
			// The server's date arrives as text in the response code and replaces the local
			// estimate when the callback runs.
			Manager<DataSynchronizer>.GetInstance(true).SetAsVIP(code, (x,y) => {
				if (y && x != null) saveGameData.VIPLastDate = System.DateTime.Parse(x.code);
				PersistenceManager.GetInstance().Save();
			});
		}
		if (Manager<UIManager>.GetInstance() != null) {
			Manager<UIManager>.GetInstance().RefreshPlayerMock();
			Manager<UIManager>.GetInstance().MakePlayerMockDo("win2","senang");
		}
		// A local estimate of now plus code days is written at once, so VIPLastDate is set even
		// for guests or before the server answers.
		saveGameData.VIPLastDate = System.DateTime.Now.AddDays(code);
		PersistenceManager.GetInstance().Save();
		if (playerData.bProMember)
			ContentSettings.ENERGY_RECHARGE_TIMES = ContentSettings.ENERGY_RECHARGE_TIMES_VIP;
	}

	/// <summary>
	/// Builds a short tutorial match, 5 points, against a fixed weak opponent. bAutoLoad false only
	/// prepares currMatch without changing scenes. No energy is spent.
	/// </summary>
	public static void PlayTutorial(bool bAutoLoad = true) {
		currMatch = new Match();
		currMatch.MatchId = "TUTORIAL";
		currMatch.Player1Id = PlayerId.ToString();
		currMatch.Player1Accuracy = playerData.accuracy;
		currMatch.Player1Aggresive = playerData.aggresive;
		currMatch.Player1Speed = playerData.speed;
		currMatch.Player1Power = playerData.power;
		currMatch.Player1Gender = playerData.Gender;
		currMatch.Player1SkillPoints = playerData.skillPoints;
		currMatch.Player1BodyId = playerData.bodyID;
		currMatch.Player1FaceAccId = playerData.faceAccID;
		currMatch.Player1HairColor = playerData.hairColor;
		currMatch.Player1HairId = playerData.hairID;
		currMatch.Player1PantsColor = playerData.pantsColor;
		currMatch.Player1RaketId = playerData.racketID;
		currMatch.Player1SkinColor = playerData.skinColor;
		currMatch.Player1SpecialAttackMax = playerData.specialAttackMax;
		List<string> kata = new List<string>();
		// One list is reused for all six word fields. Each is serialized right after
		// SetDefaultWords fills it, so every field captures the list as it stands at that moment.
		ContentSettings.SetDefaultWords("SAD",ref kata);
		currMatch.Player2SadWords = JsonConvert.SerializeObject(kata);
		ContentSettings.SetDefaultWords("HAPPY",ref kata);
		currMatch.Player2HappyWords = JsonConvert.SerializeObject(kata);
		ContentSettings.SetDefaultWords("HIT",ref kata);
		currMatch.Player2HitWords = JsonConvert.SerializeObject(kata);
		ContentSettings.SetDefaultWords("SAD",ref kata);
		currMatch.Player1SadWords = JsonConvert.SerializeObject(kata);
		ContentSettings.SetDefaultWords("HAPPY",ref kata);
		currMatch.Player1HappyWords = JsonConvert.SerializeObject(kata);
		ContentSettings.SetDefaultWords("HIT",ref kata);
		currMatch.Player1HitWords = JsonConvert.SerializeObject(kata);

		currMatch.Player2BodyId = "KAOS_HITAM";
		currMatch.Player2HairId = "HAIR_GUNDUL";
		currMatch.Player2FaceAccId = ContentSettings.GetRandomFaceAcc(GenderType.BOY, false, 1);
		currMatch.Player2RaketId = ContentSettings.GetRandomRaket();
		currMatch.Player2SkinColor = "NORMAL";
		currMatch.Player2HairColor = "BROWN";
		currMatch.Player2PantsColor = "WHITE";
		currMatch.Player2Aggresive = 0;
		currMatch.Player2SkillPoints = 2;
		currMatch.Player2Accuracy = 1;
		currMatch.Player2Speed = 0;
		currMatch.Player2Power = 1;
		currMatch.Player2SpecialAttackMax = 0;
		currMatch.MatchPoints = 5;
		currMatch.Player2Gender = 0;

		currMatch.Player1Name = TextManager.GetText("P1_HUMAN");
		currMatch.Player2Name = TextManager.GetText("P2_CPU");
		
		kejuaraanMatch = "TUTORIAL";
		// The tutorial is recorded as the latest championship of the KAMPUNG type.
		MatchManager.LatestKejuaraanId[(int)KejuaraanType.KAMPUNG] = "TUTORIAL";

		currMatch.BackgroundId = "4";
		if (bAutoLoad)
			Manager<UIManager>.GetInstance().TransitionToPlayAMatch();
	}


	/*
	 * DATA RELATED OPERATIONS
	 */
	public static bool isPlayerPro() {
		return playerData.bProMember;
	}



	/// <summary>
	/// value may be negative. The balance is not clamped at zero here.
	/// </summary>
	public static void ChangePlayerCoins(int value) {
		playerData.coins += value;
		bDataSynched = false;
		PersistenceManager.GetInstance().Save();
	}

	/// <summary>
	/// Applies each reward, then saves once at the end.
	/// </summary>
	public static void AddRewards(List<Reward> rewardList) {
		foreach (Reward rew in rewardList) {

			// Each SPECIAL_ATTACK entry adds exactly one slot, whatever its jum. Gaining the first
			// slot raises bBarusanDapetSpecialAttack, and reaching 3 unlocks the ALL_SPECIALS
			// achievement.
			if (rew.id == "SPECIAL_ATTACK") {
				if (playerData.specialAttackMax == 0) {
					bBarusanDapetSpecialAttack = true;
					PersistenceManager.GetInstance().Save();
				}
				playerData.specialAttackMax ++;
				if (playerData.specialAttackMax > 2)
					Manager<LeaderboardAchievementManager>.GetInstance(true).AchieveSomething(Achievements.ALL_SPECIALS);
			}
			else if (rew.id == "SKILL_POINTS") {
				playerData.skillPoints += rew.jum;
			} else {
				// Any other id is looked up as an item. Wearable categories are added to the
				// matching owned list, while energy, coins and power-ups add jum. Energy may pass
				// the maximum here.
				List<string> items = null;
				var itemData = ContentSettings.GetItemById(rew.id);
				bool bOwnable = true;
				switch(itemData.Category) {
					case "HAIR":
						items = playerData.ownedHairIds;
						break;
					case "BAJU":
						items = playerData.ownedBodyIds;
						break;
					case "FACE_ACC":
						items = playerData.ownedFaceAccIds;
						break;
					case "HAT":
						items = playerData.ownedHatIds;
						break;
					case "ENERGY":
						bOwnable = false;
						AddEnergy(rew.jum, true);
						break;
					case "COIN":
						bOwnable = false;
						playerData.coins += rew.jum;
						break;
					case "ALWAYS_PERFECT":
						bOwnable = false;
						playerData.jumlahPowerUp[0] += rew.jum;
						break;
					case "ALL_MAX":
						bOwnable = false;
						playerData.jumlahPowerUp[1] += rew.jum;
						break;
				}
				// Owned items are appended without a duplicate check.
				if (bOwnable) {
					if (items == null) items = new List<string>();
					items.Add(itemData.Id);
				}
			}
		}
		PersistenceManager.GetInstance().Save();
	}

	/// <summary>
	/// Levels come from total exp. On a level-up, only the rewards of the level finally reached are
	/// granted, even when several levels are crossed at once.
	/// </summary>
	public static void ChangePlayerExp(int value) {
		playerData.exp += value;
		int prevLevel = playerData.level;
		playerData.level = ContentSettings.GetLevelBasedOnExp(playerData.exp);
		if( prevLevel < playerData.level) {
			bBarusanNaikLevel = true;
			// Level 3 unlocks multiplayer.
			if (playerData.level == 3)
				bBarusanDapetMultiplayer = true;
			rewardList.Clear();
			// The reward row is level - 1, clamped to the last row: level 4 uses row 3, and level
			// 12 with 10 rows uses row 9.
			int idx = (playerData.level >= ContentSettings.LevelProgressionData.Count) ? ContentSettings.LevelProgressionData.Count - 1 : playerData.level - 1;
			rewardList.AddRange(ContentSettings.LevelProgressionData[idx].RewardList);
			AddRewards(rewardList);
		}
		bDataSynched = false;
		PersistenceManager.GetInstance().Save();
	}

	/// <summary>
	/// Doesn't check ownership. Categories other than these three, such as HAT, change nothing but
	/// still save and return true.
	/// </summary>
	public static bool WearItem(ItemTypeData item) {
		bDataSynched = false;
		switch (item.Category) {
		case "HAIR":
			playerData.hairID = item.Id;
			break;
		case "BAJU":
			playerData.bodyID = item.Id;
			break;
		case "FACE_ACC":
			playerData.faceAccID = item.Id;
			break;
		}
		PersistenceManager.GetInstance().Save();
		return true;
	}

	public static bool BuySkillPoints(int amount = 1) {
		// The check uses the price at the new skill total, the price the skill panel shows. The
		// charge after the increment uses that same price.
		if (playerData.coins >= ContentSettings.GetSkillPrice(playerData.skillPoints + amount)) {
			// For amount > 1, only the single price at the final total is charged: from 3 points
			// buying 2 costs GetSkillPrice(5).
			playerData.skillPoints += amount;
			playerData.coins -= ContentSettings.GetSkillPrice(playerData.skillPoints);
			bDataSynched = false;
			PersistenceManager.GetInstance().Save();
			return true;
		}
		return false;
	}
	/// <summary>
	/// Coins are always deducted on success, but the id is recorded only when bAdd is set and the
	/// piece is not a paint.
	/// </summary>
	public static bool BuyFurniture(Furniture furniture, bool bAdd = false, bool bUnique = false) {
		if (playerData.coins >= furniture.price) {
			playerData.coins -= furniture.price;
			List<string> items = playerData.ownedFurnitures;
			if (items == null) items = new List<string>();
			if (furniture.tipePlacement != FurniturePlacement.PAINT && bAdd) items.Add(furniture.id);
			bDataSynched = false;
			PersistenceManager.GetInstance().Save();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Deducts the price and appends the id to its category list. Nothing prevents buying an owned
	/// item again.
	/// </summary>
	public static bool BuyItem(ItemTypeData item) {
		if (playerData.coins >= item.Price) {
			playerData.coins -= item.Price;
			List<string> items = null;
			switch(item.Category) {
			case "HAIR":
				items = playerData.ownedHairIds;
				break;
			case "BAJU":
				items = playerData.ownedBodyIds;
				break;
			case "FACE_ACC":
				items = playerData.ownedFaceAccIds;
				break;
			case "HAT":
				items = playerData.ownedHatIds;
				break;
			}
			if (items == null) items = new List<string>();
			items.Add(item.Id);
			bDataSynched = false;
			PersistenceManager.GetInstance().Save();
			return true;
		}
		return false;
	}

	/// <summary>
	/// LAIN2 maps to the owned rackets.
	/// </summary>
	public static List<string> GetPlayerInventory(InventoryCategoryType cat) {
		switch(cat) {
		case InventoryCategoryType.HAIR:
			return playerData.ownedHairIds;
		case InventoryCategoryType.FACE_ACC:
			return playerData.ownedFaceAccIds;
		case InventoryCategoryType.HAT:
			return playerData.ownedHatIds;
		case InventoryCategoryType.BAJU:
			return playerData.ownedBodyIds;
		case InventoryCategoryType.LAIN2:
			return playerData.ownedRacketIds;
		}
		// Unknown categories get a new empty list that is not part of playerData, so items added
		// to it are not kept.
		return new List<string>();
	}

    /// <summary>
    /// Subscribed to profile initialization by InitApplication. It starts the login and then hooks
    /// the same handlers.
    /// </summary>
    private static void LateLogin()
    {
        SoomlaProfile.Login(Provider.FACEBOOK);
        ProfileEvents.OnLoginFinished -= onLoginFinished;
        ProfileEvents.OnLoginFinished += onLoginFinished;
        ProfileEvents.OnLoginFailed -= onLoginFailed;
        ProfileEvents.OnLoginFailed += onLoginFailed;
        ProfileEvents.OnLoginCancelled -= onLoginCancelled;
        ProfileEvents.OnLoginCancelled += onLoginCancelled;
        ProfileEvents.OnGetContactsFinished -= onGetContactsFinished;
        ProfileEvents.OnGetContactsFinished += onGetContactsFinished;
    }

    /// <summary>
    /// Only starts a login. The result reaches the handlers hooked earlier.
    /// </summary>
    public static void RefreshLogin()
    {
        SoomlaProfile.Login(Provider.FACEBOOK);
    }

    /// <summary>
    /// genericAction is replaced before the online check, so an offline call still reports
    /// "onSynchFailed" to the new callback.
    /// </summary>
    public static void SynchData(Action<string> action=null, bool bSaveToOnline = true, bool bSynchAll = true) 
	{
		genericAction = action;
		if (bOnlineAvailable) {
			Manager<DataSynchronizer>.GetInstance(true).SynchData(saveGameData, onSynchDataFinished, bSynchAll, bSaveToOnline);
		} else {
			if (genericAction!=null) genericAction("onSynchFailed");
		}
	}

	public static void SynchFurnituresAndHouse(Action<string> action=null, bool bSaveToOnline = true, bool bSynchAll = true) 
	{
		genericAction = action;
		if (bOnlineAvailable) {
			// The callback reads the static genericAction when the result arrives, so a later call
			// that replaces it also redirects this result.
			Manager<DataSynchronizer>.GetInstance(true).SynchHouseData(houseSaveData, (res) => {
				if (genericAction != null) genericAction(res);
			},bSynchAll,bSaveToOnline);
		} else {
			if (genericAction!=null) genericAction("onSynchFailed");
		}
	}
	
	/// <summary>
	/// Pads saves made with fewer championships: missing match slots become null and missing win
	/// counters become 0. Longer lists are never trimmed.
	/// </summary>
	private static void UpdateSaveDataFormat()
	{
		if(playerData.matchesKejuaraan.Count < MatchManager.TotalMatches) {
			List<Match> addition = new List<Match>();
			// The padding goes into a separate list, so the loop bound, which reads Count on each
			// pass, stays fixed. With 20 stored and 24 expected, 4 nulls are added.
			for(int i=0; i < MatchManager.TotalMatches - playerData.matchesKejuaraan.Count; i++){
				addition.Add(null);
			}
			playerData.matchesKejuaraan.AddRange(addition);
		}
		
		if (playerData.kejuaraanWon.Count < MatchManager.KEJUARAANDUNIA_COUNT + MatchManager.KEJUARAAN_COUNT) {
			List<int> addition = new List<int>();
			for (int i = 0; i < MatchManager.KEJUARAANDUNIA_COUNT + MatchManager.KEJUARAAN_COUNT - playerData.kejuaraanWon.Count; i++){
				addition.Add(0);
			}
			playerData.kejuaraanWon.AddRange(addition);			
		}
		PersistenceManager.GetInstance().Save();
	}

	/// <summary>
	/// A non-VIP gets the default taunt words back, and a VIP gets the faster energy recharge.
	/// </summary>
	public static void RestoreIfNotPro() {
		if (!isPlayerPro()) playerData.SetDefaultWords();
		if (isPlayerPro()) ContentSettings.ENERGY_RECHARGE_TIMES = ContentSettings.ENERGY_RECHARGE_TIMES_VIP;
	}
}
