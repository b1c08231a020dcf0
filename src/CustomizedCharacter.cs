using System;
using UnityEngine;

/// <summary>
/// A character dressed part by part: each part is a sprite of its own (hair, shirt with its second
/// colour, pants, skin, face accessory, racket, eyes and mouth) whose art is looked up by the part's
/// id under Resources/Character and tinted from the colour tables. An empty id or colour leaves
/// that part as it is, except the face accessory, where the empty id means none. Parts dressed with
/// bShow false stay hidden until ShowAllParts.
/// </summary>
public class CustomizedCharacter : CScreenObject {
	public SpriteRenderer skin;
	public SpriteRenderer hair;
	public SpriteRenderer baju;
	public SpriteRenderer bajuColor2;
	public SpriteRenderer pants;
	public SpriteRenderer faceAcc;
	public SpriteRenderer raket;
	public SpriteRenderer mata;
	public SpriteRenderer mulut;
	public AnimationController animController;

	public GenderType Gender { get; set; }

	public string currHairId { get; private set; }
	public string currBajuId { get; private set; }
	public string currFaceAccId { get; private set; }
	public string currHairColor { get; private set; }
	public string currSkinColor { get; private set; }
	public string currPantsColor { get; private set; }

	/// <summary>
	/// The Color of an item data colour string, hex "RRGGBB" or "RRGGBBAA" with or without "#"; an
	/// empty one is white (the art's own colour).
	/// </summary>
	public static Color Parse(string color) {
		if (string.IsNullOrEmpty(color))
			return Color.white;
		string hex = color.TrimStart('#');
		uint v = Convert.ToUInt32(hex, 16);
		if (hex.Length == 6)
			v = (v << 8) | 0xFF;
		return new Color((v >> 24) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);
	}

	static Sprite Art(string folder, string id) {
		return Resources.Load<Sprite>("Character/" + folder + "/" + id);
	}

	public void ChangeBaju(string resourceId, string color1, string color2, bool bShow) {
		currBajuId = resourceId;
		baju.sprite = Art("Baju", resourceId);
		baju.color = Parse(color1);
		bajuColor2.sprite = Art("Baju", resourceId + "_2");
		bajuColor2.color = Parse(color2);
		if (bShow)
			baju.enabled = bajuColor2.enabled = true;
	}

	/// <summary>
	/// The shirt of the BAJU item with this id, in the item's two colours.
	/// </summary>
	public void ChangeBaju(string bajuId) {
		if (string.IsNullOrEmpty(bajuId))
			return;
		ItemTypeData item = ContentSettings.BajuItemsCollection[bajuId];
		ChangeBaju(item.ResourceId, item.Color1, item.Color2, true);
	}

	/// <summary>
	/// Another hair (a HairIds name) in the current hair colour.
	/// </summary>
	public void ChangeHair(string hairId, bool bShow) {
		if (string.IsNullOrEmpty(hairId))
			return;
		currHairId = hairId;
		hair.sprite = Art("Hair", hairId);
		if (bShow)
			hair.enabled = true;
	}

	public void ChangeHair(string hairId, string colorId) {
		ChangeHair(hairId, true);
		ChangeHairColor(colorId);
	}

	public void ChangeFaceAcc(string faceAccId) {
		if (faceAccId == null)
			return;
		currFaceAccId = faceAccId;
		faceAcc.sprite = faceAccId == "" ? null : Art("FaceAcc", faceAccId);
		faceAcc.enabled = faceAccId != "";
	}

	public void ChangeRaket(string raketId) {
		if (string.IsNullOrEmpty(raketId))
			return;
		raket.sprite = Art("Raket", raketId);
	}

	public void ChangeHairColor(string colorId) {
		if (string.IsNullOrEmpty(colorId))
			return;
		currHairColor = colorId;
		hair.color = ContentSettings.HAIR_COLORS[colorId];
	}

	public void ChangeSkinColor(string colorId) {
		if (string.IsNullOrEmpty(colorId))
			return;
		currSkinColor = colorId;
		skin.color = ContentSettings.SKIN_COLORS[colorId];
	}

	public void ChangePantsColor(string colorId) {
		if (string.IsNullOrEmpty(colorId))
			return;
		currPantsColor = colorId;
		pants.color = ContentSettings.PANTS_COLORS[colorId];
	}

	/// <summary>
	/// Shows every part, except a face accessory when none is worn.
	/// </summary>
	public void ShowAllParts() {
		foreach (SpriteRenderer part in new[] { skin, hair, baju, bajuColor2, pants, raket, mata, mulut })
			part.enabled = true;
		faceAcc.enabled = !string.IsNullOrEmpty(currFaceAccId);
	}

	/// <summary>
	/// The eyes and mouth of an expression ("normal", "senang", "sakit", "semangatmukul"), as FaceUI
	/// picks them.
	/// </summary>
	public void SetEkspresi(string ekspresi) {
		MataType eyes;
		MulutType mouth;
		FaceUI.GetFace(ekspresi, out eyes, out mouth);
		mata.sprite = Art("Face", "MATA_" + eyes);
		mulut.sprite = Art("Face", "MULUT_" + mouth);
	}

	/// <summary>
	/// Plays a state ("idle", "walk", "win1", "pukul", ...). Asking again for the state that plays
	/// keeps it going, unless bForce starts it over. The fourth flag is passed by callers as false
	/// and not used.
	/// </summary>
	public void SetAnimState(string state, bool bLoop = true, bool bForce = false, bool bHold = false) {
		animController.SetAnimState(state, bLoop, null, 1f, false, false, bForce);
	}
}
