/*
 * Declares the game's shared enums, one struct and a class of string constants, plus interface and
 * delegate shapes for the Google, Facebook and ads plugin namespaces. None of it runs logic, so
 * behaviour depends only on the numbers and member order fixed here. Enums with explicit numbers
 * keep their values if members move. Enums without them count from 0 in declaration order, so
 * inserting or reordering a member shifts every later value and any integer already stored or
 * cast. Several enums reuse a member name with a different number, so converting between them must
 * go by name rather than by integer.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Values run 0 to 52 with no gaps. The trophies are not one block: 32 to 39 and 44 to 52 are split
/// by the four window variants at 40 to 43, so a range test for trophies needs both spans.
/// </summary>
public enum FurnitureIds {
	AC = 0,
	BED = 1,
	BOOKS = 2,
	DRAWER = 3,
	FAN = 4,
	FLOWER1 = 5,
	FLOWER2 = 6,
	FLOWER3 = 7,
	KULKAS = 8,
	LAMPUBELAJAR = 9,
	LAMPUBERDIRI = 10,
	LAMPUDUDUK = 11,
	LOKER = 12,
	NAKAS = 13,
	PLANT1 = 14,
	PLANT2 = 15,
	POORBIKE = 16,
	POORSTORAGE = 17,
	POORWEIGHT = 18,
	POSTER = 19,
	RANJANGBESI = 20,
	RICHBIKE = 21,
	RICHCOFFETABLE = 22,
	RICHSTORAGE = 23,
	RICHWEIGHT = 24,
	ROUNDWINDOW = 25,
	SPRINGBED = 26,
	TABLE = 27,
	TREADMILL = 28,
	TV = 29,
	WINDOW = 30,
	SHELF = 31,
	TROPHY_KAMPUNG = 32,
	TROPHY_KOTA = 33,
	TROPHY_DAERAH = 34,
	TROPHY_NASIONAL = 35,
	TROPHY_BRA = 36,
	TROPHY_USA = 37,
	TROPHY_RUS = 38,
	TROPHY_GER = 39,
	WINDOW_NOON = 40,
	WINDOW_MALAM = 41,
	ROUNDWINDOW_NOON = 42,
	ROUNDWINDOW_MALAM = 43,
	TROPHY_UK = 44,
	TROPHY_IND = 45,
	TROPHY_THA = 46,
	TROPHY_JAP = 47,
	TROPHY_MAY = 48,
	TROPHY_INA = 49,
	TROPHY_KOR = 50,
	TROPHY_DEN = 51,
	TROPHY_CHN = 52
}

/// <summary>
/// Numbered 0 to 3 explicitly, so code that stores or casts these values is unaffected by
/// reordering the lines.
/// </summary>
public enum FurniturePlacement {
	GROUND = 0, 
	WALL = 1, 
	ONTOP = 2, 
	PAINT = 3
}

public enum GameService {
	GOOGLEPLAY = 0,
	GAMECENTER = 1,
	AMAZON = 2
}

/// <summary>
/// Has no explicit numbers, so GAME_STATE_PAUSE is 0 and GAME_STATE_END is 5, and the default value
/// of a field of this type is GAME_STATE_PAUSE.
/// </summary>
public enum GameStateType {
	GAME_STATE_PAUSE, GAME_STATE_PREPARE, GAME_STATE_WAITFORSERVE, GAME_STATE_PLAY, GAME_STATE_EJEK2AN, GAME_STATE_END
}

/// <summary>
/// ALL is 2 and follows the two single genders, so a check such as value &lt;= GIRL selects exactly
/// BOY and GIRL.
/// </summary>
public enum GenderType {
	BOY, GIRL, ALL
}

/// <summary>
/// 34 members numbered 0 to 33 without gaps, so a count of hair styles can be taken as the highest
/// value plus one.
/// </summary>
public enum HairIds
{
	HAIR_AFRO=0,
	HAIR_ANIME=1,
	HAIR_BENIMARU = 2,
	HAIR_BOB = 3,
	HAIR_BOB2 = 4,
	HAIR_BUNDERJABRIK = 5,
	HAIR_BUZZCUT = 6,
	HAIR_CANDY2=7,
	HAIR_CEPOL2 = 8,
	HAIR_HAIRCEPOLATAS = 9,
	HAIR_DOBELPONYTAIL = 10,
	HAIR_DOBELDRAGON = 11,
	HAIR_EMO = 12,
	HAIR_FONZ = 13,
	HAIR_FROZEN = 14,
	HAIR_GEEK = 15,
	HAIR_GUNDUL = 16,
	HAIR_JAMBUL = 17,
	HAIR_KEN = 18,
	HAIR_KRIWUL = 19,
	HAIR_KUNCUNG = 20,
	HAIR_MIKU = 21,
	HAIR_PANJANGGELOMBANG = 22,
	HAIR_PANJANGKERITING = 23,
	HAIR_PANJANGLURUS = 24,
	HAIR_PENDEK = 25,
	HAIR_PONY = 26,
	HAIR_PONYTAIL = 27,
	HAIR_PUNK = 28,
	HAIR_PUNKJET = 29,
	HAIR_RASTA = 30,
	HAIR_SAIYAN = 31,
	HAIR_SAMURAI = 32,
	HAIR_SPUNKY = 33
}

/// <summary>
/// A value type: assigning it or passing it by value copies all six fields, so a change made to a
/// copy does not reach the original. Its default has every flag false and both floats 0.
/// </summary>
public struct HitSettings
{
	public bool active;
	public bool bLockedCanHit;
	public float lockedAngle;
	public float lockedForce;
	public bool bSmash;
	public bool bMaxSpeed;
}

/// <summary>
/// HAIR, FACE_ACC, BAJU and LAIN2 share the numbers 0, 2, 3 and 4 with ShopCategoryType, but slot 1
/// is HAT here and COIN there. HAT is 1 here and 5 there, so an integer cast between the two enums
/// maps HAT wrongly.
/// </summary>
public enum InventoryCategoryType {
	HAIR,
	HAT,
	FACE_ACC, 
	BAJU, 
	LAIN2,
	SKILLS,
	WORDS,
	PANTS
}

public enum KejuaraanNodeType {NODE_JOIN, NODE_TROPHY, NODE_MATCH, NODE_LOCK, NODE_NONE}
public enum KejuaraanStatus {AVAILABLE, LOCKED, COMPLETE_WON, LOST, PLAYING}

/// <summary>
/// Implicit numbering makes ALWAYS_PERFECT 3 and ALL_MAX 4, while PowerUpType gives the same names
/// 0 and 1, so the two enums cannot be converted by casting.
/// </summary>
public enum Lain2Ids
{
	WATER_BOTTLE,
	SKILL_POINTS,
	SPECIAL_ATTACK,
	ALWAYS_PERFECT,
	ALL_MAX,
	COIN,
	VIP,
	VIDEO_REWARD
}

/// <summary>
/// Its only member, SURVIVAL_MODE, is 0.
/// </summary>
public enum Leaderboards
{
	SURVIVAL_MODE
}

/// <summary>
/// Both arm enums have the same layout (NONE 0, POLOS 1, STRIP2 2), and NONE is also the default
/// value of a field of either type.
/// </summary>
public enum LenganKananIds {NONE = 0, POLOS, STRIP2}
public enum LenganKiriIds {NONE = 0, POLOS, STRIP2}

/// <summary>
/// Numbered 0 to 5 without gaps.
/// </summary>
public enum MataType
{
	NORMAL = 0,
	KACA = 1,
	MARAH = 2,
	MEREM = 3,
	NANGIS = 4,
	SAKIT = 5
}

public enum MatchPanelType {WON, PLAYABLE, LOCKED}
/// <summary>
/// Has the same members in the same order as BuluTangkisAPI.Models.MatchStatus, so an integer cast
/// between the two keeps each name, though the compiler treats them as unrelated types.
/// </summary>
public enum MatchStatus {PLAYABLE, LOCKED, FINISHED, HIDDEN}

public enum MenuType {MAIN_MENU, KEJUARAAN, MULTI, SHOP, CUSTOM, WORLD_SERIES, ROOM}
public enum MultiplayerButtonType { MATCH, FRIENDS, LEADERBOARD }

/// <summary>
/// Numbered 0 to 6 without gaps.
/// </summary>
public enum MulutType
{
	NORMAL = 0,
	GUYU = 1,
	HOEK = 2,
	MEWEK = 3,
	MRINGIS = 4,
	MURKA = 5,
	OHOK = 6
}

public enum PinButtonType {ACCEPTNPLAY, REJECT, RECHALLENGE, DELETE, GETREWARD, SHARE}
public enum PinType {TANTANGAN_BARU, LAGI_NUNGGU, MENANG, KALAH, REJECT}

public enum PlayerAnimationState {IDLE, WALK, HIT, FALL_F, FALL_B, KETUTUK}

public enum PlayerHitResult { SUCCESS, MISS, TOO_FAR }

/// <summary>
/// Explicitly numbered 0 to 3, unlike the implicit values of the same names in Lain2Ids.
/// </summary>
public enum PowerUpType
{
	ALWAYS_PERFECT = 0,
	ALL_MAX = 1,
	BANANA_PEEL = 2,
	ALWAYS_HIT = 3
}

public enum RoomObjectActionType {DISABLED, STATIC, ALLOWED_TO_MOVE, MENU}

public enum ShopCategoryType {
	HAIR, 
	COIN, 
	FACE_ACC, 
	BAJU, 
	LAIN2,
	HAT
}

/// <summary>
/// Boy and girl voices share one layout 11 apart: BOYHIT_2 is 6 and GIRLHIT_2 is 17 (6 + 11). The
/// special-attack pair breaks this, at 32 and 33. Numbers run 0 to 48 with no gaps.
/// </summary>
public enum SoundFXType
{
	BOYPUKUL_LOW1 = 0,
	BOYPUKUL_LOW2 = 1,
	BOYPUKUL_LOW3 = 2,
	BOYPUKUL_HIGH1 = 3,
	BOYPUKUL_HIGH2 = 4,
	BOYHIT_1 = 5,
	BOYHIT_2 = 6,
	BOYHIT_3 = 7,
	BOYWIN_1 = 8,
	BOYWIN_2 = 9,
	BOYWIN_3 = 10,
	GIRLPUKUL_LOW1 = 11,
	GIRLPUKUL_LOW2 = 12,
	GIRLPUKUL_LOW3 = 13,
	GIRLPUKUL_HIGH1 = 14,
	GIRLPUKUL_HIGH2 = 15,
	GIRLHIT_1 = 16,
	GIRLHIT_2 = 17,
	GIRLHIT_3 = 18,
	GIRLWIN_1 = 19,
	GIRLWIN_2 = 20,
	GIRLWIN_3 = 21,
	SWINGHITCOCK_1 = 22,
	SWINGHITCOCK_2 = 23,
	SWINGHITCOCK_3 = 24,
	HITCOCK_1 = 25,
	HITCOCK_2 = 26,
	LAUNCH_MISSILE = 27,
	GROUND_EXPLOSION = 28,
	GENERAL_HIT = 29,
	DIZZY = 30,
	HIT_LOW = 31,
	SPECIALATTACK_BOY = 32,
	SPECIALATTACK_GIRL = 33,
	CHARGE_POWERUP = 34,
	LEVEL_UP = 35,
	KALAH_KEJUARAAN = 36,
	KALAH_PERTANDINGAN = 37,
	MENANG_KEJUARAAN = 38,
	MENANG_PERTANDINGAN = 39,
	APPLAUDING = 40,
	/// <summary>
	/// From here on values come from implicit increment, so SWIPE1 is 41 only because APPLAUDING is
	/// 40. Inserting a member above it shifts the whole tail.
	/// </summary>
	SWIPE1,
	SWIPE2,
	HIT1,
	HIT2,
	SWIPE_PLAY_2,
	SWIPE_PLAY_3,
	SWIPE_SPECIAL_1,
	SWIPE_SPECIAL_2
}

/// <summary>
/// NONE is 0, so a field of this type that is never set means no special attack.
/// </summary>
public enum SpecialAttackType {NONE = 0, ATOMIC_SHOT = 1, SUPER_LOB = 2, BATTLE_ROYALE = 3}

public enum SpriteCategory
{
	HAIR,
	FACE_ACC,
	BODY,
	LENGAN_KIRI,
	LENGAN_KANAN,
	RAKET
}
public enum SubRotatorType {WAITING, PLEASE_CONNECT, VIP_OFFER, ADS_OFFER, INVITE_OFFER, LIKE_OFFER, RATING_OFFER}

/// <summary>
/// The semicolon after the closing brace is an empty declaration that C# accepts and ignores.
/// </summary>
public enum TEXT_ID { 
	TXT_GETREADY = 0, 
	TXT_SERVE_HUMAN = 1, 
	TXT_SERVE_CPU = 2, 
	TXT_MASUK = 3, 
	TXT_KELUAR = 4, 
	TXT_PLAYER_MENANG = 5,
	TXT_PLAYER_KALAH = 6
};

/// <summary>
/// Numbered 0 to 7 without gaps.
/// </summary>
public enum UIType
{
	COMMON_DIALOGWINDOW = 0,
	INGAME_MENU = 1,
	TOURNEY_RESULT = 2,
	LEVEL_UP = 3,
	IAP_POPUP = 4,
	CONFIG_MENU = 5,
	VIP_OFFER = 6,
	ADS_OFFER = 7
}

/// <summary>
/// 16 values, 0 to 15, not grouped by pattern: the plain, stripe and box colours are spread across
/// the range, so no range test selects one family.
/// </summary>
public enum WallIds
{
	PLAIN_GREY = 0,
	PLAIN_GREEN = 1,
	PLAIN_ORANGE = 2,
	STRIPES_ORANGE = 3,
	STRIPES_GREEN = 4,
	KOTAK2_BIRU = 5,
	KOTAK2_KUNING = 6,
	STRIPES2LAYER_BIRU = 7,
	STRIPES2LAYER_GREEN = 8,
	STRIPES2LAYER_PURPLE = 9,
	PLAIN_BLUE = 10,
	STRIPES_BLUE = 11,
	STRIPES_PURPLE = 12,
	KOTAK2_GREEN = 13,
	KOTAK2_ORANGE = 14,
	STRIPES2LAYER_RED = 15
}

//Namespace AnimationOrTween
namespace AnimationOrTween
{
	/// <summary>
	/// Reverse and Forward are -1 and 1, so negating the integer of one gives the other, while
	/// Toggle is 0.
	/// </summary>
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
	/// <summary>
	/// Uses the same signs as Direction: the reverse case is -1 and the forward case is 1, so their
	/// integer values line up when compared across the two enums.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}

/// <summary>
/// Each value is a distinct single bit (1, 2, 4), so a bitwise OR of two of them equals none of the
/// named members.
/// </summary>
public enum SaveMode
{
	SAVE_ALWAYS = 1,
	SAVE_MOSTLY = 2,
	SAVE_NEVER = 4
}

//Namespace BuluTangkisAPI.Models
namespace BuluTangkisAPI.Models
{
	public enum MatchStatus {PLAYABLE, LOCKED, FINISHED, HIDDEN}
}

//Namespace Com.Google.Android.Gms.Common.Api
namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		Status getStatus();
	}

	/// <summary>
	/// The constraint limits callbacks to types that implement Result, so every result handed to
	/// onResult exposes getStatus.
	/// </summary>
	public interface ResultCallback<R>
		where R : Result
	{
		void onResult(R result);
	}
}

//Namespace Com.Google.Android.Gms.Games.Stats
namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats
	{
		global::Com.Google.Android.Gms.Common.Api.PendingResult<global::Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient apiClient, bool forceReload);
	}
	/// <summary>
	/// Because it extends Result, a handler gets both getStatus and getPlayerStats from one object.
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : global::Com.Google.Android.Gms.Common.Api.Result
	{
		global::Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
	}
}

//Namespace DustinHorne.Json.Examples
namespace DustinHorne.Json.Examples
{
	public enum JNObjectType {BaseClass, SubClass}
}

//Namespace Facebook.Unity
namespace Facebook.Unity
{
	/// <summary>
	/// The IResult constraint means every delegate instance can read Error, Cancelled and the raw
	/// and parsed result.
	/// </summary>
	public delegate void FacebookDelegate<T>(T result) where T : IResult;
	public enum FacebookUnityPlatform
	{
		Unknown = 0,
		Android = 1,
		IOS = 2,
		WebGL = 3,
		WebPlayer = 4,
	}
	public delegate void HideUnityDelegate(bool isUnityShown);
	public enum HttpMethod
	{
		GET,
		POST,
		DELETE,
	}
	public interface IAccessTokenRefreshResult : IResult
	{
		AccessToken AccessToken {get;}
	}
	public interface IAppLinkResult : IResult
	{
		string Url {get;}
		string TargetUrl {get;}
		string Ref {get;}
		global::System.Collections.Generic.IDictionary<string, object> Extras {get;}
	}
	public interface IAppRequestResult : IResult
	{
		string RequestID {get;}
		global::System.Collections.Generic.IEnumerable<string> To {get;}
	}
	public interface IGraphResult : IResult
	{
		global::System.Collections.Generic.IList<object> ResultList {get;}
		global::UnityEngine.Texture2D Texture {get;}
	}
	public interface IGroupCreateResult : IResult
	{
		string GroupId {get;}
	}
	internal interface IInternalResult : IResult
	{
		string CallbackId {get;}
	}
	public interface ILoginResult : IResult
	{
		AccessToken AccessToken {get;}
	}
	/// <summary>
	/// Base shape shared by every result interface in this namespace. The more specific interfaces
	/// only add fields such as PostId or AccessToken.
	/// </summary>
	public interface IResult
	{
		string Error {get;}
		global::System.Collections.Generic.IDictionary<string, object> ResultDictionary {get;}
		string RawResult {get;}
		bool Cancelled {get;}
	}
	public interface IShareResult : IResult
	{
		string PostId {get;}
	}
	public delegate void InitDelegate ();
	public enum OGActionType
	{
		SEND,
		ASKFOR,
		TURN,
	}
	public enum ShareDialogMode
	{
		AUTOMATIC,
		NATIVE,
		WEB,
		FEED,
	}
}

//Namespace Facebook.Unity.Mobile
namespace Facebook.Unity.Mobile
{
	internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
	{
		void OnAppInviteComplete(string message);
		void OnFetchDeferredAppLinkComplete(string message);
		void OnRefreshCurrentAccessTokenComplete(string message);
	}
}

//Namespace Facebook.Unity.Mobile.Android
namespace Facebook.Unity.Mobile.Android
{
	/// <summary>
	/// The generic overload takes no arguments and returns a value. The other passes a params array
	/// and returns nothing.
	/// </summary>
	internal interface IAndroidJavaClass
	{
		T CallStatic<T>(string methodName);
		void CallStatic(string methodName, params object[] args);
	}
}

//Namespace GoogleMobileAds.Api
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown = 0,
		Male = 1,
		Female = 2,
	}
	public interface ICustomInAppPurchase
	{
		string ProductId {get;}
		void RecordResolution(PurchaseResolutionType resolution);
	}
	public interface ICustomInAppPurchaseProcessor
	{
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}
	public interface IDefaultInAppPurchaseProcessor
	{
		string AndroidPublicKey {get;}
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
	}
	public interface IInAppPurchaseResult
	{
		string ProductId {get;}
		void FinishPurchase();
	}
	public enum NativeAdType {CustomTemplate}
	public enum PurchaseResolutionType
	{
		Failure = 0,
		Success = 1,
		Cancelled = 2,
		InvalidProduct = 3,
	}
}

//Namespace GoogleMobileAds.Common
namespace GoogleMobileAds.Common
{
	internal interface IAdLoaderClient
	{
		event global::System.EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event global::System.EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		void LoadAd(global::GoogleMobileAds.Api.AdRequest request);
	}
	internal interface ICustomNativeTemplateClient
	{
		string GetTemplateId();
		byte[] GetImageByteArray(string key);
		global::System.Collections.Generic.List<string> GetAvailableAssetNames();
		string GetText(string key);
		void PerformClick(string assetName);
		void RecordImpression();
	}
	/// <summary>
	/// The two creation overloads differ only in placement: one takes an AdPosition and the other
	/// takes explicit x and y coordinates.
	/// </summary>
	internal interface INativeExpressAdClient
	{
		event global::System.EventHandler<global::System.EventArgs> OnAdLoaded;
		event global::System.EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event global::System.EventHandler<global::System.EventArgs> OnAdOpening;
		event global::System.EventHandler<global::System.EventArgs> OnAdClosed;
		event global::System.EventHandler<global::System.EventArgs> OnAdLeavingApplication;
		void CreateNativeExpressAdView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);
		void CreateNativeExpressAdView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, int x, int y);
		void LoadAd(GoogleMobileAds.Api.AdRequest request);
		void ShowNativeExpressAdView();
		void HideNativeExpressAdView();
		void DestroyNativeExpressAdView();
	}
}

//Namespace GooglePlayGames
namespace GooglePlayGames
{
	internal interface IClientImpl
	{
		GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();
		GooglePlayGames.TokenClient CreateTokenClient(string playerId, bool reset);
		void GetPlayerStats(global::System.IntPtr apiClientPtr, global::System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);
	}
	internal delegate void ReportProgress(string id, double progress, global::System.Action<bool> callback);
	/// <summary>
	/// GetEmail has a direct form returning a string and a callback form that also reports a status
	/// code.
	/// </summary>
	internal interface TokenClient
	{
		string GetEmail();
		void GetEmail(global::System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, string> callback);
		string GetAccessToken();
		void GetIdToken(string serverClientId, global::System.Action<string> idTokenCallback);
		void SetRationale(string rationale);
	}
}

//Namespace GooglePlayGames.BasicApi
namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// ReadCacheOrNetwork is 0 and therefore the default value.
	/// </summary>
	public enum DataSource {ReadCacheOrNetwork, ReadNetworkOnly}
}


/// <summary>
/// Every member is a const string, so code in another assembly that reads one keeps the value it
/// was compiled with until it is rebuilt.
/// </summary>
public static class bulutangkis
{
	public const string achievement_state_champion = "YOUR_STATE_CHAMPION_ACHIEVEMENT_ID";
	public const string achievement_village_champion = "YOUR_VILLAGE_CHAMPION_ACHIEVEMENT_ID";
	public const string achievement_national_champion = "YOUR_NATIONAL_CHAMPION_ACHIEVEMENT_ID";
	public const string achievement_city_champion = "YOUR_CITY_CHAMPION_ACHIEVEMENT_ID";
	public const string leaderboard_the_toughest_player = "YOUR_TOUGHEST_PLAYER_LEADERBOARD_ID";
	public const string leaderboard_survival_mode = "YOUR_SURVIVAL_MODE_LEADERBOARD_ID";
	public const string achievement_combo_master = "YOUR_COMBO_MASTER_ACHIEVEMENT_ID";
	public const string achievement_learned_them_all = "YOUR_LEARNED_THEM_ALL_ACHIEVEMENT_ID";
}
