using UnityEngine;

/// <summary>
/// A minigame's fill bar at a screen position; fillValue runs from 0 (empty) to 1 (full) and shows as
/// the bar sprite's fill (a value past 1 shows full).
/// </summary>
public class Fillbar : MonoBehaviour {
	public UI2DSprite bar;
	float fill;

	public float x {
		get { return transform.position.x; }
		set { Vector3 p = transform.position; transform.position = new Vector3(value, p.y, p.z); }
	}

	public float y {
		get { return transform.position.y; }
		set { Vector3 p = transform.position; transform.position = new Vector3(p.x, value, p.z); }
	}

	public float fillValue {
		get { return fill; }
		set {
			fill = value;
			bar.fillAmount = Mathf.Clamp01(value);
		}
	}
}
