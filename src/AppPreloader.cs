/*
 * Drives the startup screen: Start loads texts, shows the titles and a random tip, and initializes
 * the profile service, whose initialized event calls onSoomlaProfileInitialized. With an existing
 * save, application init runs with a progress callback and a ten-second timer that retries login;
 * when it finishes, the timer stops, the loading screen fades in and the main menu loads. Without
 * a save, a character selection window creates a new player and loads the game scene instead. Both
 * scene loads hold activation until loading is ready and the loading screen animation has
 * finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Soomla;
using Soomla.Profile;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AppPreloader : MonoBehaviour {

	public Camera mainCamera;
	public SpriteRenderer bgGradasi;
	public GameObject spinner;
	public GameObject charSelectPrefab;

	public GameObject bg;

	public UILabel labelWaiting;
	public UILabel labelTips;

	public UILabel title1;
	public UILabel title2;

	Coroutine waitCo;

	/// <summary>
	/// Waits ten one-second steps, then retries login only if social login still hasn't succeeded;
	/// onLoginAndDataFinished stops it sooner.
	/// </summary>
	IEnumerator WaitTooLong() {
		int time = 0;
		while (time < 10) {
			time++;
			yield return new WaitForSeconds (1f);
		}
		if (!ApplicationManager.bSocialLoggedIn) {
			ApplicationManager.RefreshLogin();
		}
	}

	public void onSoomlaProfileInitialized() {
		if (Manager<PersistenceManager>.GetInstance (false).SaveGameExists ()) {
			ApplicationManager.InitApplication (onLoginAndDataFinished, UpdateWaiting);
			waitCo = StartCoroutine (WaitTooLong ());
		} else {
			GameObject charSelectWindow = GameObject.Instantiate (charSelectPrefab);
			CharSelect charSelect = charSelectWindow.GetComponent<CharSelect> ();
			charSelect.callback = CharSelected;
		}

	}

	void UpdateWaiting(string msg) {
		labelWaiting.text = msg;
		// Integer Random.Range excludes its upper bound, so the key runs from TIPS_1 to TIPS_6.
		labelTips.text = TextManager.GetText ("TIPS_") + ":\n" + TextManager.GetText ("TIPS_" + UnityEngine.Random.Range (1, 7));
	}

	public void onLoginAndDataFinished(string payload) {
		if (waitCo != null) {
			StopCoroutine (waitCo);
		}

		ApplicationManager.RestoreIfNotPro ();

		Manager<LoadingScreen>.GetInstance (false).gameObject.SetActive (true);
		Manager<LoadingScreen>.GetInstance (false).FadeIn ();
		StartCoroutine (DoLoadMainMenu ());
	}

	// Use this for initialization
	void Start ()
	{
		ApplicationManager.InitAllApplicationResources ();
		TextManager.LoadAllTexts ();
		TextManager.LoadDirtyWords ();
		bgGradasi.transform.localScale = new Vector3 (12f, 10f);

		DontDestroyOnLoad (Manager<PurchaseManager>.GetInstance (false));

		Manager<LoadingScreen>.GetInstance (false).gameObject.SetActive (false);
		spinner.SetActive (true);
		AdsManager.Init ();

		title1.text = TextManager.GetText ("APP_TITLE1");
		title2.text = TextManager.GetText ("APP_TITLE2");
		labelWaiting.text = TextManager.GetText ("LOGIN_PHASE");
		labelTips.text = TextManager.GetText ("TIPS_") + ":\n" + TextManager.GetText ("TIPS_" + UnityEngine.Random.Range (1, 7));

		// Removing before adding leaves one subscription even if Start runs again, so the handler
		// fires once per event.
		ProfileEvents.OnSoomlaProfileInitialized -= onSoomlaProfileInitialized;
		ProfileEvents.OnSoomlaProfileInitialized += onSoomlaProfileInitialized;
		SoomlaProfile.Initialize(); 
	}

	public IEnumerator DoLoadGame() {
		AsyncOperation async = SceneManager.LoadSceneAsync("game_spesial_attack");
		async.allowSceneActivation = false;

		while (!async.isDone || !Manager<LoadingScreen>.GetInstance(false).IsAnimFinished) {
			// With activation held, Unity stops progress at 0.9 and isDone stays false, so this
			// break is how the loop ends.
			if (async.progress >= 0.9f && Manager<LoadingScreen>.GetInstance(false).IsAnimFinished) {
				async.allowSceneActivation = true;
				break;
			}
			yield return null;
		}
		async.allowSceneActivation = true;
	}

	public IEnumerator DoLoadMainMenu() {
		AsyncOperation async = SceneManager.LoadSceneAsync("main_menu_NGUI");
		async.allowSceneActivation = false;

		while (!async.isDone || !Manager<LoadingScreen>.GetInstance(false).IsAnimFinished) {
			if (async.progress >= 0.9f && Manager<LoadingScreen>.GetInstance(false).IsAnimFinished) {
				async.allowSceneActivation = true;
				break;
			}
			yield return null;
		}
		async.allowSceneActivation = true;
	}

	private void CharSelected(int pilih) {
		ApplicationManager.CreateNewPlayer (pilih);
		Manager<LoadingScreen>.GetInstance (false).gameObject.SetActive (true);
		Manager<LoadingScreen>.GetInstance (false).FadeIn ();

		ApplicationManager.PlayTutorial (false);

		StartCoroutine (DoLoadGame ());
	}
}
