using UnityEngine;

/// <summary>
/// Remembers a sprite's own colour, so a tint can be applied relative to it ("nocolour" sprites of
/// the backgrounds and the championship map).
/// </summary>
public class ColorBack : MonoBehaviour {
	public Color oriColor = Color.white;

	void Awake() {
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		if (spr != null) oriColor = spr.color;
	}
}
