using UnityEngine;

/// <summary>
/// One piece of furniture in a RoomView; it reports what the player does with it to its RoomView.
/// asal "room" marks furniture the player owns, "shop" a preview to buy and "inventory" a preview
/// taken from the inventory. PosX runs 0..1100 from the room's left edge and PosY 0..450 from its
/// floor (RoomView.m_bound); the sprite stands on its bottom centre.
/// </summary>
public class RoomObject : MonoBehaviour {
	public string asal;
	public bool bActive;
	public UI2DSprite sprite;
	public GameObject menu;
	public UIButton[] menuButtons;
	public RoomView roomView { get; set; }
	public string FurnitureId { get; set; }
	public int Depth { get; private set; }

	private Furniture furnitureData;
	private bool bDisabled;
	private int posX, posY, oriX, oriY;
	private Vector2 dragPos;

	public int PosX {
		get { return posX; }
		set { posX = value; Place(); }
	}

	public int PosY {
		get { return posY; }
		set { posY = value; Place(); }
	}

	public int TopY {
		get { return posY + sprite.height; }
	}

	void Awake() {
		for (int i = 0; i < menuButtons.Length; i++) {
			EventDelegate ev = new EventDelegate(this, "OnButton");
			ev.parameters[0].value = menuButtons[i].name;
			EventDelegate.Set(menuButtons[i].onClick, ev);
		}
		menu.SetActive(false);
	}

	void Place() {
		transform.localPosition = new Vector3(RoomView.m_bound.x + posX, RoomView.m_bound.y + posY, 0);
	}

	public void SetFurnitureData(Furniture furniture) {
		furnitureData = furniture;
		FurnitureId = furniture.id;
	}

	public void AddDepth(int depth) {
		Depth += depth;
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) w.depth += depth;
	}

	public void SetDisabled(bool bDisabled) {
		this.bDisabled = bDisabled;
		sprite.alpha = bDisabled ? 0.5f : 1f;
	}

	/// <summary>
	/// Other objects rest on ground and on-top furniture, not on what hangs on the wall.
	/// </summary>
	public bool Inside(int x) {
		return furnitureData.tipePlacement != FurniturePlacement.WALL && Mathf.Abs(x - posX) * 2 <= sprite.width;
	}

	/// <summary>
	/// Shows the object's buttons: "trybuy" (buy or cancel a shop preview), "tryplace" (place or
	/// cancel an inventory preview) or "edit" (place, store or cancel a move of owned furniture).
	/// While they show the object can be dragged and the others in the room are disabled.
	/// </summary>
	public void OnMenu(string code) {
		oriX = posX;
		oriY = posY;
		dragPos = new Vector2(posX, posY);
		bActive = true;
		menu.SetActive(true);
		foreach (UIButton b in menuButtons) {
			if (b.name == "btnStore") b.gameObject.SetActive(code == "edit");
		}
		roomView.OnObjectAction("ObjectPressed", this);
	}

	void OnClick() {
		if (bActive && !bDisabled && !menu.activeSelf) OnMenu("edit");
	}

	void OnDrag(Vector2 delta) {
		if (!menu.activeSelf) return;
		dragPos.x = Mathf.Clamp(dragPos.x + delta.x, 0, RoomView.m_bound.width);
		dragPos.y = Mathf.Clamp(dragPos.y + delta.y, 0, RoomView.m_bound.height - sprite.height);
		posX = (int)dragPos.x;
		if (furnitureData.tipePlacement == FurniturePlacement.WALL) posY = (int)dragPos.y;
		else if (furnitureData.tipePlacement == FurniturePlacement.GROUND) posY = 0;
		else posY = roomView.GetBottomY(posX, this);
		Place();
	}

	void OnDragEnd() {
		if (!menu.activeSelf) return;
		PosX = Mathf.RoundToInt(posX / RoomView.GRID_X_SIZE) * (int)RoomView.GRID_X_SIZE;
		if (furnitureData.tipePlacement == FurniturePlacement.WALL) PosY = Mathf.RoundToInt(posY / RoomView.GRID_Y_SIZE) * (int)RoomView.GRID_Y_SIZE;
		else if (furnitureData.tipePlacement == FurniturePlacement.ONTOP) PosY = roomView.GetBottomY(posX, this);
	}

	void OnButton(string name) {
		menu.SetActive(false);
		if (name == "btnOK") {
			roomView.OnObjectAction(asal == "shop" ? "BuyFurniture" : (asal == "inventory" ? "PlaceObjectFromInventory" : "PlaceObject"), this);
		}
		else if (name == "btnStore") {
			roomView.OnObjectAction("StoreObject", this);
		}
		else {
			posX = oriX;
			PosY = oriY;
			roomView.OnObjectAction("CancelAction", this);
		}
	}
}
