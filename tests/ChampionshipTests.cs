/*
 * The first test plays one whole tournament over four runs on one data folder. In it, win stands
 * in for the match scene by setting Player1Score to 5 and calling MatchManager.SetMatchResult, and
 * local variables carry energy and coins between runs. The other tests skip the game loop and work
 * on the in-memory player that the constructor builds. xUnit builds a new instance for each test,
 * so each of these starts with only the first tournament open and empty match slots.
 */
using System;
using UnityEngine;
using Xunit;

// The championship from the start command with a saved player, then the status rules of
// MatchManager on the shipped tournament data.
public class ChampionshipTests
{
	[Fact]
	public void JoinPlayWinTheFinalThenNoEnergy()
	{
		string data = Runner.NewDataFolder();
		// Makes the saved player with pic0 and ends after 10 frames, enough for the save to be
		// written.
		Runner.Run("frames 120\nsend pic0 OnClick\nsend btnSaveAndExit OnClick\nframes 10\n", data);
		const string toMap = "frames 250\nsend btnNational OnClick\nframes 5\nshow\n";
		int energy = 0, coins = 0;
		// What the match scene does at the end of a won match.
		Action<GameRun> win = r =>
		{
			dynamic m = r.Get("ApplicationManager", "currMatch");
			m.Player1Score = 5;
			r.Call("MatchManager", "SetMatchResult", "KAMPUNG", m);
			energy = r.Get("ApplicationManager", "playerData").energy;
			coins = r.Get("ApplicationManager", "playerData").coins;
		};
		// Opens KAMPUNG's dialog and closes it with btnAction2, then drags the map to the locked
		// KOTA card and taps it for its locked detail. It drags back, joins KAMPUNG with
		// btnAction1 and starts its quarter.
		string output = Runner.Run(toMap + "send KAMPUNG_JOIN OnClick\nsend btnAction2 OnClick\nsend KejuaraanUI OnDrag -2800,0\nsend KOTA_LOCK OnClick\nshow\nsend btnAction2 OnClick\nsend KejuaraanUI OnDrag 2800,0\nsend KAMPUNG_JOIN OnClick\nsend btnAction1 OnClick\nsend KAMPUNG_QUARTER OnClick\nframes 120\nshow\n", data, after: win);
		Assert.Contains("KAMPUNG_JOIN: Join\n", output);
		Assert.Contains("kejuaraanLockedDetail: Win KAMPUNG first.\n", output);
		// Nothing has been won yet, so no card shows a prize.
		Assert.DoesNotContain("kejuaraanPrize", output);
		Assert.Contains("scene: game_spesial_attack\n", output);
		Runner.Run(toMap + "send KAMPUNG_SEMI OnClick\nframes 120\n", data, after: win);
		// The final is won during the match; the pause menu's exit enters the menu, where the cup's dialog opens.
		output = Runner.Run(toMap + "send KAMPUNG_FINAL OnClick\nframes 200\nsend btnPause OnClick\nsend buttonKeluar OnClick\nframes 420\n", data,
			before: r => r.Call("MovementEffects.Timing", "CallDelayed", 6f, (Action)(() => win(r))), after: r => r.Call("ApplicationManager", "AddEnergy", -energy, false));
		// win scored the semi 5-0, since Player2Score is never set, and the card shows a name with
		// that score.
		Assert.Contains("KAMPUNG_SEMI: Sri 5-0\n", output);
		// win read 2 energy after the final's result; the after callback of that run subtracts
		// exactly this amount through AddEnergy(-energy), leaving 0 for the next run.
		Assert.Equal(2, energy);
		// Once the cup's jingle is over, the menu's track plays, not the match's.
		Assert.Contains("[audio] source play bgm_mainmenu (volume 0)\n", output.Substring(output.IndexOf("menang_kejuaraan")));

		dynamic player = null;
		// Collects the prize, looks at the trophy and closes it, then joins KOTA and taps its
		// quarter; with energy at 0 no match scene loads.
		output = Runner.Run(toMap + "send btnCollect OnClick\nsend KAMPUNG_TROPHY OnClick\nshow\nsend btnAction2 OnClick\nsend KOTA_JOIN OnClick\nsend btnAction1 OnClick\nsend KOTA_QUARTER OnClick\nframes 5\nshow\n",
			data, after: r => player = r.Get("ApplicationManager", "playerData"));
		Assert.Contains("Kejuaraan_title: Village Cup\n", output);
		Assert.Contains("Kejuaraan_prize: 150 + ( 0 )\n", output);
		// The won card shows the prize of playing it again.
		Assert.Contains("kejuaraanPrize: 300\n", output);
		// coins was captured right after the final's result, so the only later change is the 150
		// collected here.
		Assert.Equal(coins + 150, (int)player.coins);
		Assert.Contains("TROPHY_KAMPUNG", player.ownedFurnitures);
		Assert.Contains("KOTA_QUARTER: Rudi\n", output);
		Assert.DoesNotContain("game_spesial_attack", output);
		Assert.Equal(0, (int)player.energy);
	}

	/// <summary>
	/// The player model that the in-memory tests read and change; the constructor places it in
	/// ApplicationManager.saveGameData, where MatchManager works on it.
	/// </summary>
	PlayerDataModel player;

