using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's content: the item, furniture and level data, the colour tables, the defaults and the
/// prices.
/// </summary>
public static class ContentSettings {
	public static int ENERGY_RECHARGE_TIMES = 300;
	public static int ENERGY_RECHARGE_TIMES_VIP = 150;
	// The most points one stat can take: the sliders show stat / STATS_MULTIPLIER.
	public static float STATS_MULTIPLIER = 10f;

	// Filled here and not in LoadAllItemsData: SubButton reads UI_COLORS in a field initializer.
	public static Dictionary<string, Color> UI_COLORS = new Dictionary<string, Color> {
		{"WHITE", Hex(0xFFFFFF)}, {"WHITE_CREAM", Hex(0xF3F0DF)}, {"GREEN", Hex(0x4CAF50)}, {"GREEN_SOFT", Hex(0xA5D6A7)},
		{"BLUE", Hex(0x2B8CD6)}, {"LIGHT_BLUE", Hex(0x81D4FA)}, {"GREY_BLUE", Hex(0x78909C)}, {"SOFT_YELLOW", Hex(0xFFF59D)},
		{"ORANGE", Hex(0xF5A623)}, {"RED", Hex(0xE53935)}, {"BLONDE", Hex(0xF2D16B)}, {"PURPLE", Hex(0x8E44AD)},
		{"GOLD", Hex(0xFFC107)}, {"SILVER", Hex(0xB0BEC5)}, {"BRONZE", Hex(0xCD7F32)}
	};
	public static Dictionary<string, Color> HAIR_COLORS = new Dictionary<string, Color> {
		{"BLACK", Hex(0x222222)}, {"BROWN", Hex(0x6D4C41)}, {"BLONDE", Hex(0xF2D16B)}, {"LIGHT_BLONDE", Hex(0xFFF1B5)},
		{"RED", Hex(0xB23A2A)}, {"ORANGE", Hex(0xF57C00)}, {"GREY", Hex(0x9E9E9E)},
		{"LIGHT_GREEN", Hex(0x9CFF57)}, {"PINK", Hex(0xFF80AB)}, {"PURPLE", Hex(0x9C27B0)}
	};
	public static Dictionary<string, Color> SKIN_COLORS = new Dictionary<string, Color> {
		{"NORMAL", Hex(0xF1C27D)}, {"LIGHT", Hex(0xFFE0BD)}, {"TAN", Hex(0xC68642)}, {"DARK", Hex(0x8D5524)},
		{"LIGHT_GREEN", Hex(0x9CFF57)}
	};
	public static Dictionary<string, Color> PANTS_COLORS = new Dictionary<string, Color> {
		{"WHITE", Hex(0xF5F5F5)}, {"BLACK", Hex(0x222222)}, {"BLUE", Hex(0x1E4E9C)}, {"RED", Hex(0xC62828)}, {"GREY", Hex(0x757575)},
		{"GOLD", Hex(0xFFC107)}, {"PINK", Hex(0xFF80AB)}
	};
	// Colour ids only VIP members may keep; the ids are shared by the hair, skin and pants tables.
	static List<string> VIP_COLORS = new List<string> {"LIGHT_GREEN", "PINK", "PURPLE", "GOLD"};

	public static List<string> LoaderColors = new List<string> {"BLUE", "GREEN", "ORANGE", "RED", "PURPLE"};
	public static Dictionary<SubRotatorType, Color> SUBMENU_BACKGROUND_COLORS = new Dictionary<SubRotatorType, Color> {
		{SubRotatorType.WAITING, Hex(0x9E9E9E)}, {SubRotatorType.PLEASE_CONNECT, Hex(0x3B5998)}, {SubRotatorType.VIP_OFFER, Hex(0xFFC107)},
		{SubRotatorType.ADS_OFFER, Hex(0x4CAF50)}, {SubRotatorType.INVITE_OFFER, Hex(0x2B8CD6)}, {SubRotatorType.LIKE_OFFER, Hex(0x4267B2)},
		{SubRotatorType.RATING_OFFER, Hex(0xF5A623)}
	};
	public static Color KEJUARAANMAP_LANDCOLOR = Hex(0x8BC34A);
	public static Color KEJUARAANMAP_LINECOLOR = Hex(0xFFFFFF);

