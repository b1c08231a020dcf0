using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Switches the menu screens (MenuType), leads from the menus into a match and back, and holds the
/// dialog flags, the coin display and the player's mock that the screens share.
/// </summary>
public class UIManager : Manager<UIManager> {
	public bool bolehDialog = true;
	public bool bolehKeluarDialog = true;

	// The screens of the scene, indexed by MenuType; none in the match scene.
	public UIMenu[] menus;
	public Player playerMock;
	public CoinHUD coinHUD;

	// The prizes GetRandomReward picks from (ids of the reward items).
	static readonly Reward[] randomRewards = {
		new Reward { id = "COIN", jum = 25 },
		new Reward { id = "ENERGY", jum = 1 },
		new Reward { id = "ALWAYS_PERFECT", jum = 1 },
		new Reward { id = "ALL_MAX", jum = 1 }
	};

	UIMenu currMenu;
	Coroutine switching;
	bool bEntering;
	int shownCoins = -1;

	/// <summary>
	/// The menu scene opens on ApplicationManager.gotoMenu, once the loading screen fades out, and
	/// plays the menu's music (its VIP form for a VIP). A player who is not VIP and comes back from
	/// matches gets the VIP ad (AdsOffer).
	/// </summary>
	void Start() {
		if (menus == null || menus.Length == 0) return;
		if (Manager<LoadingScreen>.GetInstance(false) != null) Manager<LoadingScreen>.GetInstance(false).FadeOut();
		ChangeMenu(ApplicationManager.gotoMenu);
		ApplicationManager.gotoMenu = MenuType.MAIN_MENU;
		Manager<SoundManager>.GetInstance().PlayBGM(ApplicationManager.isPlayerPro() ? BGMType.BGM_MAINMENU_VIP : BGMType.BGM_MAINMENU, true);
		if (ApplicationManager.countMultiPlayerMatch > 0 && !ApplicationManager.isPlayerPro()) {
			ApplicationManager.countMultiPlayerMatch = 0;
			Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.ADS_OFFER]);
		}
	}

	/// <summary>
	/// Energy comes back over time while the game runs; the coin display follows the player's coins.
	/// The back key leaves a screen for the main menu unless a dialog or popup is open.
	/// </summary>
	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape) && bolehDialog && bolehKeluarDialog) TransitionToMainMenu();
		if (ApplicationManager.playerData == null) return;
		ApplicationManager.RefreshCurrentEnergy();
		if (coinHUD != null && shownCoins != ApplicationManager.playerData.coins) {
			shownCoins = ApplicationManager.playerData.coins;
			coinHUD.ChangeCoinAmount(shownCoins);
		}
	}

	/// <summary>
	/// The screen switch (the menu buttons call it). The current screen may not be left while it is
	/// locked (LockCurrUI). Its OnExit decides: false keeps it, unless it goes on to finish its exit
	/// itself (bExitSelesai back to true, e.g. after its dialog); what it was still doing stops first.
	/// The next screen shows once the exit has ended and gets OnEnter a frame later, after its Start.
	/// A new request replaces one still waiting on an exit.
	/// </summary>
	public void ChangeMenu(MenuType menu) {
		if (bEntering) return;
		if (switching != null) StopCoroutine(switching);
		switching = StartCoroutine(DoChangeMenu(menu));
	}

	IEnumerator DoChangeMenu(MenuType menu) {
		UIMenu next = menus[(int)menu];
		if (next == null || next == currMenu) yield break;
		if (currMenu != null) {
			if (!currMenu.bBolehExit) yield break;
			// A walk or fade still going would undo the exit's own fade.
			currMenu.StopWhateverDoing();
			if (!currMenu.OnExit() && currMenu.bExitSelesai) yield break;
			while (!currMenu.bExitSelesai) yield return null;
			currMenu.gameObject.SetActive(false);
		}
		bEntering = true;
		currMenu = next;
		next.gameObject.SetActive(true);
		yield return null;
		bEntering = false;
		next.OnEnter();
	}

	public void TransitionToMainMenu() {
		if (menus != null && menus.Length > 0) ChangeMenu(MenuType.MAIN_MENU);
		else StartCoroutine(DoLoadScene("main_menu_NGUI"));
	}

	/// <summary>
	/// mode 0 plays ApplicationManager.currMatch, 1 the endless match. The screen is left at once and
	/// the match scene loads behind the loading screen.
	/// </summary>
	public void TransitionToPlayAMatch(int mode = 0) {
		if (mode == 1) ApplicationManager.currMatch = null;
		if (currMenu != null) currMenu.OnExit(true);
		StartCoroutine(DoLoadScene("game_spesial_attack"));
	}

	// The scene switches in once it has loaded and the loading screen has faded in.
	IEnumerator DoLoadScene(string scene) {
		LoadingScreen loading = Manager<LoadingScreen>.GetInstance(false);
		loading.gameObject.SetActive(true);
		loading.FadeIn();
		AsyncOperation async = SceneManager.LoadSceneAsync(scene);
		async.allowSceneActivation = false;
		while (async.progress < 0.9f || !loading.IsAnimFinished) yield return null;
		async.allowSceneActivation = true;
	}

	/// <summary>
	/// A popup over the current screen locks it (false) until it closes (true): the screen can't be
	/// left meanwhile.
	/// </summary>
	public void LockCurrUI(bool bUnlock, int code = 0) {
		if (currMenu != null) currMenu.bBolehExit = bUnlock;
	}

	/// <summary>
	/// Dresses the mock as the player is now; a VIP player's avatar shows the VIP background.
	/// </summary>
	public void RefreshPlayerMock() {
		if (playerMock == null) return;
		playerMock.InitWithData(ApplicationManager.playerData);
		if (currMenu != null) currMenu.avatarVIPSprite.SetActive(ApplicationManager.isPlayerPro());
	}

	/// <summary>
	/// The mock plays anim once with the expression, then stands idle again.
	/// </summary>
	public void MakePlayerMockDo(string anim, string ekspresi) {
		if (playerMock == null) return;
		playerMock.SetEkspresi(ekspresi);
		playerMock.animController.SetAnimState(anim, false, () => {
			playerMock.SetAnimState("idle");
			playerMock.SetEkspresi("normal");
		});
	}

	/// <summary>
	/// Gives one of the prizes at random and tells the player.
	/// </summary>
	public void GetRandomReward(int code = -1) {
		Reward reward = randomRewards[Random.Range(0, randomRewards.Length)];
		ApplicationManager.AddRewards(new List<Reward> { reward });
		GameObject go = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
		if (currMenu != null) go.transform.parent = currMenu.transform;
		go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("THANK_YOU"),
			TextManager.GetText("ACCEPT_YOUR_REWARD") + "\n+" + reward.jum + " " + TextManager.GetText(reward.id));
		go.GetComponent<CustomizableDialogWindow>().AddDepth(30);
		MakePlayerMockDo("win1", "senang");
	}
}
