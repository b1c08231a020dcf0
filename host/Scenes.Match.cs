// The match scene ("game_spesial_attack"): the object "Game" holding Game and GameEndless (one of the
// two plays, by ApplicationManager.currMatch), GameTutorial and the special-attack minigames, with
// the shuttle, the two players, the power bars, the HUD labels and buttons, the arenas, and the
// dialogs the match opens (pause menu, its settings, level up) in the UIRepository the menu has too.
// The player taps the court with `send Game OnClick` (serve, swing), slides up with `send Game OnDrag
// 0,150`, uses a power-up with `send btnPowerUpN OnClick`, pauses with `send btnPause OnClick`; the
// minigames take `send BeatGame0|BeatGame1 OnClick` (in the zone), a slash `send SlasherScene OnPress
// True`, `send SlasherScene OnDrag 0,150`, `send SlasherScene OnPress False`, and `send TapperScene
// OnClick`; the tutorial's overlay takes `send blocker OnClick`.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	// Arena classes by BackgroundId (the match's index into Game.backgrounds), in name order.
	static readonly Type[] Arenas = {
		typeof(BackgroundBrazil), typeof(BackgroundChina), typeof(BackgroundCity), typeof(BackgroundIndia),
		typeof(BackgroundIndoor), typeof(BackgroundJapan), typeof(BackgroundJerman), typeof(BackgroundKampung),
		typeof(BackgroundOutdoorGym), typeof(BackgroundRusia), typeof(BackgroundStadium), typeof(BackgroundThailand), typeof(BackgroundUSA) };

	static partial void BuildMatch()
	{
		GameObject root = Obj("Game");
		var game = root.AddComponent<Game>();
		Transform t = root.transform;

		GameObject cock = game.cock.gameObject;
		cock.AddComponent<Animator>();
		cock.AddComponent<SpriteRenderer>();
		cock.AddComponent<Blinker>();
		cock.AddComponent<TrailRenderer>();
		game.cock.particle.gameObject.AddComponent<TrailRenderer>();

		GameObject playerPrefab = CharacterPrefab();
		game.playerArr = new Player[2];
		game.PlayerPowerBar = new PowerbarGroup[2];
		game.powerup_mc = new CScreenObject[2];
		game.nameLabels = new UILabel[2];
		game.scoreLabels = new UILabel[2];
		game.tauntLabels = new UILabel[2];
		GameObject powerBar = Prefab<PowerBar>("powerBar");
		for (int i = 0; i < 2; i++)
		{
			GameObject p = (GameObject)UnityEngine.Object.Instantiate(playerPrefab);
			p.name = "Player" + i;
			game.playerArr[i] = p.GetComponent<Player>();
			game.PlayerPowerBar[i] = Add<PowerbarGroup>("PowerBar" + i, t);
			Share(game.PlayerPowerBar[i], "powerPrefab", powerBar);
			game.powerup_mc[i] = Add<CScreenObject>("powerup" + i, t);
			game.powerup_mc[i].gameObject.AddComponent<AnimationController>();
			game.powerup_mc[i].gameObject.AddComponent<SpriteRenderer>();
			game.nameLabels[i] = Add<UILabel>("name" + i, t);
			game.scoreLabels[i] = Add<UILabel>("score" + i, t);
			game.tauntLabels[i] = Add<UILabel>("taunt" + i, t);
		}
		game.powerUpButtons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			game.powerUpButtons[i] = Obj("btnPowerUp" + i, t);
			game.powerUpButtons[i].AddComponent<UIButton>();
			Add<UILabel>("jumlah" + i, game.powerUpButtons[i].transform);
		}
		game.pauseButton.AddComponent<UIButton>();
		game.pauseButton.name = "btnPause";

		game.backgrounds = Arenas.Select(type => Arena(type, t)).ToArray();

		Share(game, "specialAttackBannerPrefab", Prefab<SpecialAttackBanner>("SpecialAttackBanner", banner =>
		{
			var anim = banner.gameObject.AddComponent<AnimationController>();
			anim.stateLengths["banner_slidein"] = 1.5f;
			anim.stateEvents.Add(new AnimationController.StateEvent { state = "banner_slidein", message = "CallCallback" });
		}));

		// GameEndless shares Game's scene references.
		var endless = Share(root.AddComponent<GameEndless>(), game);
		// The buttons call both; the one not playing ignores them.
		foreach (Game target in new[] { game, endless })
		{
			for (int i = 0; i < 3; i++)
			{
				var ev = new EventDelegate(target, "UsePowerUp");
				ev.parameters[0].value = i;
				game.powerUpButtons[i].GetComponent<UIButton>().onClick.Add(ev);
			}
			game.pauseButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(target, "OnPauseClick"));
		}

		BuildTutorial(root.AddComponent<GameTutorial>());
		BuildMinigames(game);
		AddUIRepository();
	}

	static Background Arena(Type type, Transform parent)
	{
		GameObject go = Obj(type.Name, parent);
		var arena = (Background)go.AddComponent(type);
		arena.bgColor = new[] { new Color(0.4f, 0.6f, 0.9f, 1), new Color(0.9f, 0.9f, 1, 1) };
		arena.bgColorAdd = new[] { 0f };
		arena.hideableObjects = new GameObject[0];
		arena.bgGradient.gameObject.AddComponent<Renderer>();
		FieldInfo animated = type.GetField("bgAnimated");
		if (animated != null) animated.SetValue(arena, new[] { Obj("bgAnimated0", go.transform) });
		if (arena is BackgroundStadium stadium)
		{
			stadium.kelipColl = new List<KelapKelip> { Add<KelapKelip>("lampu0", go.transform) };
			stadium.lampu = new List<CScreenObject>();
		}
		return arena;
	}

	// Points the component's public fields that Game declares at Game's values.
	static GameEndless Share(GameEndless c, Game from)
	{
		foreach (FieldInfo f in typeof(Game).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			Share(c, f.Name, f.GetValue(from));
		return c;
	}

	static void BuildTutorial(GameTutorial tutorial)
	{
		Transform scene = tutorial.TutorialScene.transform;
		foreach (Component part in new Component[] { tutorial.Msg1, tutorial.Msg2, tutorial.blocker, tutorial.msgWindow, tutorial.msgWindow2, tutorial.Pointer })
			part.transform.SetParent(scene, false);
		tutorial.SlideArrow.transform.SetParent(scene, false);
		tutorial.screenBlinker.transform.SetParent(scene, false);
		tutorial.Msg2.gameObject.AddComponent<CScreenObject>();
		tutorial.Pointer.gameObject.AddComponent<CScreenObject>();
		tutorial.blocker.gameObject.AddComponent<UIEventTrigger>();
		Add<AnimationController>("arrow", tutorial.SlideArrow.transform);
		tutorial.screenBlinker.AddComponent<AnimationController>();
		tutorial.TutorialScene.SetActive(false);
	}

	static void BuildMinigames(Game game)
	{
		GameObject root = game.gameObject;
		var timer = root.AddComponent<SpecialAttackTimer>();
		var slasher = root.AddComponent<SpecialAttackSlasher>();
		var tapper = root.AddComponent<SpecialAttackTapper>();
		var gun = root.AddComponent<MAchineGunShot>();
		foreach (Component c in new Component[] { timer, slasher, tapper, gun })
		{
			foreach (string field in new[] { "cock", "player" })
				Share(c, field, field == "cock" ? (object)game.cock : game.playerArr);
		}

		Transform scene = timer.TimerScene.transform;
		timer.beatGame = new BeatGame[2];
		for (int i = 0; i < 2; i++)
		{
			var beat = Add<BeatGame>("BeatGame" + i, scene);
			beat.gameObject.AddComponent<CScreenObject>();
			beat.beat.beatSprite = Add<CScreenObject>("marker", beat.transform);
			timer.beatGame[i] = beat;
		}
		timer.playerFillbar = new Fillbar[0];
		Share(timer, "targetPrefab", Prefab<CScreenObject>("target"));
		Within(scene, timer.messageGame, timer.pointer);
		timer.pointer.gameObject.AddComponent<CScreenObject>();

		scene = slasher.SlasherScene.transform;
		slasher.playerFillbar = Fillbars(scene);
		Within(scene, slasher.bunderWaktu, slasher.timeLabel, slasher.instructionLabel, slasher.pointer, slasher.arrowUp);
		var swipe = scene.gameObject.AddComponent<UIEventTrigger>();
		swipe.onPress.Add(new EventDelegate(slasher, "OnPress"));
		swipe.onRelease.Add(new EventDelegate(slasher, "OnRelease"));

		scene = tapper.TapperScene.transform;
		tapper.playerFillbar = Fillbars(scene);
		Within(scene, tapper.pointer, tapper.hitspark_mc, tapper.messageLabel);
		scene.gameObject.AddComponent<UIEventTrigger>().onClick.Add(new EventDelegate(tapper, "OnTapScreen"));
	}

	static void Within(Transform scene, params Component[] parts)
	{
		foreach (Component part in parts) part.transform.SetParent(scene, false);
	}

	static Fillbar[] Fillbars(Transform scene)
	{
		return new[] { Add<Fillbar>("fillbar0", scene), Add<Fillbar>("fillbar1", scene) };
	}

	// Points a field at a shared object or a prefab, dropping the blank child AddComponent made for it.
	static T Share<T>(T c, string field, object value) where T : Component
	{
		FieldInfo f = c.GetType().GetField(field);
		GameObject made = f.GetValue(c) is Component mc ? mc.gameObject : f.GetValue(c) as GameObject;
		if (made != null && made.transform.parent == c.transform) UnityEngine.Object.DestroyImmediate(made);
		f.SetValue(c, value);
		return c;
	}
}
