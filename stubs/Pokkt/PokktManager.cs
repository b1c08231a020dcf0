// Stands in for the Pokkt ads SDK: toasts are printed; a rewarded video is ready once the
// SDK is initialized and plays to completion at once. The setting BADMINTON_ADS=none makes none ready.
using System;

namespace Pokkt
{
	public static class PokktManager
	{
		static bool initialized;

		public static void ShowToast(string message) {
			Console.WriteLine("[Pokkt] toast: " + message);
		}

		public static void Init() {
			initialized = true;
		}

		public static bool IsVideoReady(string screenName) {
			return initialized && Environment.GetEnvironmentVariable("BADMINTON_ADS") != "none";
		}

		/// <summary>Plays the screen's video: completed when one is ready, failed otherwise.</summary>
		public static void PlayVideo(string screenName, Action<string> onCompleted, Action<string> onSkipped, Action<string> onFailed) {
			if (!IsVideoReady(screenName)) {
				Console.WriteLine("[Pokkt] no video ready for " + screenName);
				if (onFailed != null) onFailed(screenName);
				return;
			}
			Console.WriteLine("[Pokkt] video played to the end: " + screenName);
			if (onCompleted != null) onCompleted(screenName);
		}
	}
}
