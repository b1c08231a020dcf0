/*
 * Shows a tournament win, offers a Facebook share that doubles the prize, and pays out on Collect.
 * Set must run first: it blocks other dialogs, stores the id, prize and callback, and plays the
 * win sound while the music is faded. Share goes straight to the story dialog when logged in,
 * otherwise logs in and retries. Collect, also fired by Escape, pays, unblocks dialogs, drops the
 * share handler and destroys the dialog.
 */
using UnityEngine;
using MovementEffects;
using System;
using Soomla.Profile;

public class KejuaraanDialog : MonoBehaviour {

	public UILabel Selamat_msg;
	public UILabel Kejuaraan_title;
	public UILabel Kejuaraan_detail;
	public UILabel Kejuaraan_prize;
	public UILabel Kejuaraan_prizeLabel;
	public UI2DSprite Trophy_image;
	public UIButton btnShare;
	public UIButton btnCollect;

	public Sprite[] trophyCollection;

	private int bonus;
	private int prize;
	private string kejuaraanId;
	private Action callback;

	public void Set(string kejuaraanId_, int prize_, Action cb = null) {
		if (Manager<UIManager>.GetInstance() != null) {
			Manager<UIManager>.GetInstance().bolehDialog = false;
		}
		kejuaraanId = kejuaraanId_;
		prize = prize_;
		callback = cb;

		// The bonus is still 0 here, so a prize of 50 shows "50 + ( 0 )".
		Kejuaraan_prize.text = prize + " + ( " + bonus +" )";

       Trophy_image.sprite2D = trophyCollection[MatchManager.GetKejuaraanIndex(kejuaraanId)];
       Trophy_image.MakePixelPerfect();
       this.Trophy_image.depth += 2;

		Kejuaraan_title.text = TextManager.GetText("KEJUARAAN_LABEL_" + kejuaraanId_).Replace("\n", " ");

		btnShare.GetComponentInChildren<UILabel>().text = TextManager.GetText("SHARE_BONUS");
		btnCollect.GetComponentInChildren<UILabel>().text = TextManager.GetText("COLLECT_REWARD");

		Selamat_msg.text = TextManager.GetText("YOU_WIN");
		Kejuaraan_prizeLabel.text = TextManager.GetText("TOTAL_REWARD");

		Manager<SoundManager>.GetInstance().FadeBGM(1, 0.1f);
		Manager<SoundManager>.GetInstance().PlaySoundFromUnity(SoundFXType.MENANG_KEJUARAAN);
		// The delayed delegate refers to no state of this dialog, so the second FadeBGM call runs
		// 5 seconds later even if the dialog has already been collected.
		Timing.CallDelayed(5, delegate {
			Manager<SoundManager>.GetInstance().FadeBGM(2, 0.1f);
		});

		Kejuaraan_detail.text = TextManager.GetText("KEJUARAANDETAIL_" + kejuaraanId_);
	}

	private void onLoginFinished(string payload) {
		// Only these two payloads retry the share; any other payload leaves the dialog waiting for
		// another tap.
		if (payload == "onLoginFinished" || payload == "onHouseSynched") {
			OnShare();
		}
	}
	
	private void AddBonusShareReward(Provider provider, SocialActionType type, string payload) {
		// The bonus equals the prize, so a prize of 50 shows "50 + ( 50 )" and Collect pays 100;
		// the share button is disabled so the bonus cannot be earned twice.
		bonus = (int)Mathf.Floor(prize * 1f);
		Kejuaraan_prize.text = prize + " + ( " + bonus +" )";
		btnShare.isEnabled = false;

		GoogleAnalyticsV4.getInstance().LogEvent("VIRAL", "SHARE", "TOURNEY_RESULT", 1);
	}

	public void OnShare() {
		if (SoomlaProfile.IsLoggedIn(Provider.FACEBOOK)) {
			SoomlaProfile.UpdateStoryDialog(
				Provider.FACEBOOK,
				TextManager.GetText("SHARENAME_WINTOURNEY", TextManager.GetText("GAME_TITLE")),
				TextManager.GetText(Application.platform == RuntimePlatform.Android ? "APP_CAPTION_ANDROID" : "APP_CAPTION_IOS", ApplicationManager.playerData.screenName),
				TextManager.GetText("SHAREDESC_WINTOURNEY", ApplicationManager.playerData.screenName),
				TextManager.GetText("URLTOSTORE_GENERAL"),
				TextManager.GetText("IMAGEPROMO_URL" + UnityEngine.Random.Range(1, 10)), 
				"rewarded");

			// Setting the event to null drops every other handler, so only this dialog's reward
			// runs when the share finishes; Collect later unsubscribes it.
			ProfileEvents.OnSocialActionFinished = null;
			ProfileEvents.OnSocialActionFinished += AddBonusShareReward;			
		}
		else {
			ApplicationManager.TryToLoginSocialMedia(onLoginFinished);
		}			
	}

	public void Share() {
		OnShare();
	}

	public void Collect() {
		ApplicationManager.GrabPrizeTournamentResult(kejuaraanId, prize + bonus);

		if (callback != null) {
			callback();
		}
		if (Manager<UIManager>.GetInstance() != null) {
			Manager<UIManager>.GetInstance().bolehDialog = true;
		}
		ProfileEvents.OnSocialActionFinished -= AddBonusShareReward;
		Destroy(gameObject);
	}

	void Update() {
		// Escape collects, so backing out still pays the prize plus any bonus earned so far.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			Collect();
		}
	}
}
