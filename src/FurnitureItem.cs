/*
 * Displays one furniture or wall entry as a selectable item showing its price, a VIP marker and an
 * icon. SetItem fills the labels from a Furniture and creates the icon under this object, then
 * ends by calling Selected(false) to set the background color. Selected sets the background color
 * from the selection flag, the VIP icon's state and the inventory mode that SetItem stored.
 */
using UnityEngine;
using System;

public class FurnitureItem : MonoBehaviour {
	
	public UILabel		price;
	public UILabel		amount;
	public UILabel		amountTop;
	public UISprite		icon;
	public UI2DSprite	bg;
	public UI2DSprite	coin;
	
	private bool bInventory;
	private bool bWall;
	public bool bSelected;
	public bool bOwned { get; set; }
	
	public GameObject VIPIcon;
	
	public GameObject[] furnitureItemIconPrefabs;
	public GameObject[] wallIconPrefabs;
	
	public Furniture furnitureData { get; set; }
	
	
	void Awake() {
		
		bOwned = false;
		
	}
	
	
	// Use this for initialization
	void Start () {
	}

	public void Selected(bool selected) {
		bSelected = selected;
		
		if (!selected) {
			// Unselected items are green only when the VIP icon shows and the item is not in
			// inventory mode; every other unselected item is blue.
			if (VIPIcon.activeSelf && !bInventory) bg.color = ContentSettings.UI_COLORS["GREEN"];
			else {
				bg.color = ContentSettings.UI_COLORS["BLUE"];
			}
		}
		else {
			bg.color = new Color(231/255f, 110/255f, 36/255f);
		}
		
	}
	
	/* a Furniture represents the model of a particular furniture */
	public void SetItem(Furniture furniture, bool asInventory=false, bool asPrize=false) {
		bInventory = asInventory;
		
		this.furnitureData = furniture;
		price.text = TextManager.ShortenNumber(furnitureData.price) + string.Empty; 
		amountTop.text = string.Empty;
		
		VIPIcon.SetActive(furnitureData.VIP && !asInventory);
		
		amount.text = string.Empty;
		
		icon.spriteName = "none";
		
		GameObject iconObject;
		
		
		
		if (furnitureData.tipePlacement != FurniturePlacement.PAINT) {
			// resourceId must name a member of the enum, or Enum.Parse throws; that member's
			// integer value indexes the prefab array, so a member with value 3 picks prefab 3.
			iconObject = Instantiate(furnitureItemIconPrefabs[(int)Enum.Parse(typeof(FurnitureIds), furnitureData.resourceId)]);
		}
		else {
			iconObject = Instantiate(wallIconPrefabs[(int)Enum.Parse(typeof(WallIds), furnitureData.resourceId)]);
		}
		
		Vector3 coor = iconObject.transform.localPosition;
		iconObject.GetComponentInChildren<UI2DSprite>().MakePixelPerfect();
		
		//bump the depth to make the button work
		UI2DSprite[] depthedSprites = iconObject.GetComponentsInChildren<UI2DSprite>();
		foreach (UI2DSprite sp in depthedSprites) {
			sp.depth += 6;
		}
		
		
		iconObject.transform.parent = transform;
		// Setting transform.parent keeps the icon's world position, so this restores the prefab's
		// own local offset, now relative to this item.
		iconObject.transform.localPosition = Vector3.zero + coor + new Vector3(0, 0);
		
		
		if (asInventory) {
			price.text = string.Empty;
			// In inventory mode the price is hidden and the coin made invisible, and the label
			// moves 24 units along its own x axis on each such call.
			price.transform.Translate(new Vector3(24, 0));
			coin.alpha = 0;
		}
		
		Selected(false);
		
	}//end SetItem
	

	
}//end class
