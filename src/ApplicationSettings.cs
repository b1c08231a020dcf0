/*
 * Process-wide static volumeMusic and volumeSFX levels, both starting at 1.
 */
using UnityEngine;

public static class ApplicationSettings  {

	public static float volumeMusic = 1.0f;
	public static float volumeSFX = 1.0f;
}
