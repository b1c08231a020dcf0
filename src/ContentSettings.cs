using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's content: the item, furniture and level data, the colour tables, the defaults and the
/// prices.
/// </summary>
public static class ContentSettings {
	public static int ENERGY_RECHARGE_TIMES;
	public static int ENERGY_RECHARGE_TIMES_VIP;
	public static float STATS_MULTIPLIER;

	public static Dictionary<string, Color> UI_COLORS;
	public static Dictionary<string, Color> HAIR_COLORS;
	public static Dictionary<string, Color> SKIN_COLORS;
	public static List<string> LoaderColors;
	public static Dictionary<SubRotatorType, Color> SUBMENU_BACKGROUND_COLORS;
	public static Color KEJUARAANMAP_LANDCOLOR;
	public static Color KEJUARAANMAP_LINECOLOR;

	public static Dictionary<string, ItemTypeData> HairItemsCollection;
	public static Dictionary<string, ItemTypeData> BajuItemsCollection;
	public static Dictionary<string, ItemTypeData> FaceAccItemsCollection;
	public static ItemTypeData NoFaceAccItem;
	public static Dictionary<string, Furniture> FurnitureCollection;
	public static List<LevelData> LevelProgressionData;

	public static void LoadAllItemsData(bool bForce) {
		throw new System.NotImplementedException("skeleton");
	}

	public static void RefreshIAPForStore() {
		throw new System.NotImplementedException("skeleton");
	}

	public static ItemTypeData GetItemById(string id) {
		throw new System.NotImplementedException("skeleton");
	}

	public static Dictionary<string, ItemTypeData> GetItemsData(ShopCategoryType category) {
		throw new System.NotImplementedException("skeleton");
	}

	public static List<string> GetItemsListByGender(ShopCategoryType category, GenderType gender) {
		throw new System.NotImplementedException("skeleton");
	}

	public static List<ItemTypeData> GetItemsDataFromInventory(InventoryCategoryType category) {
		throw new System.NotImplementedException("skeleton");
	}

	public static List<Furniture> GetFurnitures(FurniturePlacement placement, bool bInventory) {
		throw new System.NotImplementedException("skeleton");
	}

	public static Dictionary<string, Color> GetColorList(InventoryCategoryType category) {
		throw new System.NotImplementedException("skeleton");
	}

	public static bool IsColorVIP(string colorId) {
		throw new System.NotImplementedException("skeleton");
	}

	public static Color GetRankColor(float pos) {
		throw new System.NotImplementedException("skeleton");
	}

	public static string GetDefaultHair(GenderType gender) {
		throw new System.NotImplementedException("skeleton");
	}

	public static string GetDefaultBody() {
		throw new System.NotImplementedException("skeleton");
	}

	public static void SetDefaultWords(string type, ref List<string> words) {
		throw new System.NotImplementedException("skeleton");
	}

	public static string GetRandomHair(GenderType gender) {
		throw new System.NotImplementedException("skeleton");
	}

	public static string GetRandomBody(GenderType gender, bool bVIP) {
		throw new System.NotImplementedException("skeleton");
	}

	public static string GetRandomFaceAcc(GenderType gender, bool bVIP, int chance) {
		throw new System.NotImplementedException("skeleton");
	}

	public static string GetRandomHairColor(bool bVIP) {
		throw new System.NotImplementedException("skeleton");
	}

	public static string GetRandomPantsColor(bool bVIP) {
		throw new System.NotImplementedException("skeleton");
	}

	public static string GetRandomRaket() {
		throw new System.NotImplementedException("skeleton");
	}

	public static int GetLevelBasedOnExp(int exp) {
		throw new System.NotImplementedException("skeleton");
	}

	public static int GetSkillPrice(int skillPoints) {
		throw new System.NotImplementedException("skeleton");
	}
}