	static Dictionary<string, List<string>> DEFAULT_WORDS = new Dictionary<string, List<string>> {
		{"HIT", new List<string> {"Take that!", "Smash!", "Too easy!"}},
		{"HAPPY", new List<string> {"Yes!", "I'm the best!", "Woohoo!"}},
		{"SAD", new List<string> {"Oh no!", "Not again...", "Lucky shot!"}}
	};

	public static Dictionary<string, ItemTypeData> HairItemsCollection;
	public static Dictionary<string, ItemTypeData> BajuItemsCollection;
	public static Dictionary<string, ItemTypeData> FaceAccItemsCollection;
	public static ItemTypeData NoFaceAccItem = new ItemTypeData { Id = string.Empty, ResourceId = string.Empty, Category = "FACE_ACC", Gender = "ALL" };
	public static Dictionary<string, Furniture> FurnitureCollection;
	public static List<LevelData> LevelProgressionData;

	// The item files (Items_<group>): one per shop tab, plus the rackets and the reward-only items.
	static string[] ITEM_GROUPS = {"HAIR", "COIN", "FACE_ACC", "BAJU", "LAIN2", "RAKET", "REWARD"};
	static Dictionary<string, Dictionary<string, ItemTypeData>> itemGroups;
	static List<Furniture> shopFurnitures;

	public static void LoadAllItemsData(bool bForce) {
		if (itemGroups != null && !bForce) return;

		itemGroups = new Dictionary<string, Dictionary<string, ItemTypeData>>();
		Loader<ItemTypeData> itemLoader = new Loader<ItemTypeData>();
		foreach (string group in ITEM_GROUPS) {
			Dictionary<string, ItemTypeData> items = new Dictionary<string, ItemTypeData>();
			foreach (ItemTypeData item in itemLoader.LoadList("Items_" + group, true)) items[item.Id] = item;
			itemGroups[group] = items;
		}
		HairItemsCollection = itemGroups["HAIR"];
		BajuItemsCollection = itemGroups["BAJU"];
		FaceAccItemsCollection = itemGroups["FACE_ACC"];

		// The shop sells Furnitures (furniture and paint); trophies are only won.
		Loader<Furniture> furnitureLoader = new Loader<Furniture>();
		shopFurnitures = furnitureLoader.LoadList("Furnitures", true);
		FurnitureCollection = new Dictionary<string, Furniture>();
		foreach (Furniture f in shopFurnitures) FurnitureCollection[f.id] = f;
		foreach (Furniture f in furnitureLoader.LoadList("Trophies", true)) FurnitureCollection[f.id] = f;

		LevelProgressionData = new Loader<LevelData>().LoadList("LevelProgression", true);
	}

	/// <summary>
	/// Puts the store's price on each item the store sells (coin, energy and VIP packs).
	/// </summary>
	public static void RefreshIAPForStore() {
		PurchaseManager store = Manager<PurchaseManager>.GetInstance(false);
		if (store == null || !store.IsInitialized()) return;
		foreach (ItemTypeData item in itemGroups["COIN"].Values) {
			UnityEngine.Purchasing.Product prod = store.FindById(item.Id);
			if (prod != null) item.PriceLabel = prod.metadata.localizedPriceString;
		}
	}

	public static ItemTypeData GetItemById(string id) {
		foreach (Dictionary<string, ItemTypeData> items in itemGroups.Values) {
			if (items.ContainsKey(id)) return items[id];
		}
		return null;
	}

	public static Dictionary<string, ItemTypeData> GetItemsData(ShopCategoryType category) {
		Dictionary<string, ItemTypeData> items;
		itemGroups.TryGetValue(category.ToString(), out items);
		return items;
	}

	/// <summary>
	/// The ids of a shop tab that the gender may wear, in the data's order; null for a tab with no
	/// data.
	/// </summary>
	public static List<string> GetItemsListByGender(ShopCategoryType category, GenderType gender) {
		Dictionary<string, ItemTypeData> items = GetItemsData(category);
		if (items == null) return null;
		List<string> ids = new List<string>();
		foreach (ItemTypeData item in items.Values) {
			if (item.Gender == GenderType.ALL.ToString() || item.Gender == gender.ToString()) ids.Add(item.Id);
		}
		return ids;
	}

	public static List<ItemTypeData> GetItemsDataFromInventory(InventoryCategoryType category) {
		List<ItemTypeData> owned = new List<ItemTypeData>();
		foreach (string id in ApplicationManager.GetPlayerInventory(category)) {
			ItemTypeData item = GetItemById(id);
			if (item != null) owned.Add(item);
		}
		return owned;
	}

