using UnityEngine;

/// <summary>
/// Makes the SpriteRenderer beside it blink between two colours, each held for a number of ticks
/// (UpdateBlinker is fed the same ticks as the shuttle). With bOnce it stops after one round. Turning
/// it off gives the sprite back the colour it had when the blink began.
/// </summary>
public class Blinker : MonoBehaviour {
	SpriteRenderer spr;
	Color color1, color2, oriColor;
	int ticksPerColor;
	bool bOnce, bBlinking;
	float t;

	void Awake() {
		spr = GetComponent<SpriteRenderer>();
	}

	public void SetBlink(Color color1_, Color color2_, int ticksPerColor_, bool bOnce_) {
		if (!bBlinking) oriColor = spr.color;
		color1 = color1_;
		color2 = color2_;
		ticksPerColor = Mathf.Max(1, ticksPerColor_);
		bOnce = bOnce_;
		t = 0;
		bBlinking = true;
		spr.color = color1;
	}

	public void TurnBlinkOff() {
		if (!bBlinking) return;
		bBlinking = false;
		spr.color = oriColor;
	}

	public void UpdateBlinker(float dt) {
		if (!bBlinking) return;
		t += dt;
		int phase = (int)(t / ticksPerColor);
		if (bOnce && phase >= 2) {
			TurnBlinkOff();
			return;
		}
		spr.color = (phase % 2 == 0) ? color1 : color2;
	}
}
