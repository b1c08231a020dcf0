using System;
using System.IO;
using System.Text.Json.Nodes;
using Xunit;

// The main menu, the shop, the locker and energy from the start command with a saved player,
// then the rules they rest on.
public class ScreensTests
{
	// Past the preloader and the mock's walk into the main menu.
	const string ToMenu = "frames 250\n";

	// A saved guest (the first start's character select, then a start that makes the house), its
	// player data then changed by edit.
	static string SavedPlayer(Action<JsonNode> edit)
	{
		string data = Runner.NewDataFolder();
		Runner.Run("frames 120\nsend pic0 OnClick\nsend btnSaveAndExit OnClick\nframes 10\n", data);
		Runner.Run("frames 30\n", data);
		string file = Path.Combine(data, "savegame.json");
		JsonNode save = JsonNode.Parse(File.ReadAllText(file));
		edit(save["playerData"]);
		File.WriteAllText(file, save.ToJsonString());
		return data;
	}

	// Runs the commands, then a restart; returns what the first run printed and the player's data as
	// the restart loaded it.
	static (string, dynamic) RunAndRestart(string data, string commands)
	{
		string output = Runner.Run(commands, data);
		dynamic player = null;
		Runner.Run(ToMenu, data, after: r => player = r.Get("ApplicationManager", "playerData"));
		return (output, player);
	}

	[Fact]
	public void MainMenuShowsLabelsBadgesMessageAndOffersAndStartsTheEndlessMatch()
	{
		string data = SavedPlayer(p => { p["ownedFurnitures"].AsArray().Add("BED"); p.Parent["bBarusanDapetMultiplayer"] = true; });
		bool furnitureBadge = false, giftBadge = true;
		string output = Runner.Run(ToMenu + "show\nsend buttonMid OnClick\nsend btnCrib OnClick\nsend btnMyCrib OnClick\nframes 10\nsend btnBack OnClick\nframes 120\nshow\n"
			+ "send buttonMid OnClick\nsend btnShop OnClick\nframes 60\nsend btnBack OnClick\nframes 120\nshow\n", data,
			before: r => r.Set("ApplicationManager", "bBarusanDapetTrophy", true), after: r =>
		{
			furnitureBadge = r.Call("UnityEngine.GameObject", "Find", "furniturePic") != null;
			giftBadge = r.Call("UnityEngine.GameObject", "Find", "giftPic") != null;
		});
		Assert.Contains("btnKejuaraanLabel: Tournament\nbtnMultiLabel: Multiplayer\nbtnCribLabel: My Crib\n", output);
		Assert.Contains("btnShopLabel: Shop\n", output);
		Assert.Contains("title: Welcome!\n", output);
		// Back in the menu: multiplayer just opened is marked "!"; a new trophy's notice is done once
		// the crib it points to has been seen.
		Assert.Contains("multiplayerCounterLabel: !\n", output);
		Assert.DoesNotContain("You got a new trophy", output);
		Assert.Contains("message: Connect to play with friends\n", output);
		Assert.True(furnitureBadge);
		Assert.False(giftBadge);

		// Signed in from the banner, it offers VIP.
		output = Runner.Run(ToMenu + "send buttonMid OnClick\nsend subMenu OnClick\nframes 200\nshow\nsend btnEndless OnClick\nframes 120\nshow\n",
			data, new[] { "BADMINTON_PROFILE_ID=p1", "BADMINTON_PROFILE_NAME=Ana" });
		Assert.Contains("message: Become a VIP\n", output);
		Assert.Contains("scene: game_spesial_attack\n", output);
	}

	[Fact]
	public void ShopPreviewsBuysWearsAndSellsPowerUps()
	{
		string data = SavedPlayer(p => p["coins"] = 1000);
		var (output, player) = RunAndRestart(data, ToMenu + "send btnShop OnClick\nframes 5\nsend tabBaju OnClick\n"
			+ "send KAOS_MERAH(Clone) OnClick\nsend KAOS_MERAH(Clone) OnClick\nshow\nsend buttonR OnClick\nframes 1\nsend buttonR OnClick\nframes 1\n"
			+ "send tabLain2 OnClick\nsend ALWAYS_PERFECT(Clone) OnClick\nsend buttonR OnClick\nframes 20\nshow\n");
		Assert.Contains("ket2: Tap again to buy.\n", output);
		Assert.Contains("messageSide: Buy this item?\n", output);
		Assert.Contains("coinLabel: 700\n", output);
		Assert.Equal("KAOS_MERAH", (string)player.bodyID);
		Assert.Contains("KAOS_MERAH", player.ownedBodyIds);
		Assert.Equal(3, (int)player.jumlahPowerUp[0]);
		Assert.Equal(700, (int)player.coins);

		// Six shirts and the video reward: the drag snaps to the reward's page too.
		int snapMax = 0;
		Runner.Run(ToMenu + "send btnShop OnClick\nframes 5\nsend tabBaju OnClick\n", data,
			after: r => snapMax = r.Call("UnityEngine.GameObject", "Find", "shopItemPanel").GetComponent("UIDragScrollView").snapMax);
		Assert.Equal(510, snapMax);
	}

