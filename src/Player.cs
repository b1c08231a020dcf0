using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A dressed-up character: in a match the player that serves and hits, in the menus the mock that
/// shows the player's look. Its x and y are the feet, in the same world units as the shuttle.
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
	public float AnimSpeed = 1f;
	/// <summary>
	/// How many special-attack segments the gauge holds (the match's SpecialAttackMax).
	/// </summary>
	public int SpecialAttackMax;
	public GameObject kilau;

	string animState = "idle";
	Coroutine blinkRoutine;
	SpriteRenderer[] blinkParts;
	Color[] blinkColors;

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

	/// <summary>
	/// As CustomizedCharacter.SetAnimState, played at AnimSpeed.
	/// </summary>
	public new void SetAnimState(string state, bool bLoop = true, bool bForce = false, bool bHold = false) {
		animState = state;
		animController.SetAnimState(state, bLoop, null, AnimSpeed, false, false, bForce);
	}

	/// <summary>
	/// Holds the pose: the current state goes on at speed 0 until another state is set.
	/// </summary>
	public void FreezeAnimation() {
		animController.SetAnimState(animState, true, null, 0f);
	}

	/// <summary>
	/// The sparkle around the player.
	/// </summary>
	public void ShowKilau(bool bShow) {
		kilau.SetActive(bShow);
	}

	/// <summary>
	/// Tints every part with the colour and back, times times, a tenth of a real second each, so it
	/// blinks at any time scale; false stops a blink and gives the parts their colours back.
	/// </summary>
	public void SetBlink(bool bBlink, Color color, int times) {
		if (blinkRoutine != null) {
			StopCoroutine(blinkRoutine);
			for (int i = 0; i < blinkParts.Length; i++)
				blinkParts[i].color = blinkColors[i];
			blinkRoutine = null;
		}
		if (bBlink && gameObject.activeInHierarchy)
			blinkRoutine = StartCoroutine(DoBlink(color, times));
	}

	IEnumerator DoBlink(Color color, int times) {
		blinkParts = GetComponentsInChildren<SpriteRenderer>(true);
		blinkColors = new Color[blinkParts.Length];
		for (int i = 0; i < blinkParts.Length; i++)
			blinkColors[i] = blinkParts[i].color;
		for (int n = 0; n < times * 2; n++) {
			for (int i = 0; i < blinkParts.Length; i++)
				blinkParts[i].color = n % 2 == 0 ? blinkColors[i] * color : blinkColors[i];
			yield return new WaitForSecondsRealtime(0.1f);
		}
		blinkRoutine = null;
	}

	/// <summary>
	/// Arms the special attack the gauge pays for: the biggest type (1 to SpecialAttackMax) whose
	/// cost, type times Game.SPECIALATTACK_GROUPVALUE, the gauge holds; the cost is spent. False
	/// when the gauge holds less than one segment or an attack is already armed.
	/// </summary>
	public bool TurnOnSpecialAttackMode() {
		int type = System.Math.Min(SpecialAttackGauge / Game.SPECIALATTACK_GROUPVALUE, SpecialAttackMax);
		if (type <= 0 || CurrSpecialAttackType != SpecialAttackType.NONE)
			return false;
		CurrSpecialAttackType = (SpecialAttackType)type;
		SpecialAttackGauge -= type * Game.SPECIALATTACK_GROUPVALUE;
		return true;
	}
}
