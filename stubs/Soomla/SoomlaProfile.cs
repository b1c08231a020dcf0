// Stands in for the Soomla Profile social sign-in SDK (Facebook login, contacts, story dialogs).
// The signed-in profile is the setting BADMINTON_PROFILE_ID (and BADMINTON_PROFILE_NAME); with no id
// set, login fails. A provider that logged in is kept in the prefs (the data folder) and logged back
// in when the SDK initializes, as the SDK does at a later start. Contacts are the other players the
// game server stand-in knows. Events are raised on a later frame, as the SDK's native callbacks
// arrive, so handlers hooked right after a call still receive them.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Soomla.Profile
{
	public enum Provider { FACEBOOK }

	public enum SocialActionType { UPDATE_STORY }

	public class UserProfile
	{
		public string ProfileId;
		public string Username;
		public Dictionary<string, string> Extra = new Dictionary<string, string>();
	}

	public class SocialPageData<T>
	{
		public List<T> PageData = new List<T>();
	}

	public static class ProfileEvents
	{
		public static Action OnSoomlaProfileInitialized;
		public static Action<UserProfile, bool, string> OnLoginFinished;
		public static Action<Provider, string, bool, string> OnLoginFailed;
		public static Action<Provider, bool, string> OnLoginCancelled;
		public static Action<Provider, SocialPageData<UserProfile>, string> OnGetContactsFinished;
		public static Action<Provider, SocialActionType, string> OnSocialActionFinished;
	}

	public static class SoomlaProfile
	{
		const string LoggedInKey = "soomla.profile.loggedIn";
		static UserProfile loggedIn;
		static bool initializing;
		static readonly List<Action> pending = new List<Action>();

		public static bool nativeModulesInitialized { get; private set; }

		public static void Initialize() {
			if (initializing) return;
			initializing = true;
			Later(() => {
				initializing = false;
				nativeModulesInitialized = true;
				if (ProfileEvents.OnSoomlaProfileInitialized != null) ProfileEvents.OnSoomlaProfileInitialized();
				if (PlayerPrefs.HasKey(LoggedInKey)) Login((Provider)Enum.Parse(typeof(Provider), PlayerPrefs.GetString(LoggedInKey)));
			});
		}

		public static void Login(Provider provider) {
			string id = Environment.GetEnvironmentVariable("BADMINTON_PROFILE_ID");
			string name = Environment.GetEnvironmentVariable("BADMINTON_PROFILE_NAME");
			if (string.IsNullOrEmpty(id)) {
				loggedIn = null;
				Later(() => { if (ProfileEvents.OnLoginFailed != null) ProfileEvents.OnLoginFailed(provider, "no profile set (BADMINTON_PROFILE_ID)", false, ""); });
				return;
			}
			var profile = new UserProfile { ProfileId = id, Username = string.IsNullOrEmpty(name) ? id : name };
			profile.Extra["access_token"] = IssueToken(profile);
			loggedIn = profile;
			PlayerPrefs.SetString(LoggedInKey, provider.ToString());
			Later(() => { if (ProfileEvents.OnLoginFinished != null) ProfileEvents.OnLoginFinished(profile, false, ""); });
		}

		public static bool IsLoggedIn(Provider provider) {
			return loggedIn != null;
		}

		/// <summary>The other players the game server stand-in knows, in one page.</summary>
		public static void GetContacts(Provider provider) {
			if (loggedIn == null) return;
			var page = new SocialPageData<UserProfile>();
			foreach (var p in new GameServer().ListPlayers())
				if (p.SocialId != loggedIn.ProfileId)
					page.PageData.Add(new UserProfile { ProfileId = p.SocialId, Username = p.Name });
			Later(() => { if (ProfileEvents.OnGetContactsFinished != null) ProfileEvents.OnGetContactsFinished(provider, page, ""); });
		}

		/// <summary>Shows the story dialog; a signed-in player always posts it.</summary>
		public static void UpdateStoryDialog(Provider provider, string name, string caption, string description, string link, string pictureUrl, string payload) {
			if (!IsLoggedIn(provider)) {
				Console.WriteLine("[SoomlaProfile] story dialog needs a login: " + name);
				return;
			}
			Console.WriteLine("[SoomlaProfile] story posted: " + name + " | " + caption + " | " + description + " | " + link);
			Later(() => { if (ProfileEvents.OnSocialActionFinished != null) ProfileEvents.OnSocialActionFinished(provider, SocialActionType.UPDATE_STORY, payload); });
		}

		// The access token carries the profile it was issued for, so the server stand-in can tell
		// whose it is, as the real server asks the social network.
		static string IssueToken(UserProfile p) {
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(p.ProfileId + "\n" + p.Username));
		}

		internal static UserProfile ReadToken(string token) {
			try {
				string[] parts = Encoding.UTF8.GetString(Convert.FromBase64String(token ?? "")).Split('\n');
				if (parts.Length != 2 || parts[0].Length == 0) return null;
				return new UserProfile { ProfileId = parts[0], Username = parts[1] };
			} catch (FormatException) {
				return null;
			}
		}

		// Queues an event for the next frame; a kept object's Update raises it, as the SDK's own
		// receiver object does.
		static void Later(Action a) {
			pending.Add(a);
			if (receiver == null) {
				receiver = new GameObject("SoomlaProfile").AddComponent<ProfileEventReceiver>();
				UnityEngine.Object.DontDestroyOnLoad(receiver);
			}
		}

		static ProfileEventReceiver receiver;

		class ProfileEventReceiver : MonoBehaviour
		{
			void Update() {
				var now = pending.ToArray();
				pending.Clear();
				foreach (var a in now) a();
			}
		}
	}
}
