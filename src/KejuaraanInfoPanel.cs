/*
 * Draws one tournament card from its id and status. SetInfo hides every group and the action
 * button, then the status switch turns back on only the parts that case needs and sets the prize,
 * stars, texts and background tint. A status not in the switch leaves everything hidden and the
 * tint unchanged.
 */
using UnityEngine;

public class KejuaraanInfoPanel : MonoBehaviour {

	public UILabel kejuaraanLabel;
	public UILabel kejuaraanInfo;
	public UILabel kejuaraanPrize;
	public UIButton btnAction1;
	public UIButton btnAction2;
	public UISprite kejuaraanTrophy;
	public UI2DSprite bg;

	public UI2DSprite[] difficultyStars;

	public GameObject lockedGroup;
	public GameObject ikutiGroup;
	public GameObject kalahGroup;

	public UILabel kejuaraanLockedTitle;
	public UILabel kejuaraanLockedDetail;

	public MatchPanel matchpanel;

	public string kejuaraanId;
	/// <summary>
	/// Card tints by status: index 0 is available, 1 is won, and 2 is shared by locked and lost.
	/// </summary>
	Color[] bgColor = new Color[] { new Color(0.57254905f, 0.15686275f, 0.101960786f, 0.6666667f), new Color(0.7490196f, 0.7411765f, 0.078431375f, 0.5019608f), new Color(0.20784314f, 0.2f, 0.15294118f, 0.6666667f) };
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Lights the first rating stars white and dims the rest, so rating 2 on three stars gives two
	/// white and one dark grey; rating 0 dims them all.
	/// </summary>
	public void SetStars(int rating) {
		for (int i = 0; i < difficultyStars.Length; i++) {
			if (i < rating) {
				difficultyStars[i].color = Color.white;
			}
			else {
				difficultyStars[i].color = new Color(0.2f, 0.2f, 0.2f);
			}
		}
	}

	public void SetInfo(string id, bool unlocked = false, 
	                    KejuaraanStatus status = KejuaraanStatus.AVAILABLE) {

		kejuaraanTrophy.spriteName = MatchManager.TROPHY_IMG[id];
		kejuaraanTrophy.MakePixelPerfect();
		// The 0.8 scale is applied after MakePixelPerfect, so the trophy shows at 80% of the size
		// that call produces.
		kejuaraanTrophy.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		
		kejuaraanId = id;
		kejuaraanLabel.text = "Kejuaraan " + kejuaraanId;

		lockedGroup.SetActive(false);
		ikutiGroup.SetActive(false);
		kalahGroup.SetActive(false);
		btnAction1.gameObject.SetActive(false);
		// This is the default detail text; the won and lost cases overwrite it with a result
		// message.
		kejuaraanInfo.text = TextManager.GetText("KEJUARAANDETAIL_"+kejuaraanId);

		switch (status) {
		case KejuaraanStatus.AVAILABLE:
			ikutiGroup.SetActive(true);
			btnAction1.gameObject.SetActive(true);
			btnAction1.GetComponentInChildren<UILabel>().text = TextManager.GetText("IKUTI_KEJUARAAN");
			SetStars(MatchManager.GetKejuaraanLevel(kejuaraanId));
			// Available cards show the prize for level 1, while the stars come from the level
			// reached.
			kejuaraanPrize.text = MatchManager.GetPrizeOnLevel(kejuaraanId, 1)+ "";
			bg.color = bgColor[0];
			break;
		case KejuaraanStatus.LOCKED:
			lockedGroup.SetActive(true);
			kejuaraanLockedTitle.text = TextManager.GetText("KEJUARAANPANEL_LOCKED_TITLE");
			// The locked detail text is formatted with the previous tournament's id.
			kejuaraanLockedDetail.text = TextManager.GetText("KEJUARAANPANEL_LOCKED_DETAIL", MatchManager.GetKejuaraanIdPrev(kejuaraanId));
			bg.color = bgColor[2];
			break;
		case KejuaraanStatus.COMPLETE_WON:
			ikutiGroup.SetActive(true);
			SetStars(MatchManager.GetKejuaraanLevel(kejuaraanId));
			// Won cards show the prize for playing again, at the level reached.
			kejuaraanPrize.text = MatchManager.GetPrizeOnLevel(kejuaraanId, MatchManager.GetKejuaraanLevel(kejuaraanId)) + "";
			btnAction1.gameObject.SetActive(true);
			btnAction1.GetComponentInChildren<UILabel>().text = TextManager.GetText("IKUTI_KEJUARAAN_LAGI");
			kejuaraanInfo.text = TextManager.GetText("YOU_WIN_TOURNAMENT");
			bg.color = bgColor[1];
			break;
		case KejuaraanStatus.LOST:
			kalahGroup.SetActive(true);
			btnAction1.gameObject.SetActive(true);
			btnAction1.GetComponentInChildren<UILabel>().text = TextManager.GetText("IKUTI_KEJUARAAN_LAGI");
			kejuaraanInfo.text = TextManager.GetText("YOU_LOSE_TOURNAMENT");
			// Lost cards show the tournament's last match through matchpanel and set no stars or
			// prize.
			matchpanel.SetMatch(MatchManager.GetMatch(kejuaraanId, "LAST"));
			bg.color = bgColor[2];
			break;
		}
	}
}
