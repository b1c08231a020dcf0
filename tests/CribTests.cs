/*
 * Helpers build saved players by running the character pick and then editing coins in
 * savegame.json. They also set the environment that points a run at a shared server file and a
 * profile. The purchase test runs three times on one folder and keeps the house JSON after each
 * run. The assertions then compare the house before and after the plant is stored and placed
 * again.
 */
using System.IO;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Xunit;

// The crib, and friends and gifts in the crib, from the start command, then the crib's
// rules: the coin gate, VIP paint, what is owned and unused, the price of a room.
public class CribTests
{
	const string PickGirl = "frames 120\nsend pic1 OnClick\nsend btnSaveAndExit OnClick\nframes 120\n";
	/// <summary>
	/// Waits for the menu, then opens the player's own crib.
	/// </summary>
	const string ToCrib = "frames 900\nsend btnCrib OnClick\nsend btnMyCrib OnClick\nframes 10\n";

	// A saved player (a first start) with these coins.
	static string SavedPlayer(int coins, string server = null)
	{
		string data = Runner.NewDataFolder();
		Runner.Run(PickGirl, data, Env(server));
		string save = Path.Combine(data, "savegame.json");
		// The regex expects no space after the colon; if it finds no match, the save keeps its
		// original coins.
		File.WriteAllText(save, Regex.Replace(File.ReadAllText(save), "\"coins\":\\d+", "\"coins\":" + coins));
		return data;
	}

	static string[] Env(string server, string profile = null)
	{
		// Without a profile only the server file is set; a profile sets the same text as both id
		// and name.
		return profile == null ? new[] { "BADMINTON_SERVER_FILE=" + server }
			: new[] { "BADMINTON_SERVER_FILE=" + server, "BADMINTON_PROFILE_ID=" + profile, "BADMINTON_PROFILE_NAME=" + profile };
	}

	/// <summary>
	/// The house as JSON, so tests can match fields in order with regexes.
	/// </summary>
	static string House(GameRun r) => JsonConvert.SerializeObject(r.Get("ApplicationManager", "playerHouse"));

	[Fact]
	public void CribBuysPaintsAddsARoomStoresAndPlacesFurniture()
	{
		string data = SavedPlayer(1000);
		var house = new System.Collections.Generic.List<string>();
		int coins = 0;
		// Buys PLANT1 from the shop, buys and applies PLAIN_GREEN, moves with buttonR and buys a
		// room, then dumps the labels.
		string output = Runner.Run(ToCrib + "show\nsend btnShop OnClick\nsend FurnitureItem(Clone)/PLANT1(Clone) OnClick\nsend btnOK OnClick\n" +
			"send btnPaint OnClick\nsend FurnitureItem(Clone)/PLAIN_GREEN(Clone) OnClick\nsend buttonR OnClick\n" +
			"send btnBuyRoom OnClick\nframes 30\nshow\n", data, after: r => { house.Add(House(r)); coins = r.Get("ApplicationManager", "playerData").coins; });
		Assert.Contains("\nroomCostLabel: 500\n", output);
		Assert.Contains("\nroomCostLabel: 1500\n", output);
		// 1000 − 80 − 100 − 500 leaves 320; the 500 is the room price the label showed before it
		// rose to 1500.
		Assert.Equal(1000 - 80 - 100 - 500, coins);

		bool badge = false;
		Runner.Run(ToCrib + "send btnEdit OnClick\nsend PLANT1(Clone) OnClick\nsend btnStore OnClick\nsend btnBack OnClick\nframes 30\n", data,
			after: r => { house.Add(House(r)); badge = r.Call("UnityEngine.GameObject", "Find", "furniturePic") != null; });
		Runner.Run(ToCrib + "send btnInventory OnClick\nsend FurnitureItem(Clone)/PLANT1(Clone) OnClick\nsend btnOK OnClick\nframes 5\n", data,
			after: r => { house.Add(House(r)); Assert.Empty(r.Get("ApplicationManager", "unusedFurnitures")); });

		// The first snapshot has the green paint, the plant at posX 550 and posY 0, and a room on
		// floor 1. Storing the plant removes it, and placing it from the inventory brings it back.
		Assert.Matches("\"PLAIN_GREEN\".*\"PLANT1\",\"posX\":550,\"posY\":0.*\"floor\":1", house[0]);
		Assert.DoesNotContain("PLANT1", house[1]);
		Assert.True(badge);
		Assert.Matches("\"PLAIN_GREEN\".*\"PLANT1\".*\"floor\":1", house[2]);
	}

