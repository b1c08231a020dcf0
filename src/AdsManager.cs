using System;
using Pokkt;

/// <summary>
/// The videos, through the Pokkt ad network. A rewarded video and a plain one play on their own
/// screens (the network's placements); IsVideoReady asks for the rewarded one.
/// </summary>
public static class AdsManager {
	const string REWARDED_SCREEN = "RewardedVideo";
	const string VIDEO_SCREEN = "Video";

	public static void Init() {
		PokktManager.Init();
	}

	public static bool IsVideoReady() {
		return PokktManager.IsVideoReady(REWARDED_SCREEN);
	}

	/// <summary>
	/// Exactly one of the three callbacks runs, with the screen's name.
	/// </summary>
	public static void PlayVideo(bool bRewarded, Action<string> onCompleted, Action<string> onSkipped, Action<string> onFailed) {
		PokktManager.PlayVideo(bRewarded ? REWARDED_SCREEN : VIDEO_SCREEN, onCompleted, onSkipped, onFailed);
	}
}
