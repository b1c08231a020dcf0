using System;
using GooglePlayGames;

/// <summary>
/// The game's achievements on Google Play Games. An achievement's id on the service is its name.
/// </summary>
public class LeaderboardAchievementManager : Manager<LeaderboardAchievementManager> {
	public bool bLoggedIn {
		get { return PlayGamesPlatform.Instance.IsAuthenticated(); }
	}

	public void SignIn(Action<bool> callback) {
		PlayGamesPlatform.Instance.Authenticate(callback);
	}

	public void ShowAchievementUI(int code) {
		if (bLoggedIn) PlayGamesPlatform.Instance.ShowAchievementsUI();
	}

	public void AchieveSomething(Achievements achievement) {
		PlayGamesPlatform.Instance.ReportProgress(achievement.ToString(), 100, null);
	}
}
