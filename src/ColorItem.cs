/*
 * Stores an id and a color, tints its sprite, and hides the star unless bVIP is true.
 */
using UnityEngine;

public class ColorItem : MonoBehaviour {

	private string colorId;
	private Color color;
	public UIDragScrollView dragger;
	public GameObject star;

	public void SetColor (string id, Color col, bool bVIP = false) {
		colorId = id;
		color = col;
		GetComponent<UI2DSprite>().color = color;

		if(!bVIP)
		{
			star.SetActive(false);
		}
	}
}