	[Fact]
	public void FriendsAndTheirGiftsShowInTheCrib()
	{
		string server = Path.Combine(Runner.NewDataFolder(), "server.json");
		string alice = SavedPlayer(100, server), bob = SavedPlayer(100, server);
		// Alice signs in once through subMenu so the shared server knows her. Bob then signs in,
		// opens his crib, picks friend0 and sends a coin gift.
		Runner.Run("frames 300\nsend subMenu OnClick\nframes 60\n", alice, Env(server, "Alice"));
		Runner.Run("frames 300\nsend subMenu OnClick\nframes 60\nsend btnCrib OnClick\nsend btnMyCrib OnClick\nframes 10\n" +
			"send friend0 OnClick\nframes 1\nsend btnCoin OnClick\nsend btnSend OnClick\nframes 2\n", bob, Env(server, "Bob"));
		int coins = 0;
		string output = Runner.Run(ToCrib + "show\nsend gift0 OnClick\nframes 30\n", alice, Env(server, "Alice"),
			after: r => coins = r.Get("ApplicationManager", "playerData").coins);
		Assert.Contains("\nnameLabel: Bob\n", output);
		Assert.Matches("\ngiftMessage: .+\n", output);
		// Alice's 100 coins plus the gift from Bob make 125.
		Assert.Equal(125, coins);
	}

	[Fact]
	public void WithoutCoinsOrVipNothingIsBoughtAndTheWallStays()
	{
		string data = SavedPlayer(100), house = null;
		int coins = 0, owned = 0;
		bool savedWallShows = false, vipWallShows = true;
		// Tries to buy BED with 100 coins, cancels a room purchase, then picks the
		// STRIPES2LAYER_BIRU paint, which needs VIP.
		string output = Runner.Run(ToCrib + "send btnShop OnClick\nsend FurnitureItem(Clone)/BED(Clone) OnClick\nsend btnOK OnClick\nframes 1\nshow\n" +
			"send buttonL OnClick\nsend btnCancel OnClick\nsend btnBuyRoom OnClick\nframes 1\nsend buttonL OnClick\n" +
			"send btnPaint OnClick\nsend FurnitureItem(Clone)/STRIPES2LAYER_BIRU(Clone) OnClick\nframes 1\nshow\nsend buttonL OnClick\nframes 2\n", data,
			after: r =>
			{
				house = House(r);
				coins = r.Get("ApplicationManager", "playerData").coins;
				owned = r.Get("ApplicationManager", "playerData").ownedFurnitures.Count;
				savedWallShows = r.Call("UnityEngine.GameObject", "Find", "room0/PLAIN_GREY(Clone)") != null;
				vipWallShows = r.Call("UnityEngine.GameObject", "Find", "room0/STRIPES2LAYER_BIRU(Clone)") != null;
			});
		Assert.Contains("Not enough coins", output);
		Assert.Contains("VIP", output);
		Assert.Equal(100, coins);
		Assert.Equal(5, owned);
		// No room was bought, the owned furniture stays at 5, and the saved PLAIN_GREY wall is
		// still the one shown.
		Assert.DoesNotContain("\"floor\":1", house);
		Assert.Contains("PLAIN_GREY", house);
		Assert.True(savedWallShows);
		Assert.False(vipWallShows);
	}
}
