using UnityEngine;

/// <summary>
/// A minigame's fill bar at a screen position; fillValue runs from 0 (empty) to 1 (full) and shows as
/// the bar sprite's fill (a value past 1 shows full).
/// </summary>
public class Fillbar : CScreenObject {
	public UI2DSprite bar;
	float fill;

	public float fillValue {
		get { return fill; }
		set {
			fill = value;
			bar.fillAmount = Mathf.Clamp01(value);
		}
	}
}
