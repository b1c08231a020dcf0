using System;
using UnityEngine;

/// <summary>
/// The rhythm duel of the atomic shot: one player hits the beats; at the end onFinish gets whether
/// it was won and how many beats were hit.
/// </summary>
public class BeatGame : MonoBehaviour {
	public void InitGame(int minBeat, int maxBeat, Action<bool, int> onFinish, bool bAI, float skills, bool bMustWin, int target = 0) {
		throw new System.NotImplementedException("skeleton");
	}
}
