/*
 * Plays sound effects and background music, and stays alive across scene loads. Effects either go
 * to AudioCenter by ids loaded at Start from AudioPath, or play on this object's AudioSources,
 * rotating over channels 1 to 5 while channel 0 carries the music. PlayBGM switches music at once
 * or through a fade driven by state. In Update, state 1 lowers the volume and swaps to nextBGM at
 * zero, state 2 raises it back to volumeMusic, and state 0 means no fade.
 */
using UnityEngine;

public enum BGMType {
	BGM_NONE,
	BGM_MAINMENU,
	BGM_INGAME,
	BGM_INGAME_CLIMAX,
	BGM_MAINMENU_VIP,
	BGM_INGAME_VIP,
	BGM_INGAME_VIP_CLIMAX
}

public class SoundManager : Manager<SoundManager> {

	public AudioClip[] AudioClips;
	public AudioClip[] BGMClips;	
	
	private int BGMChannel = 0;
	
	private AudioSource[] audioSources;
	
	/// <summary>
	/// Effects use channels 1 to jumSFXChannel, so the object needs at least six AudioSources.
	/// </summary>
	private int jumSFXChannel = 5, currChannel = 1, state = 0;
	
	private float fadeSpeed = 0.05f;
	
	private BGMType nextBGM = BGMType.BGM_NONE;
	
	// A track PlayBGM queued and had not switched to when FadeBGM faded the music out; FadeBGM(2)
	// crossfades to it.
	private BGMType heldBGM = BGMType.BGM_NONE;
	
	// One id per SoundFXType, indexed by its value, as AudioPath is.
	private int[] AudioId = new int[System.Enum.GetValues(typeof(SoundFXType)).Length];
	
	private string[] AudioPath = new string[] {
		"pukulboy_low1",
		"pukulboy_low2",
		"pukulboy_low3",
		"pukulboy_high1",
		"pukulboy_high2",
		"boyhit1",
		"boyhit2",
		"boyhit3",
		"boywin1",
		"boywin2",
		"boywin3",
		"pukulgirl_low1",
		"pukulgirl_low2",
		"pukulgirl_low3",
		"pukulgirl_high1",
		"pukulgirl_high2",
		"girlhit1",
		"girlhit2",
		"girlhit3",
		"girlwin1",
		"girlwin2",
		"girlwin3",
		"swinghit1",
		"swinghit2",
		"swinghit3",
		"hitcock_1",
		"hitcock_2",
		"launchmissile",
		"ground_explosion",
		"terpukul",
		"pusing",
		"hit_low",
		"specialattackboy",
		"specialattackgirl",
		"charge_powerup2",
		"levelup",
		"kalah_kejuaraan",
		"kalah_pertandingan",
		"menang_kejuaraan",
		"menang_pertandingan",
		"applauding",
		"swipe1",
		"swipe2",
		"hit1",
		"hit2",
		"swipe_play_2",
		"swipe_play_3",
		"swipe_special_1",
		"swipe_special_2",
	};
	
	void Awake()
	{
		base.Awake();
		audioSources = GetComponents<AudioSource>();
	}
	
	void Start()
	{
		// AudioPath must list names in SoundFXType order and be no longer than AudioId; ids that
		// are already non-zero are not loaded again.
		for (int i = 0; i < AudioPath.Length; i++)
		if (AudioId[i] == 0)
			AudioId[i] = AudioCenter.loadSound(AudioPath[i]);
		
		DontDestroyOnLoad(this);
	}
	
	public void PlaySound(SoundFXType type)
	{
		AudioCenter.playSound(AudioId[(int) type],ApplicationSettings.volumeSFX);
	}

	public void PlaySoundFromUnity(SoundFXType type)
	{
		if (audioSources[currChannel] != null) {
			audioSources[currChannel].clip = AudioClips[(int)type];
			audioSources[currChannel].volume = ApplicationSettings.volumeSFX;
			audioSources[currChannel].Play();
			currChannel ++;
			// After channel 5 the rotation wraps back to 1: 1, 2, 3, 4, 5, 1.
			if (currChannel > jumSFXChannel) currChannel = BGMChannel+1;
		}
	}

	public void RefreshBGMVolume() {
		if (audioSources[BGMChannel] != null ) {
			audioSources[BGMChannel].volume = ApplicationSettings.volumeMusic;
		}
	}
	
	public void FadeBGM (int state_ = 1, float fadeSpeed_ = 0.1f) {
		// FadeBGM(1) clears nextBGM, so Update fades to silence and stays there. FadeBGM(2) with
		// no held track just fades back up.
		if (state == 1 && nextBGM != BGMType.BGM_NONE) heldBGM = nextBGM;
		state = state_;
		fadeSpeed = fadeSpeed_;
		nextBGM = BGMType.BGM_NONE;
		if (state == 2 && heldBGM != BGMType.BGM_NONE) PlayBGM(heldBGM, true);
	}
	
	public void PlayBGM (BGMType type, bool bTransition = false) {
		// An explicit request drops any held track.
		heldBGM = BGMType.BGM_NONE;
		if (!bTransition) {
			if (audioSources[BGMChannel] != null) {
				audioSources[BGMChannel].clip = BGMClips[(int)type];
				audioSources[BGMChannel].volume = ApplicationSettings.volumeMusic;
				audioSources[BGMChannel].Play();
			}
			state = 0;
		}
		else {
			nextBGM = type;
			state = 1;
		}
	}
	
	void Update()
	{
		if (state == 0) return;
		if (state == 1) {
			// The volume drops by a fixed step per frame, so timing depends on frame rate: from
			// 1.0 at 0.1 it is silent after 10 frames. With no nextBGM, state stays 1 at zero
			// volume.
			audioSources[BGMChannel].volume -= fadeSpeed;
			if (audioSources[BGMChannel].volume <= 0) {
				audioSources[BGMChannel].volume = 0;
				if (audioSources[BGMChannel] != null && nextBGM != BGMType.BGM_NONE) {
					audioSources[BGMChannel].clip = BGMClips[(int)nextBGM];
					audioSources[BGMChannel].Play();
					state = 2;
				}
			}
		} else if (state == 2) {
			// The volume is capped at volumeMusic, and reaching it ends the fade.
			audioSources[BGMChannel].volume = Mathf.Min(audioSources[BGMChannel].volume + fadeSpeed, ApplicationSettings.volumeMusic);
			if (audioSources[BGMChannel].volume >= ApplicationSettings.volumeMusic) {
				state = 0;
				audioSources[BGMChannel].volume = ApplicationSettings.volumeMusic;
			}
		}
	}
	
	
}
