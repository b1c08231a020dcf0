using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;

// The match (jobs 5-8) from the start command, then its rules (in/out, the score to MatchPoints,
// the gauge, a special attack's result back in the rally) played through the running game.
public class MatchTests
{
	const string PickBoy = "frames 120\nsend pic0 OnClick\nsend btnSaveAndExit OnClick\n";
	const string FirstStart = PickBoy + "frames 200\n";

	// Each frame: what the player sees, then a tap on whatever asks for one (the tutorial's overlay,
	// the court) and the given extra commands.
	static string Taps(int frames, params string[] extra)
	{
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

	// What the player sees now (the host's show).
	static string Show(GameRun r)
	{
		var w = new System.IO.StringWriter();
		r.Call("Program", "Show", w);
		return w.ToString();
	}

	// The match as it loads, its tutorial switched off before it starts (the rules are played without it).
	static dynamic Match(GameRun r)
	{
		dynamic game;
		while ((game = Find(r, "Game")) == null) Frame(r);
		game.GetComponent("GameTutorial").enabled = false;
		return game.GetComponent("Game");
	}

	static bool Ended(dynamic game) => game.gameState.ToString() == "GAME_STATE_END";

	static bool Playing(dynamic game) => game.gameState.ToString() == "GAME_STATE_PLAY";

	// The rules' match with the player's gauge of specialAttackMax segments, once it has started.
	static dynamic Match(GameRun r, int specialAttackMax)
	{
		dynamic game = Match(r);
		r.Get("ApplicationManager", "currMatch").Player1SpecialAttackMax = specialAttackMax;
		while (!game.IsInitialized) Frame(r);
		return game;
	}

	// Plays (tapping the court each frame) until the player's armed attack, by the slide once the
	// gauge holds it, is hit perfectly; returns the score then.
	static int PlaySpecialAttack(GameRun r, dynamic game)
	{
		dynamic me = game.playerArr[0];
		while (me.CurrSpecialAttackType.ToString() == "NONE")
		{
			if (Playing(game)) game.OnDrag(r.New("UnityEngine.Vector2", 0f, 150f));
			game.OnClick();
			Frame(r);
		}
		while (Find(r, "SpecialAttackBanner(Clone)") == null)
		{
			if (game.GetHitRatio() <= 0) game.OnClick();
			Frame(r);
		}
		return me.Score;
	}

	[Fact]
	public void NewPlayersTutorialMatchRunsToItsEnd()
	{
		string output = Runner.Run(FirstStart + Taps(2600));

		foreach (string text in new[] { "This is where you serve.", "Tap now to hit!", "The target shows where your shot lands.", "These are your power-ups.", "Well done! You are ready." })
			Assert.Contains(text, output);
		Assert.Matches("\nannouncement: You (win|lose)!\n", output);
		Assert.Matches("\nscore[01]: 5\n", output);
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
			for (int f = 0; f < 20000 && !Ended(game); f++)
			{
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
			Assert.Equal((int)match.MatchPoints, Math.Max((int)game.playerArr[0].Score, (int)game.playerArr[1].Score));
			Assert.True(Math.Min((int)game.playerArr[0].Score, (int)game.playerArr[1].Score) < (int)match.MatchPoints);
		});
		Assert.Contains(points, p => p.text == "Out!");
		foreach (var p in points)
		{
			bool inCourt = p.landX * (p.hitter == 0 ? 1 : -1) > 0 && Math.Abs(p.landX) <= 568;
			Assert.Equal(inCourt ? p.hitter : 1 - p.hitter, p.scorer);
			if (p != points[^1]) Assert.Equal(inCourt ? "In!" : "Out!", p.text);
		}
	}

