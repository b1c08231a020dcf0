// The service managers the main menu and match scenes hold: the game server's client, the
// achievements and the local notifications. The preloader creates them when the sign-in chain
// first needs them.
public static partial class Scenes
{
	static partial void BuildServices()
	{
		Add<DataSynchronizer>("DataSynchronizer");
		Add<LeaderboardAchievementManager>("LeaderboardAchievementManager");
		Add<UTNotificationManager>("UTNotificationManager");
	}
}