	/// <summary>
	/// The shop's furniture of one placement, or (inventory) every owned piece not placed in the
	/// house.
	/// </summary>
	public static List<Furniture> GetFurnitures(FurniturePlacement placement, bool bInventory) {
		if (bInventory) {
			List<Furniture> unused = new List<Furniture>();
			foreach (string id in ApplicationManager.unusedFurnitures) unused.Add(FurnitureCollection[id]);
			return unused;
		}
		return shopFurnitures.FindAll(f => f.tipePlacement == placement);
	}

	public static Dictionary<string, Color> GetColorList(InventoryCategoryType category) {
		switch (category) {
		case InventoryCategoryType.HAIR:
			return HAIR_COLORS;
		case InventoryCategoryType.FACE_ACC:
			return SKIN_COLORS;
		case InventoryCategoryType.BAJU:
			return PANTS_COLORS;
		}
		return null;
	}

	public static bool IsColorVIP(string colorId) {
		return VIP_COLORS.Contains(colorId);
	}

	/// <summary>
	/// The card colour of a rank position: gold, silver and bronze for the first three.
	/// </summary>
	public static Color GetRankColor(float pos) {
		if (pos <= 1) return UI_COLORS["GOLD"];
		if (pos <= 2) return UI_COLORS["SILVER"];
		if (pos <= 3) return UI_COLORS["BRONZE"];
		return UI_COLORS["BLUE"];
	}

	public static string GetDefaultHair(GenderType gender) {
		return gender == GenderType.GIRL ? HairIds.HAIR_PONYTAIL.ToString() : HairIds.HAIR_PENDEK.ToString();
	}

	public static string GetDefaultBody() {
		return BodyIds.KAOS_PUTIH.ToString();
	}

	public static void SetDefaultWords(string type, ref List<string> words) {
		if (words == null) words = new List<string>();
		words.Clear();
		words.AddRange(DEFAULT_WORDS[type]);
	}

	public static string GetRandomHair(GenderType gender) {
		return RandomItem(HairItemsCollection, gender, true);
	}

	public static string GetRandomBody(GenderType gender, bool bVIP) {
		return RandomItem(BajuItemsCollection, gender, bVIP);
	}

	/// <summary>
	/// One time in chance an accessory (chance 1: always), otherwise none ("").
	/// </summary>
	public static string GetRandomFaceAcc(GenderType gender, bool bVIP, int chance) {
		if (Random.Range(0, chance) != 0) return string.Empty;
		return RandomItem(FaceAccItemsCollection, gender, bVIP);
	}

	public static string GetRandomHairColor(bool bVIP) {
		return RandomColor(HAIR_COLORS, bVIP);
	}

	public static string GetRandomPantsColor(bool bVIP) {
		return RandomColor(PANTS_COLORS, bVIP);
	}

	public static string GetRandomRaket() {
		List<string> ids = new List<string>(itemGroups["RAKET"].Keys);
		return ids[Random.Range(0, ids.Count)];
	}

	public static int GetLevelBasedOnExp(int exp) {
		int level = 1;
		foreach (LevelData data in LevelProgressionData) {
			if (exp >= data.exp) level = data.level;
		}
		return level;
	}

	/// <summary>
	/// The coins the n-th skill point costs.
	/// </summary>
	public static int GetSkillPrice(int skillPoints) {
		return skillPoints * 50;
	}

	// An item id the gender may wear, VIP items only when bVIP.
	static string RandomItem(Dictionary<string, ItemTypeData> items, GenderType gender, bool bVIP) {
		List<string> ids = new List<string>();
		foreach (ItemTypeData item in items.Values) {
			if ((item.Gender == GenderType.ALL.ToString() || item.Gender == gender.ToString()) && (bVIP || !item.VIP)) ids.Add(item.Id);
		}
		return ids[Random.Range(0, ids.Count)];
	}

	static string RandomColor(Dictionary<string, Color> colors, bool bVIP) {
		List<string> ids = new List<string>();
		foreach (string id in colors.Keys) {
			if (bVIP || !IsColorVIP(id)) ids.Add(id);
		}
		return ids[Random.Range(0, ids.Count)];
	}

	static Color Hex(int rgb) {
		return new Color(((rgb >> 16) & 0xFF) / 255f, ((rgb >> 8) & 0xFF) / 255f, (rgb & 0xFF) / 255f);
	}
}
