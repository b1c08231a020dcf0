/*
 * Sets up a one-shot NGUI action button. Init places a tinted copy of the chosen icon prefab on
 * the background, sets the title and colors, and stores a type code with a callback. OnClick later
 * maps that code to a fixed command string and passes it to the callback.
 */
using System;
using UnityEngine;

public class GenericActionButton : MonoBehaviour {
	public GameObject[] iconCollection;
	public UILabel titleLabel;
	public UI2DSprite buttonBG;
	public float posIconX;
	/// <summary>
	/// Set on the first click and never cleared, so later clicks are ignored even when no callback
	/// was given.
	/// </summary>
	bool bClicked = false;

	Action<string> actionCallback;
	/// <summary>
	/// Stays -1 until Init runs; any unmatched code falls to the default branch and sends nothing.
	/// </summary>
	int type = -1;

	public void Init (int tipe_, string buttonTitle, int iconId, Color iconColor, Color buttonColor, Action<string> callback = null) {
		type = tipe_;

		titleLabel.text = buttonTitle;

		var icon = Instantiate (iconCollection[iconId]);
		icon.transform.parent = buttonBG.transform;
		icon.transform.localPosition = new Vector3 (posIconX, 0);
		icon.GetComponent<UIWidget> ().color = iconColor;

		buttonBG.color = buttonColor;

		actionCallback = callback;
	}

	public void OnClick(){
		if (bClicked) {
			return;
		}

		bClicked = true;

		if (actionCallback != null) {
			switch (type) {
			default:
				break;
			case 0:
				actionCallback("MULTIPLAYER_MAIN");
				break;
			case 1:
				actionCallback("MULTIPLAYER_TOLAK");
				break;
			case 2:
				actionCallback("MULTIPLAYER_HADIAH");
				break;
			case 3:
				actionCallback("MULTIPLAYER_SHARE");
				break;
			case 4:
				actionCallback("MULTIPLAYER_REMATCH");
				break;
			case 5:
				actionCallback("MULTIPLAYER_DELETE");
				break;
			case 6:
				actionCallback("MULTIPLAYER_DELETE_REJECT");
				break;
			case 7:
				actionCallback("MULTIPLAYER_REMINDER");
				GetComponent<UIButton> ().enabled = false;
				break;
			case 8:
				actionCallback("MULTIPLAYER_DELETE_ALL");
				break;
			}
		}
	}
}
