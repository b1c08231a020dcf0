using System.Collections.Generic;
using BuluTangkisAPI.Models;
using UnityEngine;

/// <summary>
/// The crib (MenuType.ROOM): one RoomView per room of the player's house, the floors one above the
/// other, edit mode, the furniture shop and inventory, painting, buying rooms, the help, the player's
/// friends and the gifts they sent.
/// </summary>
public class HouseView : UIMenu {
	public RoomView roomPrefab;
	public Transform house;
	public ShopFurnitureDialog shopFurnitureDialog;
	public HelpDialog helpDialog;
	public FriendInRoom friendPrefab;
	public GiftDialog giftDialogPrefab;
	public UILabel roomCostLabel;
	public UIButton[] buttons;

	private List<RoomView> roomViews = new List<RoomView>();
	private List<FriendInRoom> visitors = new List<FriendInRoom>();
	private GiftDialog giftDialog;
	private int currFloor;
	private bool bEdit;

	void Awake() {
		for (int i = 0; i < buttons.Length; i++) {
			EventDelegate ev = new EventDelegate(this, "OnButton");
			ev.parameters[0].value = buttons[i].name;
			EventDelegate.Set(buttons[i].onClick, ev);
		}
	}

	override public bool OnEnter() {
		ApplicationManager.bSudahPernahMasukCrib = true;
		// The new-trophy notice of the main menu sends the player here; seen, it is done.
		ApplicationManager.bBarusanDapetTrophy = false;
		PersistenceManager.GetInstance().Save();
		shopFurnitureDialog.gameObject.SetActive(false);
		bEdit = false;
		foreach (RoomView rv in roomViews) Destroy(rv.gameObject);
		roomViews.Clear();
		List<Room> rooms = ApplicationManager.playerHouse.rooms;
		for (int i = 0; i < rooms.Count; i++) AddRoomView(rooms[i]);
		ShowFloor(0);
		ShowVisitors();
		return true;
	}

	void AddRoomView(Room room) {
		if (roomViews.Count > 0) roomViews[roomViews.Count - 1].SetAsRoof(false);
		RoomView rv = Instantiate(roomPrefab);
		rv.name = "room" + roomViews.Count;
		rv.transform.parent = house;
		rv.transform.localPosition = new Vector3(0, roomViews.Count * RoomView.m_bound.height, 0);
		rv.SetupRoom(this, room);
		rv.SetAsRoof(true);
		roomViews.Add(rv);
	}

	void ShowFloor(int floor) {
		currFloor = (int)Mathf.Clamp(floor, 0, roomViews.Count - 1);
		house.localPosition = new Vector3(0, -currFloor * RoomView.m_bound.height, 0);
		roomCostLabel.text = ApplicationManager.RoomCost.ToString();
	}

	void OnButton(string name) {
		if (name == "btnEdit") {
			bEdit = !bEdit;
			foreach (RoomView rv in roomViews) rv.EditRoom(bEdit);
		}
		else if (name == "btnShop" || name == "btnInventory" || name == "btnPaint") {
			shopFurnitureDialog.thisIsInventory = name == "btnInventory";
			shopFurnitureDialog.SetUICallback(OnShopCallback);
			shopFurnitureDialog.gameObject.SetActive(true);
			shopFurnitureDialog.InitAndShow(name == "btnPaint" ? FurniturePlacement.PAINT : FurniturePlacement.GROUND);
		}
		else if (name == "btnBuyRoom") {
			BuyRoom();
		}
		else if (name == "btnHelp") {
			helpDialog.gameObject.SetActive(true);
			helpDialog.Init(ApplicationManager.PlayerId, null);
		}
	}

