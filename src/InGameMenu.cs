/*
 * Fills the pause menu's title and its exit, settings and resume button labels with localized text
 * once at Start; Update does nothing and no click handling is defined here.
 */
using UnityEngine;

public class InGameMenu : MonoBehaviour {
	public UIButton buttonKeluar;
	public UIButton buttonConfig;
	public UIButton buttonResume;
	public UILabel title;
	// Use this for initialization
	void Start () {
		title.text = TextManager.GetText("PAUSE_");
		buttonConfig.GetComponentInChildren<UILabel>().text = TextManager.GetText("SETTINGS_TITLE");
		buttonKeluar.GetComponentInChildren<UILabel>().text = TextManager.GetText("EXIT_");
		buttonResume.GetComponentInChildren<UILabel>().text = TextManager.GetText("RESUME_");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
