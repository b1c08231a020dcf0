/*
 * Draws one power meter from two UI2DSprite rectangles and a label. Init sizes the outline and
 * resets the value to zero. AddValue and SetValue clamp the value to the maximum, then set the
 * fill width to the filled fraction of the outline length minus 4.
 */
using UnityEngine;

public class PowerBar : MonoBehaviour {

	public UI2DSprite	bar;
	public UI2DSprite	outline;
	public UILabel		text;

	float				length;
	float				height;

	float				maxValue;
	float				currValue;

	public bool			IsFull {
		get {
			return currValue >= maxValue;
		}
	}

	public bool			IsEmpty {
		get {
			return currValue <= 0;
		}
	}
	
	public void Init(float length_, float height_, float maxValue_, float xpos, float ypos, string label) {
		length = length_;
		height = height_;
		outline.SetRect(xpos, ypos, length, height);
		maxValue = maxValue_;
		currValue = 0;
		text.text = label;
	}

	/// <summary>
	/// Mirrors only the label horizontally; when the parent group is also mirrored, the two flips
	/// cancel so the text reads normally.
	/// </summary>
	public void Flip() {
		text.transform.localScale = new Vector3(-1,1,1);
	}
	
	public void AddValue(float val) {
		currValue += val;
		if ( currValue > maxValue ) {
			currValue = maxValue;
		}
		// With length 60, max 50 and value 25, the fill starts at x = -27 and is 25/50*56 = 28
		// wide.
		bar.SetRect(-(length-6) / 2f, -height/2f, currValue / maxValue * (length-4), height);
		
		// Hides the fill once the value is 1 or less; nothing in AddValue shows it again.
		if ( currValue <= 1 )
			bar.gameObject.SetActive(false);
      
	}

	public void SetValue(float val) {
		currValue = val;
		// The fill is red while below the maximum and yellow once the value reaches it.
		bar.color = Color.red;

		if ( currValue >= maxValue ) {
			currValue = maxValue;
			bar.color = Color.yellow;
		}
		bar.gameObject.SetActive(true);

		bar.SetRect(-(length-6) / 2f, -height/2f, currValue / maxValue * (length-4), height);

		// Values under 4 hide the fill even though its rect was already set.
		if ( currValue < 4 ) 
			bar.gameObject.SetActive(false);
	}
}