	/// <summary>
	/// A new floor on top of the house, for RoomCost coins.
	/// </summary>
	void BuyRoom() {
		int cost = ApplicationManager.RoomCost;
		if (ApplicationManager.playerData.coins < cost) {
			GameObject diag = Instantiate(UIRepository.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			diag.transform.parent = transform;
			diag.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_", string.Empty), TextManager.GetText("NOT_ENOUGH_MONEY", string.Empty), false, roomViews[currFloor].PurchaseMoreCoin, DialogButtonType.YES_NO, null, null, DialogIconType.ICON_COIN);
			return;
		}
		ApplicationManager.ChangePlayerCoins(-cost);
		Room room = new Room();
		room.floor = ApplicationManager.playerHouse.rooms.Count;
		ApplicationManager.playerHouse.rooms.Add(room);
		AddRoomView(room);
		if (bEdit) roomViews[room.floor].EditRoom(true);
		ShowFloor(room.floor);
		SaveHouse();
	}

	/// <summary>
	/// Dragging the house goes up and down its floors; it settles on the nearest one.
	/// </summary>
	public void Drag(Vector2 delta) {
		float top = (roomViews.Count - 1) * RoomView.m_bound.height;
		house.localPosition = new Vector3(0, Mathf.Clamp(house.localPosition.y + delta.y, -top, 0), 0);
	}

	public void StopDrag() {
		ShowFloor(Mathf.RoundToInt(-house.localPosition.y / RoomView.m_bound.height));
	}

	void OnShopCallback(string code, string id) {
		if (code == "OnItemTryToBuy" || code == "OnItemTryToPlace") {
			shopFurnitureDialog.gameObject.SetActive(false);
			RoomObject preview = roomViews[currFloor].CreatePreviewRoomObject(id);
			preview.asal = code == "OnItemTryToBuy" ? "shop" : "inventory";
			preview.OnMenu(code == "OnItemTryToBuy" ? "trybuy" : "tryplace");
		}
		else if (code == "OnTryPaint") {
			shopFurnitureDialog.gameObject.SetActive(false);
			roomViews[currFloor].TryNewPaint(id, OnPaintResult);
		}
		// OnShopClose, OnInventoryClose and OnPaintClose: the dialog has closed itself.
	}

	void OnPaintResult(bool bBought, string code) {
		if (bBought) SaveHouse();
	}

	/// <summary>
	/// code: CancelAction, BoughtFurniture, PlaceObject, StoreObject or PlaceObjectFromInventory. The
	/// room's placements are written again from what its RoomView holds; bought furniture becomes
	/// owned, so stored furniture goes to the inventory (owned but not placed).
	/// </summary>
	public void OnFinishedPreviewAction(string code, RoomObject obj) {
		if (code == "CancelAction") {
			Destroy(obj.gameObject);
			return;
		}
		if (code == "BoughtFurniture") ApplicationManager.playerData.ownedFurnitures.Add(obj.FurnitureId);
		Room room = ApplicationManager.playerHouse.rooms[roomViews.IndexOf(obj.roomView)];
		room.roomObjects.Clear();
		foreach (RoomObject o in obj.roomView.GetObjectsInTheRoom()) {
			RoomObjectPlacement p = new RoomObjectPlacement();
			p.FurnitureId = o.FurnitureId;
			p.posX = o.PosX;
			p.posY = o.PosY;
			p.depth = o.Depth;
			room.roomObjects.Add(p);
		}
		SaveHouse();
	}

	void SaveHouse() {
		ApplicationManager.SortFurnitures();
		PersistenceManager.GetInstance().Save();
		HousePrefsPersistenceManager.GetInstance().Save();
		ApplicationManager.SynchFurnituresAndHouse();
	}

	/// <summary>
	/// The friends stand in the ground floor; each gift from a friend walks there, carried by its
	/// sender, until it is tapped and collected.
	/// </summary>
	void ShowVisitors() {
		foreach (FriendInRoom fr in visitors) Destroy(fr.gameObject);
		visitors.Clear();
		List<SaveGameData> friends = ApplicationManager.MyFriends;
		for (int i = 0; friends != null && i < friends.Count; i++) {
			FriendInRoom fr = NewVisitor("friend" + i);
			fr.InitAsFriend(friends[i].playerData);
			fr.SetIndex(i);
			fr.transform.localPosition = new Vector3(RoomView.m_bound.x + 100 + 120 * i, RoomView.m_bound.y, 0);
			EventDelegate ev = new EventDelegate(this, "OnFriendPress");
			ev.parameters[0].value = friends[i];
			EventDelegate.Set(fr.GetComponent<UIEventTrigger>().onClick, ev);
		}
		if (!ApplicationManager.bOnlineAvailable) return;
		Manager<DataSynchronizer>.GetInstance(true).GetGiftsFromFriends((gifts, bSuccess) => {
			if (!bSuccess) return;
			for (int i = 0; i < gifts.Count; i++) {
				RewardDTO gift = gifts[i];
				SaveGameData sender = (friends != null) ? friends.Find(f => f.id == gift.IdSender) : null;
				FriendInRoom fr = NewVisitor("gift" + i);
				fr.InitAsFriend(sender != null ? sender.playerData : ApplicationManager.playerData);
				// InitAsFriend hides the gift message, where InitAsReward looks for its button.
				fr.giftMessage.gameObject.SetActive(true);
				fr.InitAsReward(gift, OnGiftPress);
				fr.transform.localPosition = new Vector3(Random.Range(0, 450), RoomView.m_bound.y, 0);
			}
		});
	}

	FriendInRoom NewVisitor(string name) {
		FriendInRoom fr = Instantiate(friendPrefab);
		fr.name = name;
		fr.transform.parent = roomViews[0].transform;
		visitors.Add(fr);
		return fr;
	}

	void OnGiftPress(RewardDTO gift, FriendInRoom fr) {
		visitors.Remove(fr);
		Destroy(fr.gameObject);
		ApplicationManager.countGiftBelumDiambil--;
		ApplicationManager.CollectRewards(0, gift.rewardDatas, new List<global::Reward>(), true);
	}

	void OnFriendPress(SaveGameData friend) {
		if (giftDialog != null) return;
		giftDialog = Instantiate(giftDialogPrefab);
		giftDialog.transform.parent = transform;
		giftDialog.Init(friend.id, OnGiftDialog);
	}

	void OnGiftDialog(string gift, string message, int friendId) {
		if (gift == string.Empty) return;
		if (gift != "EXIT") Manager<DataSynchronizer>.GetInstance(true).SendGift(friendId, gift, message);
		Destroy(giftDialog.gameObject);
		giftDialog = null;
	}
}
