/*
 * These xUnit tests play the game through Runner using scripted commands: frame waits, OnClick
 * sends, and show dumps of labels. Each run works on a data folder made by Guest and may also get
 * a profile that names a server file. Runs share state only through that folder and that server
 * file, so a later run in a test sees what an earlier run saved. The before callbacks prepare game
 * state, and the after callbacks read objects once the script ends.
 */
using System;
using System.IO;
using Xunit;

// Sign-in and sync, the store pop-up and the VIP offer from the start command, the gifts
// collected from the server, paid purchases, and the sign-in failures.
public class ServicesTests
{
	/// <summary>
	/// Every script starts from ToMenu, which waits 250 frames and then clicks buttonMid; Connect
	/// then clicks subMenu, which starts the sign-in (without a profile it ends in "Login
	/// failed.").
	/// </summary>
	const string ToMenu = "frames 250\nsend buttonMid OnClick\n";
	const string Connect = ToMenu + "send subMenu OnClick\nframes 10\n";
	const string ToStore = ToMenu + "send btnShop OnClick\nframes 5\nsend tabBaju OnClick\nsend KAOS_MERAH(Clone) OnClick\nsend KAOS_MERAH(Clone) OnClick\n"
		+ "send buttonR OnClick\nsend buttonR#2 OnClick\nframes 5\n";
	/// <summary>
	/// The three btnVipRight clicks move the offer along before btnSubscribe0 is pressed, and the
	/// test that uses this expects a subscription1Week purchase.
	/// </summary>
	const string SubscribeWeek = "send subMenu OnClick\nframes 5\nsend btnVipRight OnClick\nsend btnVipRight OnClick\nsend btnVipRight OnClick\n"
		+ "show\nsend btnSubscribe0 OnClick\nframes 5\n";

	/// <summary>
	/// The name is the id upper-cased, so "p1" becomes "P1".
	/// </summary>
	static string[] Profile(string id, string server = null)
	{
		return new[] { "BADMINTON_PROFILE_ID=" + id, "BADMINTON_PROFILE_NAME=" + id.ToUpper(), "BADMINTON_SERVER_FILE=" + server };
	}

	// A saved guest: the first start's character select (0 boy, 1 girl).
	static string Guest(int pick = 0)
	{
		string data = Runner.NewDataFolder();
		Runner.Run("frames 120\nsend pic" + pick + " OnClick\nsend btnSaveAndExit OnClick\nframes 10\n", data);
		return data;
	}

	/// <summary>
	/// Paid is handed to Runner.Run in the before position, so purchases in that run go through as
	/// paid.
	/// </summary>
	static void Paid(GameRun r)
	{
		r.Call("UnityEngine.Purchasing.UnityPurchasing", "SetPaidForTest", true);
	}

	[Fact]
	public void SignInSyncsAndBringsFriendsGiftsAndMatches()
	{
		// Both guests use one server file kept in a's folder, so p2 can see p1's upload.
		string a = Guest(), b = Guest(), server = Path.Combine(a, "server.json");
		Runner.Run(Connect, a, Profile("p1", server));
		dynamic friends = null;
		Runner.Run(Connect, b, Profile("p2", server), after: r => friends = r.Get("ApplicationManager", "multiplayerSaveData").friends);
		Assert.Equal("p1", (string)friends[0].socialId);

		// Restarted, p1 is signed in again at once and gets the server's gamemaster gift, friend's gift and match.
		bool giftBadge = false;
		// The gift, friend gift and match are written to the server before the script runs, so the
		// automatic sign-in on restart collects them.
		string output = Runner.Run("frames 120\nshow\n", a, Profile("p1", server), before: r =>
		{
			dynamic s = Activator.CreateInstance(r.Type("GameServer"));
			s.AddGamemasterGift(1, "100-coin-1", 100, "Welcome");
			s.SendGift(2, 1, "ENERGY", 1, "Hi");
			s.SaveMatch(0, 2, 1, true, false, "");
		}, after: r =>
		{
			giftBadge = r.Call("UnityEngine.GameObject", "Find", "giftPic") != null;
			// The best score is raised and saved only locally, so the next sign-in has to upload
			// it instead of overwriting it with the server copy.
			r.Get("ApplicationManager", "saveGameData").personalBest = 7;
			r.Call("PersistenceManager", "GetInstance", false).Save();
		});
		Assert.Contains("coinLabel: 200\n", output);
		Assert.Contains("multiplayerCounterLabel: 1\n", output);
		Assert.True(giftBadge);

		// The next sign-in keeps what the player got since the last upload, the best too, and the server ranks it.
		dynamic save = null;
		Runner.Run("frames 120\n", a, Profile("p1", server), after: r => save = r.Get("ApplicationManager", "saveGameData"));
		Assert.Equal(200, (int)save.playerData.coins);
		Assert.Equal(7, (int)save.personalBest);
		Assert.Equal(7, (int)save.worldBest);
	}