	[Fact]
	public void LockerWearsColoursWordsGenderResetAndSkillPoints()
	{
		string data = SavedPlayer(p => { p["coins"] = 1000; p["bProMember"] = true; p["bodyID"] = "KAOS_MERAH"; p["ownedFaceAccIds"].AsArray().Add("KACAMATA"); });
		var (output, player) = RunAndRestart(data, ToMenu + "send buttonOnCharacter OnClick\nframes 5\n"
			+ "send btnAddSkillPoint OnClick\nsend powerSlider set_value 0.2\nsend buttonApply OnClick\n"
			+ "send speedSlider set_value 0\nsend buttonCancel OnClick\n"
			+ "send tabHair OnClick\nsend ColorItem(Clone)#8 OnPress True\n"
			+ "send tabWords OnClick\nsend word0 set_value Boom!\nsend btnSaveWords OnClick\n"
			+ "send tabSkills OnClick\nsend genderButton OnClick\nframes 2\nsend pic1 OnClick\nsend btnSaveAndExit OnClick\nframes 2\n"
			+ "send tabLain2 OnClick\nsend btnReset OnClick\nsend buttonR OnClick\nframes 1\n"
			+ "send tabFaceAcc OnClick\nsend KACAMATA(Clone) OnPress True\nsend btnBack OnClick\nframes 5\nshow\n");
		Assert.Contains("btnShopLabel: Shop\n", output);
		Assert.Equal(5, (int)player.skillPoints);
		Assert.Equal(2, (int)player.power);
		Assert.Equal(1, (int)player.speed);
		Assert.Equal(750, (int)player.coins);
		Assert.Equal("LIGHT_GREEN", (string)player.hairColor);
		Assert.Equal("Boom!", (string)player.hitWords[0]);
		Assert.Equal(1, (int)player.Gender);
		Assert.Equal("HAIR_PONYTAIL", (string)player.hairID);
		Assert.Equal("KAOS_PUTIH", (string)player.bodyID);
		Assert.Equal("KACAMATA", (string)player.faceAccID);
	}

	[Fact]
	public void EnergyComesBackOverTimeFasterForVIP()
	{
		DateTime last = DateTime.UtcNow.AddSeconds(-650);
		foreach (var (vip, energy) in new[] { (false, 2), (true, 4) })
		{
			string data = SavedPlayer(p => { p["energy"] = 0; p["lastEnergyAdded"] = last; p["bProMember"] = vip; });
			dynamic player = null;
			Runner.Run(ToMenu, data, after: r => player = r.Get("ApplicationManager", "playerData"));
			Assert.Equal(energy, (int)player.energy);
			// The part of a period already waited still counts.
			Assert.Equal(last.AddSeconds(energy * (vip ? 150 : 300)), ((DateTime)player.lastEnergyAdded).ToUniversalTime(), TimeSpan.FromSeconds(1));
		}
	}

	[Fact]
	public void CoinsGateTheShop()
	{
		string data = SavedPlayer(p => p["coins"] = 149);
		var (output, player) = RunAndRestart(data, ToMenu + "send btnShop OnClick\nframes 5\nsend tabBaju OnClick\n"
			+ "send KAOS_MERAH(Clone) OnClick\nsend KAOS_MERAH(Clone) OnClick\nsend buttonR OnClick\nshow\nsend buttonR#2 OnClick\nframes 5\nshow\n");
		Assert.Contains("messageSide: Not enough coins. Buy more?\n", output);
		Assert.Contains("title: Coins\n", output);
		Assert.Equal(149, (int)player.coins);
		Assert.DoesNotContain("KAOS_MERAH", player.ownedBodyIds);
	}

	[Fact]
	public void VIPColoursAreRefusedToANonVIPPlayer()
	{
		string data = SavedPlayer(p => { });
		string hairColor = null;
		string output = Runner.Run(ToMenu + "send buttonOnCharacter OnClick\nframes 5\nsend tabHair OnClick\n"
			+ "send ColorItem(Clone)#2 OnPress True\nsend ColorItem(Clone)#8 OnPress True\nshow\nsend btnBack OnClick\nframes 5\nshow\nsend buttonL OnClick\nframes 10\nshow\n",
			data, after: r => hairColor = r.Get("ApplicationManager", "playerData").hairColor);
		Assert.Contains("ketPilihanColor: VIP only colour\n", output);
		Assert.Contains("messageSide: VIP colours were reset. Become a VIP to keep them?\n", output);
		Assert.Contains("btnShopLabel: Shop\n", output);
		// The plain colour picked before the VIP one stays; the VIP one is not saved.
		Assert.Equal("BROWN", hairColor);
		Assert.Contains("\"hairColor\":\"BROWN\"", File.ReadAllText(Path.Combine(data, "savegame.json")));
	}

	[Fact]
	public void ASkillPointCostsItsPrice()
	{
		// The fifth point costs 250: 249 coins are not enough, 250 are.
		foreach (var (coins, points) in new[] { (249, 4), (250, 5) })
		{
			string data = SavedPlayer(p => p["coins"] = coins);
			var (output, player) = RunAndRestart(data, ToMenu + "send buttonOnCharacter OnClick\nframes 5\nsend btnAddSkillPoint OnClick\nshow\n");
			Assert.Equal(points, (int)player.skillPoints);
			Assert.Equal(points == 4, output.Contains("messageSide: Not enough coins. Buy more?\n"));
		}
	}
}
