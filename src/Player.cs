using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A dressed-up character: in a match the player that serves and hits, in the menus the mock that
/// shows the player's look.
/// </summary>
public class Player : CustomizedCharacter {
	public PlayerDataModel playerData;
	public Dictionary<string, float> properties = new Dictionary<string, float>();
	public bool bAI;
	public int dir;
	public int Score;
	public int SpecialAttackGauge;
	public SpecialAttackType CurrSpecialAttackType;
	public bool LockedHitEnabled;
	public bool IsSlide;
	public float AnimSpeed;

	public float x { get; set; }
	public float y { get; set; }

	/// <summary>
	/// Dresses the character from the data: hair and its colour, shirt, face accessory, skin and
	/// pants colours, racket, and the normal face. Parts the data leaves empty stay as they are.
	/// </summary>
	public void InitWithData(PlayerDataModel data) {
		playerData = data;
		ChangeHair(data.hairID, data.hairColor);
		ChangeBaju(data.bodyID);
		ChangeFaceAcc(data.faceAccID);
		ChangeSkinColor(data.skinColor);
		ChangePantsColor(data.pantsColor);
		ChangeRaket(data.racketID);
		SetEkspresi("normal");
	}

	/// <summary>
	/// Raises the drawing order of every part, e.g. above a dialog.
	/// </summary>
	public void AddDepth(int depth) {
		foreach (SpriteRenderer part in GetComponentsInChildren<SpriteRenderer>(true))
			part.sortingOrder += depth;
	}

	public void FreezeAnimation() {
		throw new System.NotImplementedException("skeleton");
	}

	public void ShowKilau(bool bShow) {
		throw new System.NotImplementedException("skeleton");
	}

	public void SetBlink(bool bBlink, Color color, int times) {
		throw new System.NotImplementedException("skeleton");
	}

	public bool TurnOnSpecialAttackMode() {
		throw new System.NotImplementedException("skeleton");
	}
}
