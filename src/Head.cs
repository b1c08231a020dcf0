/*
 * Two NGUI views each show a name next to a head built by HeadUI. HeadDisplayRank activates one of
 * several background variants by index, writes a formatted score and rank into that variant's
 * labels, found by name, and can recolor the variant's 'bg' sprites. HeadDisplayUI instead shows
 * either a VIP logo or a tinted plain background. Both pass expression and depth changes on to
 * HeadUI.
 */
using UnityEngine;

public class HeadDisplayRank : MonoBehaviour {
	public HeadUI headUI;
	public UILabel namaLabel;
	public GameObject[] bgTypes;
	public UI2DSprite bgRound;
	public GameObject kilau;

	public bool bKilau {
		get{ return kilau.activeSelf;}
		set{ kilau.SetActive (value);}
	}

	public void Init(int tipe, float scaleX, string nama, int rank, int score, string skinColor, string hairId, string hairColor = "BLACK", string faceAccId = null, int gender = 0){
		namaLabel.text = nama;

		headUI.SetHead (skinColor, hairId, hairColor, faceAccId, 0.45f, 0, gender);

		headUI.transform.localScale = new Vector3 (scaleX, scaleX);

		//score
		System.Globalization.NumberFormatInfo nfi =  
			new System.Globalization.NumberFormatInfo(); 
		// No decimals, with separators from TextManager, so a score of 1234567 formats as
		// 1,234,567 when the group separator is a comma.
		nfi.NumberDecimalDigits = 0;  
		nfi.NumberDecimalSeparator = TextManager.GetDecimalSeparator();
		nfi.NumberGroupSeparator = TextManager.GetNumberGroupSeparator();

		for (int i = 0; i < bgTypes.Length; i++) {
			// Only the variant whose index equals tipe stays active; a tipe outside the array
			// hides every variant and fills no labels.
			bgTypes [i].SetActive (tipe == i);

			if (i == tipe) {
				var labels = bgTypes [i].GetComponentsInChildren<UILabel>();
				for (int j = 0; j < labels.Length; j++) {
					if (labels [j].name == "skor") {
						labels [j].text = score.ToString ("N", nfi);
					}

					if (labels [j].name == "rank") {
						// Variant 3 adds a '#' prefix, so rank 12 shows as '#12'.
						labels [j].text = (tipe==3?"#":string.Empty) + rank.ToString ("N", nfi);
					}
				}
			}
		}
	}

	public void ChangeBGColor(int tipe = 0, float pos = 1){
		// Only sprites named 'bg' in the chosen variant are recolored, with the color from
		// ContentSettings.GetRankColor(pos); all other sprites keep their current color.
		var sprites = bgTypes [tipe].GetComponentsInChildren<UI2DSprite> ();
		for (int i = 0; i < sprites.Length; i++) {
			sprites [i].color = sprites [i].name == "bg" ? ContentSettings.GetRankColor(pos) : sprites[i].color;
		}
	}

	public void ChangeBGColor(int tipe, Color color){
		var sprites = bgTypes [tipe].GetComponentsInChildren<UI2DSprite> ();
		for (int i = 0; i < sprites.Length; i++) {
			sprites [i].color = sprites [i].name == "bg" ? color : sprites[i].color;
		}
	}

	public void SetEkpresi(string ekspresi){
		headUI.SetEkspresi (ekspresi);
	}

	public void AddDepth(int depth){
		var widgets = GetComponentsInChildren<UIWidget> ();
		for (int i = 0; i < widgets.Length; i++) {
			widgets [i].depth += 100;
		}

		headUI.AddDepth (depth);
	}
}

public class HeadDisplayUI : MonoBehaviour {
	public HeadUI headUI;
	public UILabel namaLabel;

	public GameObject VIPLogo;
	public GameObject headBG;

	public void Init(int scaleX, string nama, string skinColor, string hairId, string hairColor = "BLACK", string faceAccId = null, bool bVIP = false, string bgColor = "RED", int gender = 0){
		namaLabel.text = nama;
		headUI.SetHead (skinColor, hairId, hairColor, faceAccId, 0.45f, 0, gender);

		headUI.transform.localScale = new Vector3 (scaleX, 1);

		VIPLogo.SetActive (bVIP);
		headBG.SetActive (!bVIP);
		// bgColor is looked up in ContentSettings.UI_COLORS, and the color is applied even when
		// headBG is hidden for VIP.
		headBG.GetComponent<UI2DSprite> ().color = ContentSettings.UI_COLORS [bgColor];
	}

	public void SetEkpresi(string ekspresi){
		headUI.SetEkspresi (ekspresi);
	}

	public void AddDepth(int depth){
		headUI.AddDepth (depth);
	}
}