	[Fact]
	public void HitsFillTheGaugeAndTheSlideSpendsItOnAnAttack()
	{
		Runner.Run(PickBoy, after: r =>
		{
			dynamic game = Match(r, 2);
			dynamic me = game.playerArr[0];
			int gauge = 0;
			while (gauge < 20)
			{
				game.OnClick();
				Frame(r);
				int now = me.SpecialAttackGauge;
				Assert.True(now == gauge || now - gauge == 3 || now - gauge == 5 || now == 20);
				gauge = now;
			}
			for (int i = 0; i < 30; i++) Frame(r);
			dynamic segment = game.PlayerPowerBar[0].transform.GetChild(1).GetComponent("PowerBar");
			Assert.True(segment.IsFull);
			while (!Playing(game)) Frame(r);
			game.OnDrag(r.New("UnityEngine.Vector2", 0f, 150f));
			Frame(r);
			Assert.Equal("SUPER_LOB", me.CurrSpecialAttackType.ToString());
			Assert.Equal(0, (int)me.SpecialAttackGauge);
			for (int i = 0; i < 30; i++) Frame(r);
			Assert.True(segment.IsEmpty);
		});
	}

	[Fact]
	public void AWonBattleRoyaleWinsThePoint()
	{
		string message = null;
		Runner.Run(PickBoy, after: r =>
		{
			dynamic game = Match(r, 3);
			game.playerArr[0].SpecialAttackGauge = 30;
			int score = PlaySpecialAttack(r, game), other = game.playerArr[1].Score;
			dynamic tapper = game.GetComponent("SpecialAttackTapper");
			while (game.playerArr[0].Score == score && game.playerArr[1].Score == other)
			{
				dynamic scene = Find(r, "TapperScene");
				if (scene != null)
				{
					scene.SendMessage("OnClick", null);
					message = tapper.messageLabel.text;
				}
				Frame(r);
			}
			Assert.Equal(score + 1, (int)game.playerArr[0].Score);
		});
		Assert.Equal("Special attack!", message);
	}

	[Fact]
	public void ALostAtomicShotIsReturnedAndTheRallyGoesOn()
	{
		Runner.Run(PickBoy, after: r =>
		{
			dynamic game = Match(r, 1);
			game.playerArr[0].SpecialAttackGauge = 10;
			int score = PlaySpecialAttack(r, game), other = game.playerArr[1].Score;
			dynamic timer = game.GetComponent("SpecialAttackTimer");
			while (!timer.enabled) Frame(r);
			while (timer.enabled) Frame(r);
			Assert.Equal("Missed!", (string)timer.messageGame.text);
			while (game.GetComponent("MAchineGunShot").enabled) Frame(r);
			Assert.True(Playing(game));
			Assert.Equal(0, (int)game.GiliranSiapa);
			Assert.Equal(score, (int)game.playerArr[0].Score);
			Assert.Equal(other, (int)game.playerArr[1].Score);
		});
	}

	[Fact]
	public void AWonMatchGivesItsExpAndTheLevelUpDialogShowsTheRewards()
	{
		string shown = "";
		dynamic data = null;
		Runner.Run(PickBoy, after: r =>
		{
			dynamic game = Match(r, 0);
			r.Get("ApplicationManager", "currMatch").ExpReward = 100;
			data = r.Get("ApplicationManager", "playerData");
			int coins = data.coins;
			while (Find(r, "LevelUpDialog(Clone)") == null)
			{
				if (game.gameState.ToString() == "GAME_STATE_WAITFORSERVE" || game.GetHitRatio() <= 0) game.OnClick();
				Frame(r);
			}
			Assert.Equal(5, (int)game.playerArr[0].Score);
			foreach (string button in new[] { "btnHadiah", "btnOk" })
			{
				Frame(r);
				shown += Show(r);
				Find(r, button).SendMessage("OnClick", null);
			}
			Assert.Equal(coins + 100, (int)data.coins);
		});
		Assert.Equal(2, (int)data.level);
		Assert.Equal(1, (int)data.specialAttackMax);
		Assert.Contains("Level 2", shown);
		Assert.Contains("Here are your rewards", shown);
	}
}
