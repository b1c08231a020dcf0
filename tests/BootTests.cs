/*
 * Each test drives the game with Runner scripts of frame steps, label dumps and UI messages, then
 * reads ApplicationManager's static state in an after callback. The first test starts a new player
 * in an empty data folder and ends up in the tutorial match. The second reuses one folder for
 * three runs, so changes made in one run reach the next only through what is saved in that folder.
 */
using System.IO;
using Xunit;

// The start (both paths) and save and restore, from the start command.
public class BootTests
{
	/// <summary>
	/// Dumps the start screen's labels, picks pic1 and saves, then waits long enough to dump the
	/// scene that follows; pic1 is what later reads back as Gender 1.
	/// </summary>
	const string PickGirl = "frames 120\nshow\nsend pic1 OnClick\nsend btnSaveAndExit OnClick\nframes 120\nshow\n";

	[Fact]
	public void NewPlayerPicksACharacterAndPlaysTheTutorial()
	{
		string data = Runner.NewDataFolder();
		dynamic save = null, match = null;
		string output = Runner.Run(PickGirl, data, after: r => { save = r.Get("ApplicationManager", "saveGameData"); match = r.Get("ApplicationManager", "currMatch"); });

		// The pattern needs at least one dump of each label whose value is not empty and has no
		// underscore before its line ends.
		foreach (string label in new[] { "title1", "title2", "labelWaiting", "labelTips", "title", "msg1", "btnLabel" })
			Assert.Matches("\n" + label + ": [^_]+\n", output);
		Assert.Contains("\nscene: game_spesial_attack\n", output);
		Assert.Equal("TUTORIAL", (string)match.MatchId);
		Assert.Equal("none", (string)save.socialId);
		Assert.Equal(1, (int)save.playerData.Gender);
		Assert.True(File.Exists(Path.Combine(data, "savegame.json")));
	}

	[Fact]
	public void RestartKeepsTheSaveAndGoesToTheMainMenu()
	{
		string data = Runner.NewDataFolder();
		Runner.Run(PickGirl, data);
		dynamic before = null, house = null;
		// The second run only waits and dumps, so the saved player goes to the main menu. Its
		// after callback then changes coins, a purchase, energy, three flags and the house, and
		// saves the house itself through HousePrefsPersistenceManager.
		string second = Runner.Run("frames 120\nshow\n", data, after: r =>
		{
			r.Call("ApplicationManager", "ChangePlayerCoins", 400);
			Assert.True((bool)r.Call("ApplicationManager", "BuyItem", r.Call("ContentSettings", "GetItemById", "HAIR_AFRO")));
			r.Call("ApplicationManager", "AddEnergy", -2, false);
			r.Set("ApplicationManager", "bSudahPernahMasukCrib", true);
			r.Set("ApplicationManager", "bBarusanDapetSpecialAttack", true);
			r.Set("ApplicationManager", "bSudahLike", true);
			house = r.Get("ApplicationManager", "houseSaveData");
			house.houseModel.rooms.Add(r.New("Room"));
			r.Call("HousePrefsPersistenceManager", "GetInstance", false).Save();
			// Read after the changes, so it holds the values the third run must load again.
			before = r.Get("ApplicationManager", "saveGameData");
		});
		Assert.Contains("scene: main_menu_NGUI\n", second);

		dynamic after = null;
		string third = Runner.Run("frames 120\nshow\n", data, after: r =>
		{
			after = r.Get("ApplicationManager", "saveGameData");
			Assert.True((bool)r.Get("ApplicationManager", "bSudahPernahMasukCrib"));
			Assert.True((bool)r.Get("ApplicationManager", "bBarusanDapetSpecialAttack"));
			Assert.Equal(2, (int)r.Get("ApplicationManager", "houseSaveData").houseModel.rooms.Count);
		});
		Assert.Contains("scene: main_menu_NGUI\n", third);
		Assert.Equal((int)before.playerData.coins, (int)after.playerData.coins);
		Assert.Equal((int)before.playerData.energy, (int)after.playerData.energy);
		Assert.Equal((System.DateTime)before.playerData.lastEnergyAdded, (System.DateTime)after.playerData.lastEnergyAdded);
		// HAIR_PONYTAIL was already owned from the first run's pick and BuyItem appended
		// HAIR_AFRO, so this comparison depends on order.
		Assert.Equal(new[] { "HAIR_PONYTAIL", "HAIR_AFRO" }, (System.Collections.Generic.List<string>)after.playerData.ownedHairIds);
		Assert.True((bool)after.bSudahLike);
		Assert.Equal(5, (int)after.playerData.ownedFurnitures.Count);
	}
}
