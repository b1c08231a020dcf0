using System;

/// <summary>
/// The game's leaderboards and achievements on the game service.
/// </summary>
public class LeaderboardAchievementManager : Manager<LeaderboardAchievementManager> {
	public bool bLoggedIn;

	public void SignIn(Action<bool> callback) {
		throw new System.NotImplementedException("skeleton");
	}

	public void ShowAchievementUI(int code) {
		throw new System.NotImplementedException("skeleton");
	}

	public void AchieveSomething(Achievements achievement) {
		throw new System.NotImplementedException("skeleton");
	}
}
