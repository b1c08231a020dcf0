/*
 * A start run and a menu run on one data folder check the texts that are shown. The other tests
 * load items, texts and bad words into the static managers in the constructor and call those
 * managers directly.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

// The texts and item data from the start; the content lookups on the shipped data, through the
// game's classes directly.
public class ContentTests
{
	[Fact]
	public void StartShowsTextsAndTheShopItsItems()
	{
		string data = Runner.NewDataFolder();
		string first = Runner.Run("frames 120\nshow\nsend pic1 OnClick\nsend btnSaveAndExit OnClick\nframes 120\n", data);
		// The second run waits for the menu, opens the crib and its shop, and dumps the shop's
		// labels.
		string menu = Runner.Run("frames 600\nshow\nsend buttonMid OnClick\nsend btnCrib OnClick\nsend btnShop OnClick\nframes 200\nshow\n", data);
		Assert.Contains("title1: BADMINTON\n", first);
		Assert.Contains("btnKejuaraanLabel: Tournament\n", menu);
		Assert.Contains("categoryHeader: Hair\n", menu);
		Assert.Contains("price: 300\n", menu);
		// No label shows a raw text key.
		Assert.DoesNotMatch(new Regex(": [A-Z0-9]+_[A-Z0-9_]*\n"), first + menu);
	}

	public ContentTests()
	{
		ContentSettings.LoadAllItemsData(true);
		TextManager.LoadAllTexts();
		TextManager.LoadDirtyWords();
		// A fresh save for each test, since FilterWords reads bSwearAllowed and the inventory test
		// adds hair ids to the player.
		ApplicationManager.saveGameData = new SaveGameData { playerData = new PlayerDataModel() };
	}

	[Fact]
	public void ItemLookups()
	{
		Assert.Equal("BAJU", ContentSettings.GetItemById("KAOS_HITAM").Category);
		Assert.Null(ContentSettings.GetItemById("NO_SUCH_ITEM"));
		List<string> girlHair = ContentSettings.GetItemsListByGender(ShopCategoryType.HAIR, GenderType.GIRL);
		Assert.Contains("HAIR_PONYTAIL", girlHair);
		Assert.Contains("HAIR_EMO", girlHair);
		Assert.DoesNotContain("HAIR_GUNDUL", girlHair);
		Assert.DoesNotContain("VIDEO_REWARD", ContentSettings.GetItemsListByGender(ShopCategoryType.COIN, GenderType.BOY));

		// NO_SUCH_ITEM has no item data, so only HAIR_AFRO comes back from the inventory lookup.
		ApplicationManager.playerData.ownedHairIds.AddRange(new[] { "HAIR_AFRO", "NO_SUCH_ITEM" });
		List<ItemTypeData> owned = ContentSettings.GetItemsDataFromInventory(InventoryCategoryType.HAIR);
		Assert.Equal("HAIR_AFRO", Assert.Single(owned).Id);
		Assert.Empty(ContentSettings.GetItemsDataFromInventory(InventoryCategoryType.SKILLS));
	}

	[Fact]
	public void LevelFromExp()
	{
		int last = ContentSettings.LevelProgressionData.Count;
		Assert.Equal(1, ContentSettings.GetLevelBasedOnExp(0));
		// LevelProgressionData[1].exp is where level 2 starts: one exp below it is still level 1,
		// and int.MaxValue stays at the last level, which is Count.
		Assert.Equal(1, ContentSettings.GetLevelBasedOnExp(ContentSettings.LevelProgressionData[1].exp - 1));
		Assert.Equal(2, ContentSettings.GetLevelBasedOnExp(ContentSettings.LevelProgressionData[1].exp));
		Assert.Equal(last, ContentSettings.GetLevelBasedOnExp(int.MaxValue));
	}

	[Fact]
	public void SkillPriceGrowsWithThePoint()
	{
		Assert.True(ContentSettings.GetSkillPrice(5) > ContentSettings.GetSkillPrice(4));
		// The price is linear in the point: point 5 costs five times point 1.
		Assert.Equal(5 * ContentSettings.GetSkillPrice(1), ContentSettings.GetSkillPrice(5));
	}

	[Fact]
	public void FilterWordsOnLoadedBadWords()
	{
		// Filtering lowercases the whole text and replaces each bad word with ***; with
		// bSwearAllowed set, the text comes back unchanged.
		Assert.Equal("you *** ***!", TextManager.FilterWords("You STUPID idiot!"));
		ApplicationManager.saveGameData.bSwearAllowed = true;
		Assert.Equal("You STUPID idiot!", TextManager.FilterWords("You STUPID idiot!"));
	}

	[Fact]
	public void ShortenNumberUsesTheLoadedCodes()
	{
		Assert.Equal("150K", TextManager.ShortenNumber(150000));
		// 2500000 gives 2M, so the shortened form drops the fraction; 12345 stays whole, with a
		// group separator.
		Assert.Equal("2M", TextManager.ShortenNumber(2500000));
		Assert.Equal("12,345", TextManager.ShortenNumber(12345));
	}
}
