// Stands in for the Google Play Games services plugin: sign-in succeeds when a sign-in profile is set
// (the setting BADMINTON_PROFILE_ID), achievements are recorded and printed.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		readonly List<string> unlocked = new List<string>();
		bool authenticated;

		public void Authenticate(Action<bool> callback) {
			authenticated = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("BADMINTON_PROFILE_ID"));
			Console.WriteLine("[PlayGames] sign-in " + (authenticated ? "succeeded" : "failed"));
			if (callback != null) callback(authenticated);
		}

		public bool IsAuthenticated() {
			return authenticated;
		}

		/// <summary>Progress 100 unlocks the achievement; needs a signed-in player.</summary>
		public void ReportProgress(string achievementId, double progress, Action<bool> callback) {
			if (authenticated && progress >= 100 && !unlocked.Contains(achievementId)) {
				unlocked.Add(achievementId);
				Console.WriteLine("[PlayGames] achievement unlocked: " + achievementId);
			}
			if (callback != null) callback(authenticated);
		}

		public void ShowAchievementsUI() {
			Console.WriteLine("[PlayGames] achievements: " + string.Join(", ", unlocked));
		}
	}
}
