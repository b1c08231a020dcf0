using UnityEngine;

/// <summary>
/// A character dressed part by part (the VIP offer's model), and the colour parser of the item data.
/// </summary>
public class CustomizedCharacter : MonoBehaviour {
	public GenderType Gender { get; set; }

	/// <summary>
	/// The Color of an item data colour string.
	/// </summary>
	public static Color Parse(string color) {
		throw new System.NotImplementedException("skeleton");
	}

	public void ChangeBaju(string resourceId, string color1, string color2, bool bRefresh) {
		throw new System.NotImplementedException("skeleton");
	}

	public void ChangeHair(string hairId, string colorId) {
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

	public void ShowAllParts() {
		throw new System.NotImplementedException("skeleton");
	}

	public void SetEkspresi(string ekspresi) {
		throw new System.NotImplementedException("skeleton");
	}

	public void SetAnimState(string state, bool bLoop, bool bForce) {
		throw new System.NotImplementedException("skeleton");
	}
}
