using System;

/// <summary>
/// The rewarded videos.
/// </summary>
public static class AdsManager {
	public static void Init() {
		Pokkt.PokktManager.Init();
	}

	public static bool IsVideoReady() {
		throw new System.NotImplementedException("skeleton");
	}

	public static void PlayVideo(bool bRewarded, Action<string> onCompleted, Action<string> onSkipped, Action<string> onFailed) {
		throw new System.NotImplementedException("skeleton");
	}
}
