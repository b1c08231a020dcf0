/*
 * Runs a furniture shop panel that also serves as the inventory when thisIsInventory is set. Awake
 * wires the buttons to OnButton by GameObject name. InitAndShow rebuilds the item grid for one
 * FurniturePlacement category, in pages of ten items (five columns by two rows). Item presses and
 * closing are reported to the owner as (event, value) string pairs through the callback from
 * SetUICallback. The left and right buttons start TweenSnap, which slides the scroll view one page
 * at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ShopFurnitureDialog : MonoBehaviour {

	/// <summary>
	/// The names must match the strings in OnButton. The first three entries are the category
	/// buttons that InitAndShow hides for the inventory or paint.
	/// </summary>
	public UIButton[] categoryButtons;
	public GameObject blocker;
	public UI2DSprite panelBG;
	public UILabel header;
	public UILabel footer;
	public FurnitureItem furnitureItemPrefab;

	private List<FurnitureItem> furnitureItems;
	private Action<string,string> callbackUI;
	private FurnitureItem currFurnitureItem;
	private GameObject currDialogWindow;
	public GameObject shopItemPanel;
	private FurniturePlacement currCategory;
	private int slideDir;
	private float destX;
	/// <summary>
	/// One page is COLUMN * PANEL_WIDTH = 850 units wide; layout, drag snapping and TweenSnap all
	/// step by this amount.
	/// </summary>
	private float COLUMN = 5;
	private float PANEL_WIDTH = 170;
	public bool thisIsInventory { get; set; }
	
	/// <summary>
	/// Each button's onClick is replaced by one EventDelegate to OnButton, carrying the button's
	/// GameObject name as its argument.
	/// </summary>
	void Awake()
	{
		for (int i = 0; i < categoryButtons.Length; i++)
		{
			EventDelegate ev = new EventDelegate(this, "OnButton");
			ev.parameters[0].value = categoryButtons[i].name;
			EventDelegate.Set(categoryButtons[i].onClick, ev);
		}
	}	

	public void SetUICallback(Action<string, string> callback)
	{
		callbackUI = callback;
	}

	/// <summary>
	/// Closing reports "OnInventoryClose", "OnPaintClose" or "OnShopClose", with the category name.
	/// Category buttons rebuild only on a change of category, and they set the header after
	/// InitAndShow because it writes its own header.
	/// </summary>
	private void OnButton(string name)
	{
		if (name == "btnClose")
		{

			gameObject.SetActive(false);
			if (callbackUI != null)
			{
				callbackUI(thisIsInventory ? "OnInventoryClose" : (currCategory == FurniturePlacement.PAINT ? "OnPaintClose" : "OnShopClose"), currCategory.ToString());
			}

		}
		else if (name == "btnGround")
		{
			if (currCategory != FurniturePlacement.GROUND)
			{
				InitAndShow(FurniturePlacement.GROUND);
				header.text = TextManager.GetText("FURNITURES_", string.Empty);
			}
		}
		else if (name == "btnWall")
		{
			if (currCategory != FurniturePlacement.WALL)
			{
				InitAndShow(FurniturePlacement.WALL);
				header.text = TextManager.GetText("WALL_DECOR_", string.Empty);
			}
		}
		else if (name == "btnDecor")
		{
			if (currCategory != FurniturePlacement.ONTOP)
			{
				InitAndShow(FurniturePlacement.ONTOP);
				header.text = TextManager.GetText("DECORATIONS_", string.Empty);
			}
		}
		else if (name == "btnLeft")
		{
			OnPressLeft();
		}
		else if (name == "btnRight")
		{
			OnPressRight();
		}
	}

	/// <summary>
	/// Destroys the previous items before building the new list. Category buttons are hidden in the
	/// inventory and for PAINT.
	/// </summary>
	public void InitAndShow(FurniturePlacement category = FurniturePlacement.GROUND)
	{
		if (thisIsInventory)
		{
			panelBG.color = new Color(0.16862745583057404f, 0.6901961f, 0.7098039388656616f);
		}
		else
		{
			panelBG.color = new Color(0.98431372642517090f, 0.74117648601531982f, 0.26274508237838745f);
		}
		footer.text = TextManager.GetText("SLIDE_INSTRUCTION", string.Empty);
		currCategory = category;
		for (int i = 0; i < 3; i++)
		{
			categoryButtons[i].gameObject.SetActive(!thisIsInventory && !(category == FurniturePlacement.PAINT));
		}

		if (furnitureItems != null)
		{
			foreach (FurnitureItem furnitureItem in furnitureItems)
			{
				Destroy(furnitureItem.gameObject);
			}
			furnitureItems.Clear();
		}
		else 
		{
			furnitureItems = new List<FurnitureItem>();
		}

		List<Furniture> furnitureDatas = ContentSettings.GetFurnitures(category, thisIsInventory);
		int index = 0;
		
		if (thisIsInventory)
		{
			header.text = TextManager.GetText("INVENTORY_", string.Empty);
		}
		else
		{
			header.text = TextManager.GetText("FURNITURES_", string.Empty);
		}
		foreach (Furniture furnDat in furnitureDatas)
		{
			FurnitureItem furnitureItem = Instantiate(furnitureItemPrefab);
			furnitureItem.GetComponent<FurnitureItem>().SetItem(furnDat, thisIsInventory);
			furnitureItem.transform.parent = shopItemPanel.transform;
			// Item index goes on page index/10 at slot index%10; e.g. 13 gives page 1, slot 3, x = 3*170 +
			// 850 = 1360, row 0.
			int slot = index % 10;
			int page = (int)Mathf.Floor((float)(index/10));

			// Rows come from slot / 5, so slots 5 to 9 sit one row lower at y = -170.
			furnitureItem.transform.localPosition = new Vector3((slot % COLUMN) * PANEL_WIDTH + (COLUMN * PANEL_WIDTH * page), -PANEL_WIDTH * Mathf.Floor(slot/COLUMN), 0);
			furnitureItem.transform.localScale = new Vector3(1, 1);
			UIEventTrigger triggerEvent = furnitureItem.GetComponent<UIEventTrigger>();
			EventDelegate eventDele = new EventDelegate(this, thisIsInventory ? "OnInventoryItemPress" : "OnShopItemPress");
			eventDele.parameters[0].value = furnitureItem.GetComponent<FurnitureItem>();
			EventDelegate.Set(triggerEvent.onClick, eventDele);

			furnitureItems.Add(furnitureItem.GetComponent<FurnitureItem>());
			UIDragScrollView dScroll = furnitureItem.GetComponent<UIDragScrollView>();
			dScroll.scrollView = gameObject.GetComponent<UIScrollView>();
			dScroll.bAutoSnap = true;
			dScroll.snapValue = (int)(COLUMN * PANEL_WIDTH);
			index++;
		}
		UIScrollView mScroll = shopItemPanel.GetComponent<UIScrollView>();
		mScroll.ResetPosition();
	}

	/// <summary>
	/// Needs SetUICallback to have been called first. Paint items report "OnTryPaint" and all other
	/// items report "OnItemTryToBuy", each with the item id.
	/// </summary>
	private void OnShopItemPress(FurnitureItem shopItem)
	{
		gameObject.GetComponent<AnimationController>().SetAnimState("slideOutRightToLeft", true, null, 1, false, false, true);
		if (shopItem.furnitureData.tipePlacement != FurniturePlacement.PAINT)
		{
			callbackUI("OnItemTryToBuy", shopItem.furnitureData.id);
		}
		else
		{
			callbackUI("OnTryPaint", shopItem.furnitureData.id);
		}
	}

	public bool ConfirmBuy(DialogButtonValue val)
	{
		return true;
	}

	private void OnInventoryItemPress(FurnitureItem shopItem)
	{
		gameObject.GetComponent<AnimationController>().SetAnimState("slideOutRightToLeft", true, null, 1, false, false, true);
		callbackUI("OnItemTryToPlace", shopItem.furnitureData.id);
	}

	/// <summary>
	/// Picks a page-aligned target, e.g. going left from x -1700 gives |-1700 + 850| / 850 = 1, so
	/// destX is -850. Going right from -850 gives -1700, and if 1700 + 850 exceeds the content
	/// width, say 2000, destX moves back by 550 to -1150.
	/// </summary>
	public IEnumerator TweenSnap()
	{
		UIScrollView mScroll = shopItemPanel.GetComponent<UIScrollView>();
		bool bSlide = true;

		float xStart = mScroll.transform.localPosition.x;
		if (bSlide)
		{
			float xSlide = PANEL_WIDTH * COLUMN;
			if (slideDir > 0)
			{
				destX =  -(Mathf.Floor(Mathf.Abs(xStart + xSlide) / xSlide)) * xSlide;
			}
			else
			{
				destX = -(Mathf.Floor(Mathf.Abs(xStart - xSlide) / xSlide)) * xSlide;
				if ((Mathf.Abs(destX) + xSlide) > mScroll.bounds.size.x)
				{
					destX += (Mathf.Abs(destX) + xSlide) - mScroll.bounds.size.x;
				}
			}
		}

		// Moves a twentieth of the distance each frame until it passes destX, then corrects the
		// overshoot exactly.
		float dX = (destX - mScroll.transform.localPosition.x) / 20f;
		if (dX < 0)
		{
			while (mScroll.transform.localPosition.x > destX)
			{
				mScroll.MoveRelative(new Vector3(dX, 0));
				yield return null;
			}
			mScroll.MoveRelative(new Vector3(destX - mScroll.transform.localPosition.x, 0));
		}
		else
		{
			while (mScroll.transform.localPosition.x < destX)
			{
				mScroll.MoveRelative(new Vector3(dX, 0));
				yield return null;
			}
			mScroll.MoveRelative(new Vector3(destX - mScroll.transform.localPosition.x, 0));
		}
		yield break;
	}

	public void OnPressLeft()
	{
		slideDir = 1;
		UIScrollView mScroll = shopItemPanel.GetComponent<UIScrollView>();
		if (shopItemPanel.transform.localPosition.x < 0)
		{
			StartCoroutine("TweenSnap");
		}
	}

	public void OnPressRight()
	{
		slideDir = -1;
		UIScrollView mScroll = shopItemPanel.GetComponent<UIScrollView>();
		// Allows sliding right only before the last page, e.g. 23 children give floor(22 / 10) *
		// 850 = 1700, so it slides while x > -1700.
		if (mScroll.transform.localPosition.x > -(int)(Mathf.Floor((mScroll.transform.childCount - 1) / 10f) * COLUMN * PANEL_WIDTH))
		{
			StartCoroutine("TweenSnap");
		}
	}

	void Update()
	{
		// The Escape key takes the same close path as btnClose, callback included.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			this.OnButton("btnClose");
		} 
	}
}
