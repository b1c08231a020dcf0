// The crib (MenuType.ROOM) of the main menu scene: HouseView with its room prefab, the furniture shop
// and inventory (ShopFurnitureDialog and its tile prefab), the help, the visitor and gift dialog
// prefabs, its buttons (UIManager's builder adds the back button); and FurnitureRepository with one wall prefab per WallIds and one furniture
// prefab (a RoomObject) per FurnitureIds. The crib starts hidden; UIManager shows it.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildCrib()
	{
		var repo = Add<FurnitureRepository>("FurnitureRepository");
		repo.WallPrefabCollection = Enum.GetNames(typeof(WallIds)).Select(id => Prefab<UI2DSprite>(id)).ToArray();
		repo.FurniturePrefabCollection = Enum.GetNames(typeof(FurnitureIds)).Select(id => Prefab<RoomObject>(id, ro =>
			ro.menuButtons = new[] { "btnOK", "btnStore", "btnCancel" }.Select(b => Add<UIButton>(b, ro.menu.transform)).ToArray())).ToArray();

		var crib = Add<HouseView>("crib");
		Screens[MenuType.ROOM] = crib;
		crib.buttons = new[] { "btnEdit", "btnShop", "btnInventory", "btnPaint", "btnBuyRoom", "btnHelp" }
			.Select(b => Add<UIButton>(b, crib.transform)).ToArray();

		UnityEngine.Object.Destroy(crib.roomPrefab.gameObject);
		crib.roomPrefab = Prefab<RoomView>("room").GetComponent<RoomView>();

		// Category buttons: Ground, Wall and Decor first (InitAndShow hides those three).
		ShopFurnitureDialog shop = crib.shopFurnitureDialog;
		shop.gameObject.AddComponent<AnimationController>();
		shop.shopItemPanel.AddComponent<UIScrollView>();
		shop.categoryButtons = new[] { "btnGround", "btnWall", "btnDecor", "btnClose", "btnLeft", "btnRight" }
			.Select(b => Add<UIButton>(b, shop.transform)).ToArray();
		UnityEngine.Object.Destroy(shop.furnitureItemPrefab.gameObject);
		shop.furnitureItemPrefab = Prefab<FurnitureItem>("FurnitureItem", item =>
		{
			item.gameObject.AddComponent<UIEventTrigger>();
			item.gameObject.AddComponent<UIDragScrollView>();
			item.furnitureItemIconPrefabs = Enum.GetNames(typeof(FurnitureIds)).Select(id => Prefab<UI2DSprite>(id)).ToArray();
			item.wallIconPrefabs = Enum.GetNames(typeof(WallIds)).Select(id => Prefab<UI2DSprite>(id)).ToArray();
		}).GetComponent<FurnitureItem>();

		// Help: title and Next label on the dialog, the texts on three pages.
		HelpDialog help = crib.helpDialog;
		help.pages = Enumerable.Range(0, 3).Select(i => Obj("page" + i, help.transform)).ToArray();
		help.tutorialMessage = Enumerable.Range(0, 13).Select(i => Add<UILabel>("message" + i,
			i == 0 ? help.transform : i == 1 ? help.NextButton.transform : help.pages[i == 2 ? 0 : i < 11 ? 1 : 2].transform)).ToArray();
		help.NextButton.name = "btnNext";
		EventDelegate.Set(help.NextButton.onClick, new EventDelegate(help, "OnNextPage"));

		UnityEngine.Object.Destroy(crib.friendPrefab.gameObject);
		crib.friendPrefab = Prefab<FriendInRoom>("friend", fr =>
		{
			fr.gameObject.AddComponent<UIEventTrigger>();
			Add<Player>("player", fr.transform);
			Add<UILabel>("count", fr.kado.transform);
			Add<UI2DSprite>("bg", fr.panel.transform);
			fr.giftMessage.gameObject.AddComponent<UIButton>();
			fr.warnaPanel = new[] { Color.white, ContentSettings.UI_COLORS["LIGHT_BLUE"], ContentSettings.UI_COLORS["SOFT_YELLOW"] };
		}).GetComponent<FriendInRoom>();

		UnityEngine.Object.Destroy(crib.giftDialogPrefab.gameObject);
		crib.giftDialogPrefab = Prefab<GiftDialog>("GiftDialog", gd =>
		{
			gd.giftButtons = new[] { "btnCoin", "btnEnergy", "btnPowerUp" }.Select(b => Add<UIButton>(b, gd.transform)).ToArray();
			EventDelegate.Set(gd.messageForFriend.gameObject.AddComponent<UIInput>().onChange, new EventDelegate(gd, "OnChangePesan"));
			EventDelegate.Set(Add<UIButton>("btnSend", gd.transform).onClick, new EventDelegate(gd, "OnSendGift"));
			EventDelegate.Set(Add<UIButton>("btnCloseGift", gd.transform).onClick, new EventDelegate(gd, "OnClose"));
		}).GetComponent<GiftDialog>();

		crib.gameObject.SetActive(false);
	}
}
