/*
 * Shows one room of a house: SetupRoom builds the wall prefab and every saved furniture placement
 * from a Room record, and keeps the placed RoomObject instances in objectsInRoom. SetupRoom has to
 * run first, because it sets m_Room, m_HouseView, objectsInRoom and dinding, and most other
 * methods dereference them. Buying wall paint or furniture goes through dialog windows, and
 * callers get the result through callbacks. OnObjectAction takes string action codes for objects,
 * updates the room's list, and reports to HouseView.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoomView : MonoBehaviour {

	/// <summary>
	/// Spans x from -550 to 550 and y from -225 to 225 around the room origin. The preview spawn
	/// point in CreatePreviewRoomObject (x 550, y 225 for non-ground items) lies on its right and
	/// top edges.
	/// </summary>
	public static Rect m_bound = new Rect(-550, -225, 1100, 450);

	private Room m_Room;
	
	public string Paint
	{
		get
		{
			return m_Room.wallResourceId;
		}
	}

	public int Floor
	{
		get
		{
			return m_Room.floor;
		}
	}

	private HouseView m_HouseView;
	public static float GRID_X_SIZE = 50;
	public static float GRID_Y_SIZE = 50;
	private List<RoomObject> objectsInRoom;

	public GameObject grid;

	public GameObject roof;

	public GameObject dinding;

	/// <summary>
	/// Holds the largest depth among non-wall objects loaded by PlaceAnObject.
	/// CreatePreviewRoomObject increments it before use, so each non-wall preview's depth is above
	/// every loaded one.
	/// </summary>
	private int depthCounter;

	public List<RoomObject> GetObjectsInTheRoom()
	{
		return objectsInRoom;
	}
	void Start () {
	
	}

	public void SetAsRoof(bool bRoof)
	{
		roof.SetActive(bRoof);
	}

	/// <summary>
	/// The grid starts hidden, so the room opens outside edit mode. Every loaded object is tagged
	/// asal "room", the marker OnObjectAction uses to tell saved objects from previews.
	/// </summary>
	public void SetupRoom(HouseView houseView, Room room)
	{
		m_Room = room;
		m_HouseView = houseView;
		grid.SetActive(false);
		objectsInRoom = new List<RoomObject>();
		// The parsed WallIds value, cast to int, is the prefab index, so the enum order must match
		// WallPrefabCollection. An id that is not a WallIds name makes Enum.Parse throw.
		dinding = GameObject.Instantiate(FurnitureRepository.GetInstance().WallPrefabCollection[(int)Enum.Parse(typeof(WallIds), room.wallResourceId)]);
		dinding.transform.parent = this.transform;
		dinding.transform.localPosition = Vector3.zero;
		foreach (RoomObjectPlacement rObj in m_Room.roomObjects)
		{
			RoomObject newObj = PlaceAnObject(rObj);
			newObj.asal = "room";
		}
	}

	/// <summary>
	/// Returns true only when BuyFurniture succeeds. Otherwise it logs a not-enough-money event,
	/// opens a warning whose Yes leads to PurchaseMoreCoin, and returns false.
	/// </summary>
	private bool PurchasePaint(Furniture furniture)
	{
		if (ApplicationManager.BuyFurniture(furniture, false, false))
		{
			return true;
		}
		else
		{
			
			if (GoogleAnalyticsV4.getInstance() != null)
			{
				GoogleAnalyticsV4.getInstance().LogEvent("SHOP", "BUY", "NOT_ENOUGHMONEY", 1);
			}
			GameObject diag = GameObject.Instantiate(UIRepository.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			diag.transform.parent = this.transform;
			diag.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_", string.Empty), TextManager.GetText("NOT_ENOUGH_MONEY", string.Empty), false, PurchaseMoreCoin, DialogButtonType.YES_NO, null, null, DialogIconType.ICON_COIN);
			diag.GetComponent<CustomizableDialogWindow>().AddDepth(22);
		}
		return false;
	}

	/// <summary>
	/// Hides dinding and shows the new wall at once as a preview, then asks for confirmation in a
	/// dialog. The callback gets (true, "buy") on purchase, or false with "coin", "no" or "vip". On
	/// every false result the preview is destroyed and dinding reappears.
	/// </summary>
	public void TryNewPaint(string wallId, Action<bool, string> callback)
	{
		dinding.gameObject.SetActive(false);
		GameObject dindingBaru = GameObject.Instantiate(FurnitureRepository.GetInstance().WallPrefabCollection[(int)Enum.Parse(typeof(WallIds), wallId)]);
		dindingBaru.transform.parent = this.transform;
		dindingBaru.transform.localPosition = Vector3.zero;

		Furniture furnitureData = ContentSettings.FurnitureCollection[wallId];

		if (furnitureData.VIP && !ApplicationManager.playerData.bProMember)
		{
			GameObject diag = GameObject.Instantiate(UIRepository.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			diag.transform.parent = this.transform;
			diag.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("VIP_WARNING", string.Empty), TextManager.GetText("VIP_ONLY_ITEM", string.Empty), false, delegate(DialogButtonValue x) {if (x == DialogButtonValue.Yes)
				{GameObject vipDiag = GameObject.Instantiate(UIRepository.GetInstance().UICollection[(int)UIType.VIP_OFFER]);
				vipDiag.transform.parent = this.transform;}
				return true;}, DialogButtonType.YES_NO, null, null, DialogIconType.ICON_VIP);
			diag.GetComponent<CustomizableDialogWindow>().AddDepth(11);
			// The callback fires right away with "vip", and the saved wall shows again.
			callback(false, "vip");
			Destroy(dindingBaru.gameObject);
			dinding.gameObject.SetActive(true);
		}
		else
		{
			GameObject diag = GameObject.Instantiate(UIRepository.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			diag.transform.parent = this.transform;
			diag.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_", string.Empty), TextManager.GetText("ASK_APPLY_PURCHASE_PAINT", string.Empty), false, delegate(DialogButtonValue x) {
				if (x == DialogButtonValue.Yes)
				{
					// Runs only when the player answers the dialog, so for non-VIP paint the
					// callback fires after TryNewPaint has returned.
					if (PurchasePaint(furnitureData))
					{
						// The id is stored first so Paint already names the new wall; then the old
						// wall object is destroyed and the preview becomes dinding.
						m_Room.wallResourceId = wallId;
						Destroy(dinding.gameObject);
						dinding = dindingBaru;
						dinding.gameObject.SetActive(true);
						callback(true, "buy");
					}
					else
					{
						callback(false, "coin");
						Destroy(dindingBaru.gameObject);
						dinding.gameObject.SetActive(true);
					}
				}
				else
				{
					callback(false, "no");
					Destroy(dindingBaru.gameObject);
					dinding.gameObject.SetActive(true);
				}
				return true;}, DialogButtonType.YES_NO, null, null, DialogIconType.ICON_COIN);
			diag.GetComponent<CustomizableDialogWindow>().AddDepth(11);
		}
	}

	private RoomObject PlaceAnObject(RoomObjectPlacement roomObj)
	{
		RoomObject newObj = GameObject.Instantiate(FurnitureRepository.GetInstance().FurniturePrefabCollection[(int)Enum.Parse(typeof(FurnitureIds), roomObj.FurnitureId)]).GetComponent<RoomObject>();
		newObj.transform.parent = this.transform;
		newObj.SetFurnitureData(ContentSettings.FurnitureCollection[roomObj.FurnitureId]);
		// Wall-placed items get no depth and leave depthCounter alone. For other items the counter
		// keeps the maximum, e.g. saved depths 3, 7, 5 leave it at 7.
		if (ContentSettings.FurnitureCollection[roomObj.FurnitureId].tipePlacement != FurniturePlacement.WALL)
		{
			if (depthCounter < roomObj.depth)
			{
				depthCounter = roomObj.depth;
			}
			newObj.AddDepth(roomObj.depth);
		}
		newObj.PosX = roomObj.posX;
		newObj.PosY = roomObj.posY;
		newObj.roomView = this;
		objectsInRoom.Add(newObj);
		return newObj;
	}

	/// <summary>
	/// The preview is not added to objectsInRoom; it joins the list only through the BuyFurniture
	/// success path or PlaceObjectFromInventory. With depthCounter at 7, a non-wall preview gets
	/// depth 8.
	/// </summary>
	public RoomObject CreatePreviewRoomObject(string furnitureId)
	{
		RoomObject newObj = GameObject.Instantiate(FurnitureRepository.GetInstance().FurniturePrefabCollection[(int)Enum.Parse(typeof(FurnitureIds), furnitureId)]).GetComponent<RoomObject>();
		newObj.transform.parent = this.transform;
		newObj.SetFurnitureData(ContentSettings.FurnitureCollection[furnitureId]);
		if (ContentSettings.FurnitureCollection[newObj.FurnitureId].tipePlacement != FurniturePlacement.WALL)
		{
			depthCounter+=1;
			newObj.AddDepth(depthCounter);
		}
		newObj.PosX = 550;
		newObj.PosY = (ContentSettings.FurnitureCollection[furnitureId].tipePlacement == FurniturePlacement.GROUND)? 0 : 225;
		newObj.roomView = this;
		return newObj;
	}

	void OnPress()
	{
		Debug.Log("Fuck me Room");
	}
	void OnDrag(Vector2 delta)
	{
		Debug.Log("Drag me Room");
		m_HouseView.Drag(delta);
	}

	void OnDragEnd()
	{
		m_HouseView.StopDrag();
	}

	/// <summary>
	/// Returns the TopY of the last object in list order, other than obj, whose Inside(posX) is
	/// true, or 0 if there is none. With A (TopY 40) then B (TopY 90) both covering posX it returns
	/// 90; with the order reversed it returns 40.
	/// </summary>
	public int GetBottomY(int posX, RoomObject obj)
	{
		int bottomY = 0;

		for (int i = 0 ; i < objectsInRoom.Count ; i++)
		{
			if (objectsInRoom[i] != obj &&objectsInRoom[i].Inside(posX))
			{
				bottomY = objectsInRoom[i].TopY;
			}
		}

		return bottomY;
	}

	/// <summary>
	/// The grid's active state doubles as the edit-mode flag, and OnObjectAction copies
	/// grid.activeSelf into each object's bActive.
	/// </summary>
	public void EditRoom(bool bEdit = true)
	{
		grid.SetActive(bEdit);
		foreach (RoomObject obj in objectsInRoom)
		{
			obj.SetDisabled(false);
			obj.bActive = bEdit;
		}
	}

	/// <summary>
	/// "ObjectPressed" disables every other object. Each other branch re-enables all objects and
	/// resets bActive to the edit-mode flag. Only "CancelAction" checks obj for null.
	/// </summary>
	public void OnObjectAction(string code, RoomObject obj = null)
	{
		if (code == "ObjectPressed")
		{
			foreach (RoomObject rom in objectsInRoom)
			{
				if (obj != rom)
				{
					rom.SetDisabled(true);
				}
			}
		}
		else if (code == "CancelAction")
		{
			// Only previews (asal not "room") go back to HouseView; a saved object is just
			// re-enabled.
			if ((obj != null) && (obj.asal != "room"))
			{
				m_HouseView.OnFinishedPreviewAction(code, obj);
			}
			foreach (RoomObject rom in objectsInRoom)
			{
				rom.SetDisabled(false);
				rom.bActive = grid.gameObject.activeSelf;
			}
		}
		else if (code == "BuyFurniture")
		{
			// TryToPurchase calls this handler before it returns. On success the object is tagged
			// "room" and added to the list before HouseView hears "BoughtFurniture". On failure
			// obj.OnMenu gets "trybuy".
			TryToPurchase(obj.FurnitureId, delegate(bool bought) {
				if (bought)
				{
					obj.asal = "room";
					objectsInRoom.Add(obj);
					m_HouseView.OnFinishedPreviewAction("BoughtFurniture", obj);
					foreach(RoomObject rom in objectsInRoom)
					{
						rom.SetDisabled(false);
						rom.bActive = grid.gameObject.activeSelf;
					}
				}
				else
				{
					
					obj.OnMenu("trybuy");
				}
			});
		}
		else if (code == "PlaceObject")
		{
			m_HouseView.OnFinishedPreviewAction(code, obj);
			foreach (RoomObject rom in objectsInRoom)
			{
				rom.SetDisabled(false);
				rom.bActive = grid.gameObject.activeSelf;
			}
		}
		else if (code == "StoreObject")
		{
			// The object leaves the list before HouseView is told and is destroyed last, so
			// HouseView receives it still alive.
			objectsInRoom.Remove(obj);
			m_HouseView.OnFinishedPreviewAction(code, obj);
			foreach (RoomObject rom in objectsInRoom)
			{
				rom.SetDisabled(false);
				rom.bActive = grid.gameObject.activeSelf;
			}
			Destroy(obj.gameObject);
		}
		else if (code == "PlaceObjectFromInventory")
		{
			obj.asal = "room";
			objectsInRoom.Add(obj);
			m_HouseView.OnFinishedPreviewAction(code, obj);
			foreach (RoomObject rom in objectsInRoom)
			{
				rom.SetDisabled(false);
				rom.bActive = grid.gameObject.activeSelf;
			}
		}
	}

	/// <summary>
	/// Calls callback synchronously in every branch. It passes false for a VIP-only item when the
	/// player is not a pro member, checked before any purchase. It passes true when BuyFurniture
	/// succeeds, and false after opening the not-enough-money dialog.
	/// </summary>
	void TryToPurchase(string furnitureId, Action<bool> callback)
	{
		Furniture furnitureData = ContentSettings.FurnitureCollection[furnitureId];
		if (furnitureData.VIP && !ApplicationManager.playerData.bProMember)
		{
			GameObject diag = GameObject.Instantiate(UIRepository.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			diag.transform.parent = this.transform;
			diag.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("VIP_WARNING", string.Empty), TextManager.GetText("VIP_ONLY_ITEM", string.Empty), false, delegate(DialogButtonValue x) {
				if (x == DialogButtonValue.Yes)
				{
					GameObject vipDiag = GameObject.Instantiate(UIRepository.GetInstance().UICollection[(int)UIType.VIP_OFFER]);
					vipDiag.transform.parent = this.transform;
				}
				return true;
			}, DialogButtonType.YES_NO, null, null, DialogIconType.ICON_VIP);
			diag.GetComponent<CustomizableDialogWindow>().AddDepth(11);
			callback(false);
		}
		else if (ApplicationManager.BuyFurniture(ContentSettings.FurnitureCollection[furnitureId],false, false))
		{
			callback(true);
		}
		else
		{
			
			if (GoogleAnalyticsV4.getInstance() != null)
			{
				GoogleAnalyticsV4.getInstance().LogEvent("SHOP", "BUY", "NOT_ENOUGHMONEY", 1);
			}
			GameObject diag = GameObject.Instantiate(UIRepository.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			diag.transform.parent = this.transform;
			diag.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_", string.Empty), TextManager.GetText("NOT_ENOUGH_MONEY", string.Empty), false, PurchaseMoreCoin, DialogButtonType.YES_NO, null, null, DialogIconType.ICON_COIN);
			diag.GetComponent<CustomizableDialogWindow>().AddDepth(11);
			callback(false);
		}
	}

	/// <summary>
	/// Opens the coin IAP popup on Yes or OK, and returns true for any value.
	/// </summary>
	public bool PurchaseMoreCoin(DialogButtonValue val)
	{
		if (val == DialogButtonValue.Yes || val == DialogButtonValue.OK)
		{
			GameObject iapWind = GameObject.Instantiate(UIRepository.GetInstance().UICollection[(int)UIType.IAP_POPUP]);
			iapWind.transform.parent = this.transform;
			iapWind.GetComponent<IAPPopUp>().Init("coin", null);
			iapWind.GetComponent<IAPPopUp>().AddDepth(11);
		}

		return true;
	}
}