	[Fact]
	public void ASaveNewToTheAccountTakesTheAccountsDataFromTheServer()
	{
		// The account is first uploaded from a girl save (pick 1); the fresh boy save that signs
		// in as the same p1 must take Gender 1 from the server.
		string a = Guest(1), server = Path.Combine(a, "server.json");
		Runner.Run(Connect, a, Profile("p1", server));
		dynamic player = null;
		Runner.Run(Connect, Guest(0), Profile("p1", server), after: r => player = r.Get("ApplicationManager", "playerData"));
		Assert.Equal(1, (int)player.Gender);
	}

	[Fact]
	public void StoreListsCoinPacksAPurchaseFailsUnpaidAndTheVideoPays()
	{
		dynamic player = null;
		bool backKey = false;
		// The first pack is tried unpaid and fails; after the store closes and reopens,
		// productPanel3 is clicked, and the coin total of 125 checks that it paid.
		string output = Runner.Run(ToStore + "show\nsend productPanel0 OnClick\nshow\nsend btnCloseStore OnClick\n"
			+ "send KAOS_MERAH(Clone) OnClick\nsend buttonR#2 OnClick\nsend buttonR#3 OnClick\nframes 5\nsend productPanel3 OnClick\nframes 1\n", Guest(), after: r =>
			{
				player = r.Get("ApplicationManager", "playerData");
				// bolehKeluarDialog must still be true after the store closes.
				backKey = r.Call("UIManager", "GetInstance", false).bolehKeluarDialog;
			});
		Assert.Contains("title: 100 coins\nprice: $0.99\namount: + 100\n", output);
		Assert.Contains("title: 1200 coins\nprice: $7.99\n", output);
		Assert.Contains("errorLabel: The purchase failed.\n", output);
		Assert.Equal(125, (int)player.coins);
		Assert.True(backKey);
	}

	[Fact]
	public void VIPOfferSubscriptionEndsUnpaidAndTheAdsOfferOpensIt()
	{
		dynamic player = null;
		string output = Runner.Run(Connect + SubscribeWeek, Guest(), Profile("p1"), after: r => player = r.Get("ApplicationManager", "playerData"));
		Assert.Contains("vipLabel15: $1.99\n", output);
		Assert.Contains("[Store] purchase of subscription1Week not paid\n", output);
		Assert.False((bool)player.bProMember);

		// Back from a match, a player who is not VIP gets the ads offer; its VIP button opens the VIP
		// offer, stops only its own countdown and, once the VIP offer closes, leaves the back key on.
		bool later = false, backKey = false;
		output = Runner.Run("frames 250\nshow\nsend btnAdsOffer1 OnClick\nframes 200\nshow\nsend btnCloseVip OnClick\nframes 1\n", Guest(), before: r =>
		{
			// A match count of 1 makes the start look like a return from a match, which brings up
			// the ads offer.
			r.Set("ApplicationManager", "countMultiPlayerMatch", 1);
			// This unrelated 6-second delay must still fire, which shows that opening VIP stopped
			// only the offer's own countdown.
			r.Call("MovementEffects.Timing", "CallDelayed", 6f, (Action)(() => later = true));
		}, after: r => backKey = r.Call("UIManager", "GetInstance", false).bolehKeluarDialog);
		Assert.Contains("adsTitle: Go VIP\n", output);
		Assert.Contains("vipLabel0: Faster energy\n", output);
		Assert.True(later);
		Assert.True(backKey);
	}

	[Fact]
	public void PaidPurchasesGrantCoinsAndVIP()
	{
		string data = Guest();
		dynamic player = null;
		Runner.Run(Connect + SubscribeWeek + "send btnCloseVip OnClick\n" + ToStore + "send productPanel1 OnClick\nframes 5\n", data, Profile("p1"), Paid,
			r => player = r.Get("ApplicationManager", "playerData"));
		Assert.True((bool)player.bProMember);
		Assert.Equal(600, (int)player.coins);
	}

	[Fact]
	public void WithoutAProfileLoginFailsAndWithoutTheServerTheSyncFails()
	{
		string data = Guest();
		string output = Runner.Run(Connect + "frames 5\nshow\n", data);
		Assert.Contains("messageSide: Login failed.\n", output);

		dynamic online = null;
		// The temp directory is given as the server file, so reading it fails; the sync must then
		// report failure, leave no "Please wait..." message and clear bOnlineAvailable.
		output = Runner.Run(Connect + "frames 5\nshow\n", data, Profile("p1", Path.GetTempPath()), after: r => online = r.Get("ApplicationManager", "bOnlineAvailable"));
		Assert.Contains("[Pokkt] toast: Authentication error! Error\n", output);
		Assert.Contains("messageSide: Connection failed. Try again later.\n", output);
		Assert.DoesNotContain("message: Please wait...\n", output);
		Assert.False((bool)online);
	}
}
