using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using Soomla.Profile;

/// <summary>
/// Store popup: waits for the purchase manager, then fills up to three product panels plus one
/// bonus panel (slot 3) for the chosen type, and grants rewards after purchase, video or share.
/// </summary>
public class IAPPopUp : MonoBehaviour {
	public GameObject storePanel;
	public GameObject errorPanel;
	public GameObject waitPanel;

	public UILabel title;
	public UILabel footer;

	private string type;

	public IAPProductPanel[] productPanels;

	public UI2DSprite BG;

	private Action<string> callback;
	private int currTipePanel;

	/// <summary>
	/// Cleared while a purchase or video is in progress so Escape cannot destroy the popup before
	/// its result callback runs.
	/// </summary>
	bool bBolehTutup = true;

	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape) && bBolehTutup) {
			OnClose();
		}
	}

	// Use this for initialization
	public void Init(string tipe = "coin", Action<string> cb = null) {
		//utk keluar control keluar dialog
		if (Manager<UIManager>.GetInstance()) {
			// Disables the global dialog-exit control while the store is open; OnDestroy re-enables
			// it, whichever way the popup closes.
			Manager<UIManager>.GetInstance().bolehKeluarDialog = false;
			Manager<UIManager>.GetInstance().LockCurrUI(false);
		}
		callback = cb;
		type = tipe;

		if (type == "coin") {
			BG.color = ContentSettings.UI_COLORS["SOFT_YELLOW"];
		}
		else {
			BG.color = ContentSettings.UI_COLORS["LIGHT_BLUE"];
		}

		storePanel.SetActive(false);
		errorPanel.SetActive(false);
		waitPanel.SetActive(true);
		waitPanel.GetComponentInChildren<UILabel>().text = TextManager.GetText("WAITING_FOR_STORE_READY");

		// Started by name, so it can be stopped with StopCoroutine("DoWaitTillReady").
		StartCoroutine("DoWaitTillReady");

		title.text = TextManager.GetText("STORE_IAP_"+tipe.ToUpper());
		// Range's int upper bound is exclusive, so this picks SALES_PITCH1 to SALES_PITCH3.
		footer.text = TextManager.GetText("SALES_PITCH"+UnityEngine.Random.Range(1,4));

		GoogleAnalyticsV4.getInstance().LogEvent("IAP", "SHOW", type.ToUpper(), 1);
	}

	void OnDestroy() {
		ProfileEvents.OnSocialActionFinished -= AddBonusShareReward;
		if (Manager<UIManager>.GetInstance()) {
			Manager<UIManager>.GetInstance().bolehKeluarDialog = true;
			Manager<UIManager>.GetInstance().LockCurrUI(true);
		}
	}

	public void OnClose() {
		if (callback != null) {
			callback("close");
		}
		//utk nyalakan lagi controlkeluar
		if (Manager<UIManager>.GetInstance()) {
			Manager<UIManager>.GetInstance().bolehKeluarDialog = true;
			Manager<UIManager>.GetInstance().LockCurrUI(true);
		}
		Destroy(gameObject);
	}

	private void InitProductPanels() {
		storePanel.SetActive(true);

		int pcounter = 0;
		//tampilkan produk coin atau energy
		foreach(UnityEngine.Purchasing.Product prod in Manager<PurchaseManager>.GetInstance().AllProducts){
			// Products are matched by substring of their id, so "coin" or "energy" must appear
			// only in ids of that type; more than three matches would overrun the slots before the
			// bonus slot.
			if (prod.definition.id.Contains(type)) {
				productPanels[pcounter].Init(prod, OnPurchase, pcounter);
				pcounter++;
			}
		}

		//tampilkan panel untuk mendapatkan free coin atau energy. klo video siap bisa ad video, klo gak fb share aja
		int freechoice = type == "coin" ? 3 : 1;
		// When a video is ready it is offered two times in three (Range(0,3) gives 0, 1 or 2).
		int byVideo = AdsManager.IsVideoReady() ? (UnityEngine.Random.Range(0, 3) > 0 ? 1 : 0) : 0;
		freechoice += byVideo;
		productPanels[3].InitAsBonus(freechoice, OnPurchase);
	}

	public void AddDepth(int addDepth = 0) {
		UIPanel pnl = GetComponent<UIPanel>();
		if (pnl != null)
			pnl.depth += addDepth;

		// Shifts every widget's depth by the same amount so the popup keeps its inner order while
		// moving above other UI.
		Transform[] trList = GetComponentsInChildren<Transform>();
		foreach (Transform t in trList) {
			if (t.gameObject.GetComponent<UIWidget>() != null) {
				t.gameObject.GetComponent<UIWidget>().depth += addDepth;
			}
		}
	}


	private void OnPurchaseResult(bool bSuccess, UnityEngine.Purchasing.Product prod) {
		bBolehTutup = true;
		if (bSuccess) {
			//jika purchase berhasil, kasih reward
			string tipeProduct = prod.definition.id.Contains("coin")? "coin" : "energy";
			// Product ids start with the amount before the first dash, e.g. "100-coin-2" grants
			// 100; an id without a numeric prefix throws here.
			int amountGiven = int.Parse(prod.definition.id.Split('-')[0]);
			if (tipeProduct == "coin") {
				ApplicationManager.ChangePlayerCoins(amountGiven);
			}
			else {
				ApplicationManager.AddEnergy(amountGiven, true);
			}			


			GoogleAnalyticsV4.getInstance().LogEvent("IAP", "BOUGHT", prod.definition.id.ToUpper(), 1);
			if (callback != null) {
				callback("purchased");
			}

            // The popup is destroyed right after the dialog is shown, so the callback must not
            // rely on it staying alive.
            ApplicationManager.PlayerPernahBeli = true;

			GameObject go = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			CustomizableDialogWindow cdw = go.GetComponent<CustomizableDialogWindow>();
			cdw.InitDialogWindow(TextManager.GetText("IAP_PURCHASE_TITLE"), TextManager.GetText("IAP_PURCHASE_SUCCESS"), true,
						null, DialogButtonType.OK, null, null, DialogIconType.ICON_BOTTLE);
            ApplicationManager.PlayerPernahBeli = true;

			Destroy(gameObject);
		}
		else {
			//tampilkan panel error
			storePanel.SetActive(false);
			errorPanel.SetActive(true);
			errorPanel.GetComponentInChildren<UILabel>().text = TextManager.GetText("STORE_PURCAHSE_ERROR");
		}
	}

    //utk proses login ke fb apabila belum login
	private void onLoginFinished(string payload) {
		if (payload == "onLoginFinished" || payload == "onHouseSynched") {
			OnShareReward();
		}
	}

	private void AddBonusShareReward(Provider provider, SocialActionType type, string payload) {
		// Only panel type 1 is the energy share; type 3 and any other value grant coins.
		string tipeProduct = currTipePanel == 1 ? "energy" : "coin";
		//share berhasil, kasih reward
		if (tipeProduct == "coin") {
			ApplicationManager.ChangePlayerCoins(25);
		}
		else {
			ApplicationManager.AddEnergy(1, false);
		}

		//log di analytics
		GoogleAnalyticsV4.getInstance().LogEvent("IAP", "ADSSEEN", "COK", 1);
		//beri callback ke iap parentnya
		if (callback != null) {
			callback("purchased");
		}

		//tampilkan dialog
		GameObject go = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
		CustomizableDialogWindow cdw = go.GetComponent<CustomizableDialogWindow>();
		cdw.InitDialogWindow(TextManager.GetText("THANK_YOU"), TextManager.GetText("ACCEPT_YOUR_REWARD"), true,
					null, DialogButtonType.OK, null, null, DialogIconType.ICON_BOTTLE);

		//tutup iapnya
		Destroy(gameObject);
	}

	public void OnShareReward() {
		if (SoomlaProfile.IsLoggedIn(Provider.FACEBOOK)) {
			SoomlaProfile.UpdateStoryDialog(
				Provider.FACEBOOK,
				TextManager.GetText("SHARENAME_JUSTINVITE", TextManager.GetText("GAME_TITLE")),
				TextManager.GetText(Application.platform == RuntimePlatform.Android ? "APP_CAPTION_ANDROID" : "APP_CAPTION_IOS", ApplicationManager.playerData.screenName),
				TextManager.GetText("SHAREDESC_JUSTINVITE", ApplicationManager.playerData.screenName),
				TextManager.GetText("URLTOSTORE_GENERAL"),
				TextManager.GetText("IMAGEPROMO_URL" + UnityEngine.Random.Range(1, 10)), 
				"rewarded");

			// Assigning null drops handlers left by earlier share screens, so only this popup's
			// reward fires for the next social action.
			ProfileEvents.OnSocialActionFinished = null;
			ProfileEvents.OnSocialActionFinished += AddBonusShareReward;	
		}
		else {
			// After login, onLoginFinished calls OnShareReward again to open the share dialog.
			ApplicationManager.TryToLoginSocialMedia(onLoginFinished);
		}			
	}

	//panel produknya kepencet
	private void OnPurchase(UnityEngine.Purchasing.Product prod, int tipePanel) {
		currTipePanel = tipePanel;
		//mulai purchase
		bBolehTutup = false;
		// Type 0 is a real store product; bonus panels carry types 1 to 4 and a null product.
		if (tipePanel == 0) {
			Manager<PurchaseManager>.GetInstance().MakePurchase(prod.definition.id, OnPurchaseResult);
		}
		else {
			//klo panel untuk mendapatkan reward gratis
			if (tipePanel % 2 == 0) {
				//tampilkan video, klo selesai di kasih reward
				AdsManager.PlayVideo(true, (x) => {
					// Only type 2 is the energy video; type 4 grants coins.
					string tipeProduct = tipePanel == 2? "energy" : "coin";
					//jika purchase berhasil, kasih reward
					Debug.Log("Play video completed1" +x);
					bBolehTutup = true;
					if (tipeProduct == "coin") {
						ApplicationManager.ChangePlayerCoins(25);
					}
					else {
						ApplicationManager.AddEnergy(1, false);
					}
	
					//log di analytics
					GoogleAnalyticsV4.getInstance().LogEvent("IAP", "ADSSEEN", "COK", 1);
					//beri callback ke iap parentnya
					if (callback != null) {
						callback("purchased");
					}
	
					//tampilkan dialog
					GameObject go = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
					CustomizableDialogWindow cdw = go.GetComponent<CustomizableDialogWindow>();
					cdw.InitDialogWindow(TextManager.GetText("THANK_YOU"), TextManager.GetText("ACCEPT_YOUR_REWARD"), true,
								null, DialogButtonType.OK, null, null, DialogIconType.ICON_BOTTLE);
	
					//tutup iapnya
					Debug.Log("Play video completed2" +x);
					Destroy(gameObject);
				}, (x) => {
					//tampilkan dialog message cancel di video
					bBolehTutup = true;
					GameObject go = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
					CustomizableDialogWindow cdw = go.GetComponent<CustomizableDialogWindow>();
					cdw.InitDialogWindow(TextManager.GetText("VIDEOREWARD_STATUS"), TextManager.GetText("VIDEOREWARD_SKIPPED"), true,
								null, DialogButtonType.OK, null, null, DialogIconType.ICON_BOTTLE);
				}, (x) => {
					//tampilkan dialog message gagal di video
					bBolehTutup = true;
					GameObject go = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
					CustomizableDialogWindow cdw = go.GetComponent<CustomizableDialogWindow>();
					cdw.InitDialogWindow(TextManager.GetText("VIDEOREWARD_STATUS"), TextManager.GetText("VIDEOREWARD_FAILED"), true,
								null, DialogButtonType.OK, null, null, DialogIconType.ICON_BOTTLE);
				});
			}
			else {
				//panel bonus untuk share di fb
				//jika sudah terhubung kan langsung ke dialog share fb
				// A share may be cancelled or its login fail with no result callback, so Escape
				// stays allowed; OnDestroy drops the share handler.
				bBolehTutup = true;
				OnShareReward();
			}
		}
	}

	//tampilkan hasil dari store ke dialog
	IEnumerator DoWaitTillReady() {
		float timeStart = Time.realtimeSinceStartup;
		// Polls each frame for up to 30 seconds of real time, so the wait is unaffected by
		// Time.timeScale.
		while (!Manager<PurchaseManager>.GetInstance().IsInitialized()  && (Time.realtimeSinceStartup - timeStart < 30) && !Manager<PurchaseManager>.GetInstance().bError)
			yield return null;
		
		// Both a timeout and a reported store error end here on the error panel.
		if (!Manager<PurchaseManager>.GetInstance().IsInitialized() || Manager<PurchaseManager>.GetInstance().bError) {
			//tampilkan panel error
			errorPanel.SetActive(true);
			waitPanel.SetActive(false);
			title.text = TextManager.GetText("STORE_LOAD_ERROR");
			errorPanel.GetComponentInChildren<UILabel>().text = Manager<PurchaseManager>.GetInstance().errorMessage;
		}
		else {
			//tampilkan panel produk
			waitPanel.SetActive(false);
			InitProductPanels();
		}
	}


}
