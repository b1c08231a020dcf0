// The match scene ("game_spesial_attack"): the object "Game" holding Game and GameEndless (one of the
// two plays, by ApplicationManager.currMatch), GameTutorial and the special-attack minigames, with
// the shuttle, the two players, the power bars, the HUD labels and buttons, the arenas, and the
// dialogs the match opens (pause menu, level up) in a UIRepository.
// The player taps the court with `send Game OnClick`, slides up with `send Game OnDrag 0,150`, the
// power-ups with `send btnPowerUpN OnClick`, pauses with `send btnPause OnClick`; the minigames take
// `send BeatGame0|BeatGame1 OnClick`, `send SlasherScene OnPress True|False` and `send TapperScene
// OnClick`; the tutorial's overlay `send blocker OnClick`.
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
			game.PlayerPowerBar[i].powerPrefab = powerBar;
			game.powerup_mc[i] = Add<CScreenObject>("powerup" + i, t);
			game.powerup_mc[i].gameObject.AddComponent<AnimationController>();
			game.powerup_mc[i].gameObject.AddComponent<SpriteRenderer>();
			game.nameLabels[i] = Add<UILabel>("name" + i, t);
			game.scoreLabels[i] = Add<UILabel>("score" + i, t);
			game.tauntLabels[i] = Add<UILabel>("taunt" + i, t);
		}
		game.announcement = Add<UILabel>("announcement", t);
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

		game.specialAttackBannerPrefab = Prefab<SpecialAttackBanner>("SpecialAttackBanner", banner =>
		{
			var anim = banner.gameObject.AddComponent<AnimationController>();
			anim.stateLengths["banner_slidein"] = 1.5f;
			anim.stateEvents.Add(new AnimationController.StateEvent { state = "banner_slidein", message = "CallCallback" });
		});

		// GameEndless shares Game's scene references.
		var endless = Share(root.AddComponent<GameEndless>(), typeof(Game), game);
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
		BuildMatchDialogs();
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

	// Points the component's fields declared by type (and its bases) at another component's values,
	// dropping the blank children AddComponent made for them.
	static T Share<T>(T c, Type type, object from) where T : Component
	{
		for (; type != typeof(MonoBehaviour); type = type.BaseType)
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				object made = f.GetValue(c), value = f.GetValue(from);
				GameObject blank = made is Component mc ? mc.gameObject : made as GameObject;
				if (blank != null && !ReferenceEquals(made, value) && blank.transform.parent == c.transform) UnityEngine.Object.DestroyImmediate(blank);
				f.SetValue(c, value);
			}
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
		UnityEngine.Object.DestroyImmediate(timer.targetPrefab);
		timer.targetPrefab = Prefab<CScreenObject>("target");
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

	static T Share<T>(T c, string field, object value) where T : Component
	{
		FieldInfo f = c.GetType().GetField(field);
		object made = f.GetValue(c);
		if (made is Component mc && mc.transform.parent == c.transform) UnityEngine.Object.DestroyImmediate(mc.gameObject);
		f.SetValue(c, value);
		return c;
	}

	// The dialogs the match opens, by UIType: the pause menu and the level up.
	static void BuildMatchDialogs()
	{
		var repository = Add<UIRepository>("UIRepository");
		repository.UICollection = new GameObject[Enum.GetValues(typeof(UIType)).Length];
		repository.UICollection[(int)UIType.INGAME_MENU] = Prefab<InGameMenu>("InGameMenu", menu =>
		{
			foreach (UIButton b in new[] { menu.buttonKeluar, menu.buttonConfig, menu.buttonResume })
				Add<UILabel>("label", b.transform);
		});
		repository.UICollection[(int)UIType.LEVEL_UP] = Prefab<LevelUpDialog>("LevelUpDialog", dialog =>
		{
			dialog.shopItemPrefab = Prefab<ShopItem>("ShopItem", item =>
			{
				item.hairIconsPrefab = HairPrefabs();
				item.faceAccIconsPrefab = FaceAccPrefabs();
				item.bajuIconsPrefab = Enum.GetNames(typeof(BodyIds)).Select(id => Prefab<UI2DSprite>(id)).ToArray();
				item.lain2IconsPrefab = Enum.GetNames(typeof(Lain2Ids)).Select(id => Prefab<UI2DSprite>(id)).ToArray();
			});
			foreach (var (b, method) in new[] { (dialog.btnOk, "OnOk"), (dialog.btnHadiah, "OnHadiah"), (dialog.btnShare, "OnShare") })
			{
				Add<UILabel>("label", b.transform);
				b.onClick.Add(new EventDelegate(dialog, method));
			}
		});
	}
}
