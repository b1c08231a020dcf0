// The preloader scene: AppPreloader with the character select prefab, the loading screen, the save,
// the store and the sound manager (the last four live on through the scene loads).
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildPreloader()
	{
		var preloader = Add<AppPreloader>("AppPreloader");
		UnityEngine.Object.Destroy(preloader.charSelectPrefab);
		preloader.charSelectPrefab = Prefab<CharSelect>("CharSelect", cs =>
		{
			cs.pic = new GameObject[2];
			cs.pointer = new GameObject[2];
			for (int i = 0; i < 2; i++)
			{
				cs.pic[i] = Obj("pic" + i, cs.transform);
				cs.pic[i].AddComponent<UI2DSprite>();
				cs.pic[i].AddComponent<UIButton>();
				cs.pointer[i] = Obj("pointer" + i, cs.transform);
			}
			// The save button is wired in the prefab.
			EventDelegate.Set(cs.btnSaveAndExit.onClick, new EventDelegate(cs, "SaveAndExit"));
		});

		var loading = Obj("LoadingScreen");
		loading.AddComponent<Animator>();
		loading.AddComponent<AnimationController>();
		loading.AddComponent<LoadingScreen>().screenShit = Enumerable.Range(0, 3).Select(i => Obj("screenShit" + i, loading.transform)).ToArray();
		loading.GetComponent<LoadingScreen>().screenShit[2].AddComponent<UI2DSprite>();

		Add<PersistenceManager>("PersistenceManager");
		Add<PurchaseManager>("PurchaseManager");

		// Channel 0 plays the music, 1..5 the effects; one clip per SoundFXType and per BGMType.
		var sound = Obj("SoundManager");
		for (int i = 0; i < 6; i++) sound.AddComponent<AudioSource>();
		var sm = sound.AddComponent<SoundManager>();
		sm.AudioClips = Enum.GetNames(typeof(SoundFXType)).Select(n => Resources.Load<AudioClip>(n.ToLowerInvariant())).ToArray();
		sm.BGMClips = Enum.GetNames(typeof(BGMType)).Select(n => Resources.Load<AudioClip>(n.ToLowerInvariant())).ToArray();
		// The music channel holds the menu music and plays it on awake, as a scene's AudioSource does.
		AudioSource music = sound.GetComponent<AudioSource>();
		music.clip = sm.BGMClips[(int)BGMType.BGM_MAINMENU];
		music.Play();
	}
}
