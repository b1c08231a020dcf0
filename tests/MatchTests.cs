/*
 * Scripts take the menus into a match, while after callbacks drive the live Game component through
 * GameRun by tapping, sliding and stepping one frame at a time. Match(r) waits for the Game object
 * and turns its tutorial off; Match(r, n) also sets the size of the player's gauge before the game
 * initialises. PlaySpecialAttack plays until an attack is armed and its banner shows, and the
 * minigame loops then step until the minigame component disables itself. The tests compare later
 * score changes against the scores read when the banner appears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// The match (tutorials, play, special attacks, endless and multiplayer with the head cards on the
// multiplayer screen) from the start command, then its rules (in/out, the score to MatchPoints, the
// gauge, a special attack's result back in the rally) played through the running game.
public class MatchTests
{
	/// <summary>
	/// A new boy player; with nothing after the save, a run of this alone reaches the first match,
	/// where the after callbacks find the Game object.
	/// </summary>
	const string PickBoy = "frames 120\nsend pic0 OnClick\nsend btnSaveAndExit OnClick\n";
	const string FirstStart = PickBoy + "frames 200\n";

	// Each frame: what the player sees, then a tap on whatever asks for one (the tutorial's overlay,
	// the court) and the given extra commands.
	static string Taps(int frames, params string[] extra)
	{
		// For example, Taps(2, "x") gives two blocks of five lines: frames 1, show, the two clicks
		// and x.
		var s = new StringBuilder();
		for (int i = 0; i < frames; i++)
		{
			s.Append("frames 1\nshow\nsend blocker OnClick\nsend Game OnClick\n");
			foreach (string e in extra) s.Append(e).Append('\n');
		}
		return s.ToString();
	}

	static dynamic Find(GameRun r, string name) => r.Call("UnityEngine.GameObject", "Find", name);

	static void Frame(GameRun r) => r.Call("UnityEngine.EngineLoop", "RunFrames", 1);

	// The match as it loads, its tutorial switched off before it starts (the rules are played without it).
	static dynamic Match(GameRun r)
	{
		// Steps frames until the Game object exists, then disables its GameTutorial before it can
		// run.
		dynamic game;
		while ((game = Find(r, "Game")) == null) Frame(r);
		game.GetComponent("GameTutorial").enabled = false;
		return game.GetComponent("Game");
	}

	static bool Ended(dynamic game) => game.gameState.ToString() == "GAME_STATE_END";

	// A data folder with a saved player (a boy who skipped the tutorial), changed by change.
	static string SavedPlayer(Action<GameRun, dynamic> change)
	{
		string data = Runner.NewDataFolder();
		Runner.Run(PickBoy + "frames 10\n", data, after: r =>
		{
			change(r, r.Get("ApplicationManager", "playerData"));
			// Saved explicitly so the next run loads the changed player.
			r.Call("PersistenceManager", "GetInstance", false).Save();
		});
		return data;
	}

	/// <summary>
	/// Opens the national map, drags back to KAMPUNG, joins it and starts its quarter, then waits
	/// 200 frames into the match.
	/// </summary>
	const string ToMatch = "frames 250\nsend btnNational OnClick\nframes 5\nsend KejuaraanUI OnDrag 2800,0\nsend KAMPUNG_JOIN OnClick\nsend btnAction1 OnClick\nsend KAMPUNG_QUARTER OnClick\nframes 200\n";

	static bool Playing(dynamic game) => game.gameState.ToString() == "GAME_STATE_PLAY";

	// The rules' match with the player's gauge of specialAttackMax segments, once it has started.
	static dynamic Match(GameRun r, int specialAttackMax)
	{
		dynamic game = Match(r);
		// Set on currMatch before IsInitialized turns true, so the gauge is built with the given
		// number of segments.
		r.Get("ApplicationManager", "currMatch").Player1SpecialAttackMax = specialAttackMax;
		while (!game.IsInitialized) Frame(r);
		return game;
	}

	// One swipe up on the slasher's scene.
	static void Slash(GameRun r)
	{
		// A press, a drag of 150 straight up and a release, all sent to the slasher's scene.
		Find(r, "SlasherScene").SendMessage("OnPress", true);
		Find(r, "SlasherScene").SendMessage("OnDrag", r.New("UnityEngine.Vector2", 0f, 150f));
		Find(r, "SlasherScene").SendMessage("OnPress", false);
	}

	// Plays (tapping the court each frame) until the player's armed attack, by the slide once the
	// gauge holds it, is hit perfectly; returns the score then.
	static int PlaySpecialAttack(GameRun r, dynamic game)
	{
		// The first loop taps every frame, and slides up only while in play, until an attack type
		// is set. The second loop taps only to serve or when GetHitRatio is not positive, until
		// the banner appears. Both loops fail after 5000 frames and report the state in the
		// message.
		dynamic me = game.playerArr[0];
		for (int f = 0; me.CurrSpecialAttackType.ToString() == "NONE"; f++)
		{
			Assert.True(f < 5000, "not armed " + game.gameState + " " + me.SpecialAttackGauge);
			if (Playing(game)) game.OnDrag(r.New("UnityEngine.Vector2", 0f, 150f));
			game.OnClick();
			Frame(r);
		}
		for (int f = 0; Find(r, "SpecialAttackBanner(Clone)") == null; f++)
		{
			Assert.True(f < 5000, "no banner " + game.gameState + " " + game.GiliranSiapa);
			if (game.gameState.ToString() == "GAME_STATE_WAITFORSERVE" || game.GetHitRatio() <= 0) game.OnClick();
			Frame(r);
		}
		// The score when the banner appears, before the result of the attack's shot is known.
		return me.Score;
	}

	[Fact]
	public void NewPlayersTutorialMatchRunsToItsEnd()
	{
		string output = Runner.Run(FirstStart + Taps(2600));

		foreach (string text in new[] { "This is where you serve.", "Tap now to hit!", "The target shows where your shot lands.", "These are your power-ups.", "Well done! You are ready." })
			Assert.Contains(text, output);
		// The scripted hit, tapped when told, wins the first point.
		Assert.Matches("(?s)Tap now to hit!((?!score1: 1).)*score0: 1\n", output);
		Assert.Matches("\nannouncement: You (win|lose)!\n", output);
		Assert.Matches("\nscore[01]: 5\n", output);
	}

	[Fact]
	public void TheFirstMatchWithASpecialAttackTeachesIt()
	{
		// A one-segment gauge together with bBarusanDapetSpecialAttack makes the match teach the
		// attack; afterwards the flag is false in the save.
		string data = SavedPlayer((r, player) =>
		{
			player.specialAttackMax = 1;
			r.Set("ApplicationManager", "bBarusanDapetSpecialAttack", true);
		});
		dynamic save = null;
		// Each frame also slides up on Game and taps BeatGame0, the moves the lesson asks for.
		string output = Runner.Run(ToMatch + Taps(2600, "send Game OnDrag 0,150", "send BeatGame0 OnClick"), data, after: r => save = r.Get("ApplicationManager", "saveGameData"));
		foreach (string text in new[] { "You got a special attack!", "Hitting fills the special gauge.", "Slide up now!", "Stop the timer at the right moment.", "Play the special attack game.", "Great! Use it in your matches." })
			Assert.Contains(text, output);
		Assert.False((bool)save.bBarusanDapetSpecialAttack);
	}

	// The pause menu's settings set the volumes, which a restart keeps; the music follows the match
	// (its climax at match point) and the menu, and a VIP hears the VIP tracks.
	[Fact]
	public void ATournamentMatchPlaysToAResultThenExpAndTheLevelUp()
	{
		// 95 exp plus the match's 10 gives 105, which the assertions below show to be level 2.
		string data = SavedPlayer((r, player) => player.exp = 95);
		dynamic player = null, match = null;
		// Sets music to 0.3 and effects to 0, so every sound effect after this logs volume 0.
		const string settings = "send btnPause OnClick\nsend buttonConfig OnClick\nframes 1\nshow\nsend sliderMusic set_value 0.3\nsend sliderSFX set_value 0\nsend buttonClose OnClick\nsend buttonResume OnClick\n";
		string output = Runner.Run(ToMatch + settings + Taps(2100) + "frames 200\nshow\nsend btnHadiah OnClick\nframes 2\nshow\nsend btnOk OnClick\nframes 200\nshow\n", data, after: r =>
		{
			player = r.Get("ApplicationManager", "playerData");
			match = player.matchesKejuaraan[0];
			// Set after the match and saved, so only the restart runs as a VIP and plays
			// bgm_mainmenu_vip.
			player.bProMember = true;
			r.Call("PersistenceManager", "GetInstance", false).Save();
		});
		Assert.Contains("sliderMusicLabel: Music\n", output);
		Assert.Contains("[audio] play swinghit1 (volume 0)\n", output);
		// The plain match track must start before the climax track, and the last menu track must
		// start after it.
		int climax = output.IndexOf("[audio] source play bgm_ingame_climax");
		Assert.InRange(output.IndexOf("[audio] source play bgm_ingame ("), 0, climax);
		Assert.InRange(output.LastIndexOf("[audio] source play bgm_mainmenu ("), climax, output.Length);
		Assert.DoesNotContain("volume 0.35\n", output.Substring(climax));
		// A new run reads volumeSFX back as 0 from the saved settings and ends with the VIP menu
		// track at the saved 0.3.
		string restart = Runner.Run("frames 250\n", data, after: r => Assert.Equal(0f, (float)r.Get("ApplicationSettings", "volumeSFX")));
		Assert.Contains("[audio] source play bgm_mainmenu_vip (volume 0)\n", restart);
		Assert.DoesNotContain("volume 0.35\n", restart);
		Assert.EndsWith("[audio] source bgm_mainmenu_vip volume 0.3\n", restart);
		Assert.Contains("name1: Ujang\n", output);
		Assert.Contains("\ntaunt1: ", output);
		Assert.Contains("announcement: In!\n", output);
		Assert.Contains("score0: 5\n", output);
		Assert.Contains("announcement: You win!\n", output);
		Assert.Contains("levelLabel: Level 2\n", output);
		Assert.Contains("levelLabel: Here are your rewards.\n", output);
		Assert.Contains("scene: main_menu_NGUI\n", output.Substring(output.LastIndexOf("Here are your rewards")));
		Assert.Equal("FINISHED", match.MatchStatus.ToString());
		Assert.Equal(5, (int)match.Player1Score);
		Assert.Equal(105, (int)player.exp);
		Assert.Equal(2, (int)player.level);
	}

	[Fact]
	public void ASpecialAttackRunsThroughEachMinigame()
	{
		string data = SavedPlayer((r, player) => player.specialAttackMax = 3);
		var results = new List<string>();
		Runner.Run(ToMatch, data, after: r =>
		{
			dynamic game = Find(r, "Game").GetComponent("Game");
			while (!game.IsInitialized) Frame(r);
			dynamic me = game.playerArr[0];
			int won = 0;
			// Gauge level to attack and minigame: 10 arms ATOMIC_SHOT with the timer, 20 arms
			// SUPER_LOB with the slasher, and 30 arms BATTLE_ROYALE with the tapper.
			var attacks = new[] { ("ATOMIC_SHOT", "SpecialAttackTimer"), ("SUPER_LOB", "SpecialAttackSlasher"), ("BATTLE_ROYALE", "SpecialAttackTapper") };
			for (int type = 1; type <= 3; type++)
			{
				me.SpecialAttackGauge = type * 10;
				won = PlaySpecialAttack(r, game);
				Assert.Equal(attacks[type - 1].Item1, me.CurrSpecialAttackType.ToString());
				dynamic minigame = game.GetComponent(attacks[type - 1].Item2);
				while (!minigame.enabled) Frame(r);
				// Each frame plays whichever minigame is showing: tap BeatGame0 once its marker's
				// xlocal is −12 or more, slash on SlasherScene, or tap TapperScene.
				for (int f = 0; minigame.enabled; f++)
				{
					Assert.True(f < 5000, "minigame " + type);
					dynamic marker = Find(r, "BeatGame0/marker");
					if (marker != null && marker.GetComponent("CScreenObject").xlocal >= -12) Find(r, "BeatGame0").SendMessage("OnClick", null);
					if (Find(r, "SlasherScene") != null) Slash(r);
					if (Find(r, "TapperScene") != null) Find(r, "TapperScene").SendMessage("OnClick", null);
					Frame(r);
				}
				// Each minigame shows its result in a different label.
				results.Add(type == 1 ? minigame.messageGame.text : type == 2 ? minigame.timeLabel.text : minigame.messageLabel.text);
			}
			// The won battle royale's smash cannot be returned: the point is the player's.
			for (int other = game.playerArr[1].Score; me.Score == won && game.playerArr[1].Score == other; ) Frame(r);
			// The loop above steps until either score changes; the player's score then equals the
			// banner score plus one.
			Assert.Equal(won + 1, (int)me.Score);
		});
		Assert.Equal(3, results.Count);
		// Only the timer may end either way; the slasher and the tapper must come out as wins.
		Assert.Contains(results[0], new[] { "Special attack!", "Missed!" });
		Assert.Equal("Perfect", results[1]);
		Assert.Equal("Special attack!", results[2]);
	}

	// A strong player's input once a minigame's result shows changes nothing: a slash that timed out
	// weak stays a lob that can be returned; when the CPU fills its tapper bar first, the CPU's smash
	// wins the point.
	[Fact]
	public void AMinigameTakesNoInputOnceItsResultShows()
	{
		// No data folder: a new player's first match, with its tutorial off and the player's stats
		// at 10.
		Runner.Run(PickBoy, after: r =>
		{
			dynamic game = Match(r);
			dynamic match = r.Get("ApplicationManager", "currMatch");
			match.Player1SpecialAttackMax = 3;
			match.Player1Speed = 10;
			match.Player1Power = 10;
			match.Player1Aggresive = 10;
			while (!game.IsInitialized) Frame(r);
			dynamic me = game.playerArr[0];
			// A gauge of 20 arms SUPER_LOB; the test waits for the slasher to show Weak, then
			// keeps slashing until the slasher closes.
			me.SpecialAttackGauge = 20;
			PlaySpecialAttack(r, game);
			dynamic slasher = game.GetComponent("SpecialAttackSlasher");
			while ((string)slasher.timeLabel.text != "Weak") Frame(r);
			while (slasher.enabled)
			{
				Slash(r);
				Frame(r);
			}
			// bUnreturnable is private, so it is read by reflection; it stays false after the late
			// slashes.
			Assert.False((bool)((object)game).GetType().GetField("bUnreturnable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game));

			me.SpecialAttackGauge = 30;
			// A gauge of 30 arms BATTLE_ROYALE; won and other are the scores when the banner
			// appears.
			int won = PlaySpecialAttack(r, game), other = game.playerArr[1].Score;
			dynamic tapper = game.GetComponent("SpecialAttackTapper");
			while ((string)tapper.messageLabel.text != "Missed!") Frame(r);
			while (tapper.enabled)
			{
				Find(r, "TapperScene").SendMessage("OnClick", null);
				Frame(r);
			}
			Assert.Equal("Missed!", (string)tapper.messageLabel.text);
			while (me.Score == won && game.playerArr[1].Score == other) Frame(r);
			// The CPU gains one point after the missed tapper, despite the taps made after the
			// result.
			Assert.Equal(other + 1, (int)game.playerArr[1].Score);
		});
	}

	[Fact]
	public void AnEndlessMatchGoesOnUntilTheCpuScoresAndKeepsTheBest()
	{
		string data = SavedPlayer((r, player) => { });
		dynamic save = null;
		// Endless mode from the menu, tapped every frame until the CPU scores its one point.
		string output = Runner.Run("frames 250\nsend btnEndless OnClick\n" + Taps(2000), data, after: r => save = r.Get("ApplicationManager", "saveGameData"));
		Assert.Contains("announcement: You lose!\n", output);
		Assert.Contains("score1: 1\n", output);
		// The last score0 dump is the final score of the run, and it must equal personalBest in
		// the save.
		string best = System.Text.RegularExpressions.Regex.Matches(output, "\nscore0: (\\d+)\n").Last().Groups[1].Value;
		Assert.Equal(int.Parse(best), (int)save.personalBest);
		Assert.Contains("scene: main_menu_NGUI\n", output.Substring(output.LastIndexOf("You lose!")));
	}

	const string ToMenu = "frames 250\nsend buttonMid OnClick\n";
	const string ToMulti = "send btnMulti OnClick\nsend btnPvp OnClick\nframes 60\nshow\n";

	/// <summary>
	/// The name is the id in upper case, so pa shows as PA on cards and in the match.
	/// </summary>
	static string[] Profile(string id, string server) => new[] { "BADMINTON_PROFILE_ID=" + id, "BADMINTON_PROFILE_NAME=" + id.ToUpper(), "BADMINTON_SERVER_FILE=" + server };

	// At second t of the run (game time).
	static void At(GameRun r, float t, Action a) => r.Call("MovementEffects.Timing", "CallDelayed", t, a);

	static string Looks(GameRun r)
	{
		dynamic game = Find(r, "Game").GetComponent("Game");
		// Hair ids of both sides, side 0 first; each run sees its own player as side 0.
		return game.playerArr[0].currHairId + " " + game.playerArr[1].currHairId;
	}

	[Fact]
	public void AFriendsMatchIsChallengedOnTheMultiplayerScreenAndPlayedByBothSides()
	{
		// A (2 wins, a VIP with words of their own) signs in; B (3 wins, a VIP whose words are bad) signs in and sees both on ranked cards.
		string server = Path.Combine(Runner.NewDataFolder(), "server.json");
		string a = SavedPlayer((r, p) => { p.hairID = "HAIR_AFRO"; p.winCount = 2; p.bProMember = true; p.happyWords = p.sadWords = p.hitWords = new List<string> { "Mine" }; });
		// This run only signs A in to the shared server, before B's run.
		Runner.Run(ToMenu + "send subMenu OnClick\nframes 10\n", a, Profile("pa", server));
		string b = SavedPlayer((r, p) => { p.hairID = "HAIR_PUNK"; p.winCount = 3; p.bProMember = true; p.happyWords = p.sadWords = p.hitWords = new List<string> { "You SHIT" }; });
		bool aCard = false, bCard = false;
		string looksB = null, looksA = null;
		dynamic player = null;
		// B taps A's card pa to challenge it; the before callback schedules checks at game times 5
		// and 12 through MovementEffects.Timing.CallDelayed.
		string output = Runner.Run(ToMenu + "send subMenu OnClick\nframes 10\n" + ToMulti + "send pa OnClick\n" + Taps(3000), b, Profile("pb", server), r =>
		{
			At(r, 5, () => aCard = Find(r, "pa/headUI/HAIR_AFRO(Clone)") != null
				&& Find(r, "pa/bgType0/bg").GetComponent("UI2DSprite").color.Equals(r.Get("ContentSettings", "UI_COLORS")["SILVER"]));
			At(r, 12, () => looksB = Looks(r));
		});
		// Cards are ranked by win count: PB with 3 first, PA with 2 second.
		Assert.Contains("namaLabel: PB\nskor: 3\nrank: 1\nnamaLabel: PA\nskor: 2\nrank: 2\n", output);
		Assert.True(aCard);
		Assert.Equal("HAIR_PUNK HAIR_AFRO", looksB);
		Assert.Contains("name1: PA\n", output);
		// B's own words are shown lowercased, with *** for the bad word.
		Assert.Contains(": you ***\n", output);
		// B's save shows either a win (4 and 0) or a loss (3 and 1).
		Assert.Matches("\"winCount\":(4,\"loseCount\":0|3,\"loseCount\":1)", File.ReadAllText(Path.Combine(b, "savegame.json")));

		// A sees the match on the badge and on B's card, and plays the other side of it.
		output = Runner.Run("frames 120\nsend buttonMid OnClick\nshow\n" + ToMulti + "send match0 OnClick\n" + Taps(3000), a, Profile("pa", server), r =>
		{
			At(r, 2.5f, () => bCard = Find(r, "match0/headUI/HAIR_PUNK(Clone)") != null && Find(r, "match0/VIPLogo") != null);
			At(r, 10, () => looksA = Looks(r));
		}, r => player = r.Get("ApplicationManager", "playerData"));
		// A's counter shows the one match waiting for it.
		Assert.Contains("multiplayerCounterLabel: 1\n", output);
		Assert.True(bCard);
		Assert.Equal("HAIR_AFRO HAIR_PUNK", looksA);
		Assert.Contains("name1: PB\n", output);
		Assert.Contains("taunt0: Mine\n", output);
		// A's 2 wins plus the match just played make 3.
		Assert.Equal(3, (int)player.winCount + (int)player.loseCount);
		// Once A has played the match, the counter label is no longer shown.
		Assert.DoesNotContain("multiplayerCounterLabel", Runner.Run("frames 120\nshow\n", a, Profile("pa", server)));
	}

	[Fact]
	public void APointGoesByWhereTheShuttleLandsAndTheMatchEndsAtMatchPoints()
	{
		var points = new List<(float landX, int hitter, int scorer, string text)>();
		dynamic match = null;
		Runner.Run(PickBoy, after: r =>
		{
			dynamic game = Match(r);
			match = r.Get("ApplicationManager", "currMatch");
			int receiver = 0, s0 = 0, s1 = 0;
			// Taps every frame, for at most 20000 frames, until the game ends; each frame must add
			// at most one point.
			for (int f = 0; f < 20000 && !Ended(game); f++)
			{
				// GiliranSiapa is sampled only during play, and the test counts 1 − receiver as
				// the hitter of the point's last shot.
				if (game.gameState.ToString() == "GAME_STATE_PLAY") receiver = game.GiliranSiapa;
				game.OnClick();
				Frame(r);
				int n0 = game.playerArr[0].Score, n1 = game.playerArr[1].Score;
				if (n0 + n1 == s0 + s1) continue;
				Assert.Equal(s0 + s1 + 1, n0 + n1);
				points.Add(((float)game.cock.landX, 1 - receiver, n0 > s0 ? 0 : 1, (string)game.announcement.text));
				s0 = n0;
				s1 = n1;
			}
			Assert.True(Ended(game));
			// The winner ends exactly at MatchPoints and the loser below it.
			Assert.Equal((int)match.MatchPoints, Math.Max((int)game.playerArr[0].Score, (int)game.playerArr[1].Score));
			Assert.True(Math.Min((int)game.playerArr[0].Score, (int)game.playerArr[1].Score) < (int)match.MatchPoints);
		});
		Assert.Contains(points, p => p.text == "Out!");
		foreach (var p in points)
		{
			// A shot is in when landX is on the hitter's far side (positive for side 0, negative
			// for side 1) and within 568. For example, a shot by side 0 that lands at 300 scores
			// for side 0, while one that lands at 600 or at −50 scores for side 1.
			bool inCourt = p.landX * (p.hitter == 0 ? 1 : -1) > 0 && Math.Abs(p.landX) <= 568;
			Assert.Equal(inCourt ? p.hitter : 1 - p.hitter, p.scorer);
			// The text of the last point is not checked, since the match ends on that point.
			if (p != points[^1]) Assert.Equal(inCourt ? "In!" : "Out!", p.text);
		}
	}

	[Fact]
	public void HitsFillTheGaugeAndTheSlideSpendsItOnAnAttack()
	{
		Runner.Run(PickBoy, after: r =>
		{
			// Two segments, so a full gauge is 20.
			dynamic game = Match(r, 2);
			dynamic me = game.playerArr[0];
			int gauge = 0;
			while (gauge < 20)
			{
				game.OnClick();
				Frame(r);
				int now = me.SpecialAttackGauge;
				// Each hit adds 3 or 5, and the gauge stops at 20: from 18, a hit of 5 gives 20.
				Assert.True(now == gauge || now - gauge == 3 || now - gauge == 5 || now == 20);
				gauge = now;
			}
			// Thirty frames let the bar segments catch up before the second segment, child 1, is
			// checked.
			for (int i = 0; i < 30; i++) Frame(r);
			dynamic segment = game.PlayerPowerBar[0].transform.GetChild(1).GetComponent("PowerBar");
			Assert.True(segment.IsFull);
			while (!Playing(game)) Frame(r);
			// A full gauge of 20 arms SUPER_LOB and spends the whole gauge.
			game.OnDrag(r.New("UnityEngine.Vector2", 0f, 150f));
			Frame(r);
			Assert.Equal("SUPER_LOB", me.CurrSpecialAttackType.ToString());
			Assert.Equal(0, (int)me.SpecialAttackGauge);
			for (int i = 0; i < 30; i++) Frame(r);
			Assert.True(segment.IsEmpty);
		});
	}

	// The volley's seven shots hit once each, also when the device runs faster than the target frame
	// rate.
	[Fact]
	public void ALostAtomicShotIsReturnedAndTheRallyGoesOn()
	{
		string output = Runner.Run(PickBoy, after: r =>
		{
			// One segment and a gauge of 10 arm ATOMIC_SHOT; no input reaches the timer, so it
			// ends as Missed.
			dynamic game = Match(r, 1);
			game.playerArr[0].SpecialAttackGauge = 10;
			int score = PlaySpecialAttack(r, game), other = game.playerArr[1].Score;
			dynamic timer = game.GetComponent("SpecialAttackTimer");
			while (!timer.enabled) Frame(r);
			while (timer.enabled) Frame(r);
			Assert.Equal("Missed!", (string)timer.messageGame.text);
			// Marks the output so that only the volley's sounds are counted below.
			Console.WriteLine("volley");
			// Lowers the target frame rate to 30 for the volley, then sets it back to 60.
			r.Set("UnityEngine.Application", "targetFrameRate", 30);
			while (game.GetComponent("MAchineGunShot").enabled) Frame(r);
			r.Set("UnityEngine.Application", "targetFrameRate", 60);
			Assert.True(Playing(game));
			// After the returned volley, the rally is back in play with GiliranSiapa at 0 and both
			// scores unchanged.
			Assert.Equal(0, (int)game.GiliranSiapa);
			Assert.Equal(score, (int)game.playerArr[0].Score);
			Assert.Equal(other, (int)game.playerArr[1].Score);
		});
		string volley = output.Substring(output.IndexOf("volley\n"));
		// Exactly seven hit sounds after the marker, one for each shot.
		Assert.Equal(7, System.Text.RegularExpressions.Regex.Matches(volley, "\\[audio\\] play hit[12] ").Count);
	}
}
