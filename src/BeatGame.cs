using System;
using UnityEngine;

/// <summary>
/// The rhythm duel of the atomic shot. Beats numbered from minBeat come one after another; each
/// beat's marker travels to the zone in BEAT_TICKS ticks, and a tap while it is in the zone hits the
/// beat and ends the game. A tap outside the zone, or no tap, loses that beat and the next one
/// starts. onFinish gets whether it was won and the number of the beat hit (one past the last beat
/// played when none was): the fewer beats needed, the better. With a target (the attacker's number,
/// given to the defender) the game is won by needing no more beats than the target, and ends lost
/// once past it. The AI hits a beat with a chance growing with its skills; bMustWin makes the
/// attacker's AI hit the first beat and the defender's AI miss.
/// </summary>
public class BeatGame : MonoBehaviour {
	public Beat beat = new Beat();
	public UILabel beatLabel;

	const int BEAT_TICKS = 30;
	const int ZONE_TICKS = 5;
	const float BEAT_DISTANCE = 120;

	Action<bool, int> onFinish;
	bool bAI, bMustWin, bPlaying, bAIHits;
	float skills, tCurr;
	int count, maxBeat, target;

	public void InitGame(int minBeat, int maxBeat_, Action<bool, int> onFinish_, bool bAI_, float skills_, bool bMustWin_, int target_ = 0) {
		onFinish = onFinish_;
		bAI = bAI_;
		skills = skills_;
		bMustWin = bMustWin_;
		maxBeat = maxBeat_;
		target = target_;
		count = minBeat;
		tCurr = 0;
		bPlaying = true;
		StartBeat();
	}

	void StartBeat() {
		beat.timeStart = tCurr;
		beat.posX = -BEAT_DISTANCE;
		beat.posY = 0;
		beat.dX = BEAT_DISTANCE / BEAT_TICKS;
		beat.dY = 0;
		beat.bActive = true;
		bAIHits = bMustWin ? target == 0 : UnityEngine.Random.value < 0.3f + skills * 0.03f;
		beatLabel.text = count.ToString();
		Place(0);
	}

	void Place(float elapsed) {
		beat.beatSprite.xlocal = beat.posX + beat.dX * elapsed;
		beat.beatSprite.ylocal = beat.posY + beat.dY * elapsed;
	}

	bool InZone(float elapsed) {
		return Mathf.Abs(elapsed - BEAT_TICKS) <= ZONE_TICKS;
	}

	public void OnClick() {
		if (!bPlaying || bAI)
			return;
		if (InZone(tCurr - beat.timeStart))
			Finish(true);
		else
			NextBeat();
	}

	void NextBeat() {
		count++;
		if (count > maxBeat || (target > 0 && count > target))
			Finish(false);
		else
			StartBeat();
	}

	void Finish(bool bHit) {
		bPlaying = false;
		beat.bActive = false;
		onFinish(bHit && (target == 0 || count <= target), count);
	}

	void Update() {
		if (!bPlaying)
			return;
		tCurr += Time.deltaTime * Application.targetFrameRate;
		float elapsed = tCurr - beat.timeStart;
		Place(elapsed);
		if (bAI && bAIHits && elapsed >= BEAT_TICKS)
			Finish(true);
		else if (elapsed > BEAT_TICKS + ZONE_TICKS)
			NextBeat();
	}
}
