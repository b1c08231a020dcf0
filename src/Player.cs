using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A dressed-up character: in a match the player that serves and hits, in the menus the mock that
/// shows the player's look.
/// </summary>
public class Player : MonoBehaviour {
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

	public string currHairId { get; set; }
	public string currBajuId { get; set; }
	public string currFaceAccId { get; set; }
	public string currHairColor { get; set; }
	public string currSkinColor { get; set; }
	public string currPantsColor { get; set; }

	public void InitWithData(PlayerDataModel data) {
		throw new System.NotImplementedException("skeleton");
	}

	public void ChangeHair(string hairId, bool bRefresh) {
		throw new System.NotImplementedException("skeleton");
	}

	public void ChangeBaju(string bajuId) {
		throw new System.NotImplementedException("skeleton");
	}

	public void ChangeFaceAcc(string faceAccId) {
		throw new System.NotImplementedException("skeleton");
	}

	public void ChangeHairColor(string colorId) {
		throw new System.NotImplementedException("skeleton");
	}

	public void ChangeSkinColor(string colorId) {
		throw new System.NotImplementedException("skeleton");
	}

	public void ChangePantsColor(string colorId) {
		throw new System.NotImplementedException("skeleton");
	}

	public void SetAnimState(string state, bool bLoop = true, bool bForce = false, bool bHold = false) {
		throw new System.NotImplementedException("skeleton");
	}

	public void SetEkspresi(string ekspresi) {
		throw new System.NotImplementedException("skeleton");
	}

	public void AddDepth(int depth) {
		throw new System.NotImplementedException("skeleton");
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
