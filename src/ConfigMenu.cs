using UnityEngine;

/// <summary>
/// Settings dialog of the pause menu (UIType.CONFIG_MENU): the music and effects volumes, 0 to 1,
/// in force at once and kept in the save. The close button is wired by whoever opens it.
/// </summary>
public class ConfigMenu : MonoBehaviour {
	public UISlider sliderMusic;
	public UISlider sliderSFX;
	public UIButton buttonClose;
	public UILabel title;

	void Start () {
		title.text = TextManager.GetText("SETTINGS_TITLE");
		sliderMusic.GetComponentInChildren<UILabel>().text = TextManager.GetText("MUSIC_");
		sliderSFX.GetComponentInChildren<UILabel>().text = TextManager.GetText("SFX_");
		buttonClose.GetComponentInChildren<UILabel>().text = TextManager.GetText("CLOSE_");
		// The sliders show the volumes before they are listened to.
		sliderMusic.value = ApplicationSettings.volumeMusic;
		sliderSFX.value = ApplicationSettings.volumeSFX;
		EventDelegate.Set(sliderMusic.onChange, new EventDelegate(this, "OnVolumeChange"));
		EventDelegate.Set(sliderSFX.onChange, new EventDelegate(this, "OnVolumeChange"));
	}

	void OnVolumeChange () {
		ApplicationSettings.volumeMusic = sliderMusic.value;
		ApplicationSettings.volumeSFX = sliderSFX.value;
		Manager<SoundManager>.GetInstance().RefreshBGMVolume();
		Manager<PersistenceManager>.GetInstance().Save();
	}
}