	public ChampionshipTests()
	{
		// A fresh data folder for each test, set before PersistenceManager.GetInstance(true) is
		// called.
		System.Environment.SetEnvironmentVariable("BADMINTON_DATA", Runner.NewDataFolder());
		ContentSettings.LoadAllItemsData(true);
		PersistenceManager.GetInstance(true);
		player = new PlayerDataModel(0);
		ApplicationManager.saveGameData = new SaveGameData { playerData = player };
		ApplicationManager.houseSaveData = new HouseSaveData();
		// One empty slot per match across all tournaments, and one win counter per local and world
		// tournament, all filled before LoadMatches receives the slot list.
		player.matchesKejuaraan.AddRange(new Match[MatchManager.TotalMatches]);
		player.kejuaraanWon.AddRange(new int[MatchManager.KEJUARAAN_COUNT + MatchManager.KEJUARAANDUNIA_COUNT]);
		MatchManager.LoadMatches(player.matchesKejuaraan);
	}

	void Join(string id)
	{
		// Gives the tournament a new set of matches at its index, then refreshes every status so
		// CheckStatusKejuaraan reports PLAYING straight away.
		ApplicationManager.SetNewKejuaraanForPlayer(MatchManager.GetKejuaraanIndex(id), MatchManager.GetNewKejuaraanMatches(id));
		MatchManager.RefreshedStatusAllKejuaraan();
	}

	void Play(string id, string matchId, int p1, int p2)
	{
		// Scores the match object returned by MatchManager and reports it as a result for
		// tournament id.
		Match m = MatchManager.GetMatch(id, matchId);
		m.Player1Score = p1;
		m.Player2Score = p2;
		MatchManager.SetMatchResult(id, m);
	}

	[Fact]
	public void OnlyTheFirstTournamentIsOpenAtTheStart()
	{
		Assert.Equal(KejuaraanStatus.AVAILABLE, MatchManager.CheckStatusKejuaraan("KAMPUNG"));
		Assert.Equal(KejuaraanStatus.LOCKED, MatchManager.CheckStatusKejuaraan("KOTA"));
		Assert.Equal(KejuaraanStatus.LOCKED, MatchManager.CheckStatusKejuaraan("BRA"));
		Assert.Equal("NASIONAL", MatchManager.GetKejuaraanIdPrev("BRA"));
	}

	[Fact]
	public void ALostMatchLosesTheRunAndJoiningAgainStartsAnew()
	{
		Join("KAMPUNG");
		Assert.Equal(KejuaraanStatus.PLAYING, MatchManager.CheckStatusKejuaraan("KAMPUNG"));
		// Before any result, LAST names the first match; after the second match is lost, it names
		// that one.
		Assert.Equal(MatchManager.Match_Ids[0], MatchManager.GetMatch("KAMPUNG", "LAST").MatchId);
		Play("KAMPUNG", MatchManager.Match_Ids[0], 5, 3);
		Assert.Equal(MatchStatus.PLAYABLE, MatchManager.GetMatch("KAMPUNG", MatchManager.Match_Ids[1]).MatchStatus);
		Play("KAMPUNG", MatchManager.Match_Ids[1], 2, 5);
		Assert.Equal(KejuaraanStatus.LOST, MatchManager.CheckStatusKejuaraan("KAMPUNG"));
		Assert.Equal(MatchManager.Match_Ids[1], MatchManager.GetMatch("KAMPUNG", "LAST").MatchId);
		Assert.Equal(MatchStatus.LOCKED, MatchManager.GetMatch("KAMPUNG", MatchManager.Match_Ids[2]).MatchStatus);
		Assert.Equal(KejuaraanStatus.LOCKED, MatchManager.CheckStatusKejuaraan("KOTA"));

		// Joining again after a loss resets the run: the lost match's score is back to 0.
		Join("KAMPUNG");
		Assert.Equal(KejuaraanStatus.PLAYING, MatchManager.CheckStatusKejuaraan("KAMPUNG"));
		Assert.Equal(0, MatchManager.GetMatch("KAMPUNG", MatchManager.Match_Ids[1]).Player1Score);
	}

	[Fact]
	public void AWonFinalOpensTheNextTournamentAndLeavesPrizeAndTrophy()
	{
		// Read before the first run, at level 1; the second run pays the level-2 prize, which the
		// test expects to be twice this amount.
		int prize = MatchManager.GetPrizeOnLevel("KAMPUNG", 1);
		Join("KAMPUNG");
		foreach (string id in MatchManager.Match_Ids) Play("KAMPUNG", id, 5, 1);
		Assert.Equal(KejuaraanStatus.COMPLETE_WON, MatchManager.CheckStatusKejuaraan("KAMPUNG"));
		Assert.Equal(KejuaraanStatus.AVAILABLE, MatchManager.CheckStatusKejuaraan("KOTA"));
		Assert.Equal("KAMPUNG", player.lastKejuaraanId);
		Assert.Equal(prize, player.lastKejuaraanPrize);
		Assert.Contains("TROPHY_KAMPUNG", player.ownedFurnitures);
		Assert.Equal(2, MatchManager.GetKejuaraanLevel("KAMPUNG"));

		// The next run pays the next level's prize; the trophy is given once.
		Join("KAMPUNG");
		foreach (string id in MatchManager.Match_Ids) Play("KAMPUNG", id, 5, 1);
		Assert.Equal(2 * prize, player.lastKejuaraanPrize);
		Assert.Single(player.ownedFurnitures, "TROPHY_KAMPUNG");

		// Other ids (the tutorial) are no tournament.
		MatchManager.SetMatchResult("TUTORIAL", new Match { Player1Score = 5 });
		// The TUTORIAL result leaves kejuaraanWon[0] at 2, the count from the two runs above.
		Assert.Equal(2, player.kejuaraanWon[0]);
	}
}
