/*
 * Runs the shop menu: category buttons rebuild a paged grid of ShopItem tiles from
 * ContentSettings, and tapping a tile leads through a chain of dialog windows to a preview, a
 * purchase, a wear prompt, an in-app purchase or a rewarded video. currShopItem carries the tapped
 * tile from OnShopItemPress into the dialog callbacks ConfirmBuy and WearItem. currDialogWindow
 * holds the latest dialog so that later ones can be given extra depth. Paging is done by
 * TweenSnap, which OnPressLeft and OnPressRight start after setting slideDir. OnEnter and OnExit
 * run the panel animations and switch the panels on and off through Activate and Deactivate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing;

public class ShopUI : UIMenu {
	/// <summary>
	/// Set only by ChangeCategory from a button index; RefreshItemList reads it to choose the
	/// items.
	/// </summary>
	private ShopCategoryType currCategory;
	public GameObject shopItemPanel;
	public GameObject shopItemPrefab;
	public UIButton[] categoryButtons;
	public UILabel categoryHeader, ket1, ket2;
	
	/// <summary>
	/// Holds the tiles currently in the grid, in layout order; OnShopItemPress walks it to clear
	/// every selection.
	/// </summary>
	public List<ShopItem> shopItemList;
	/// <summary>
	/// Set to the tapped tile before any dialog whose callback (ConfirmBuy, WearItem) reads it.
	/// </summary>
	public ShopItem currShopItem;
	
	public AnimationController shopItemPanelAnimController;
	public AnimationController categoriesPanelAnimController;
	public AnimationController headerAnimController;
	
	/// <summary>
	/// Holds the last dialog opened here and is never reset in this class. Unity compares a
	/// destroyed object equal to null, so the null checks below pass only while that dialog still
	/// exists.
	/// </summary>
	private GameObject currDialogWindow;
	
	/// <summary>
	/// Sets the grid geometry: a page holds six tiles in three columns of PANEL_WIDTH over two
	/// rows. One page therefore spans 3 × 170 = 510 units, the step used for paging and snapping.
	/// </summary>
	private float COLUMN = 3, PANEL_WIDTH = 170;
	
	void Start () {
		base.Start();
		ApplicationManager.InitApplication(null, null);
		shopItemList = new List<ShopItem>();
		// Each button gets its own EventDelegate that stores its index as the parameter, so button
		// i calls ChangeCategory(i).
		for (int i = 0; i < categoryButtons.Length; i++) {
			UIButton button = categoryButtons[i];
			EventDelegate ev = new EventDelegate(this, "ChangeCategory");
			ev.parameters[0].value = i;
			EventDelegate.Set(button.onClick, ev);
		}
		
		ChangeCategory(0);
	}
	
	/// <summary>
	/// Dialog callback that equips currShopItem only on a Yes or OK answer; any other answer
	/// changes nothing.
	/// </summary>
	public bool WearItem(DialogButtonValue val) {
		if (val == DialogButtonValue.Yes || val == DialogButtonValue.OK) {
			ApplicationManager.WearItem(currShopItem.itemData);
		}
		return true;
	}
	
	/// <summary>
	/// When the not-enough-money dialog is accepted, this opens the IAP pop-up on the coin
	/// products. If a dialog from this menu still exists, the pop-up gets 11 extra depth.
	/// </summary>
	public bool PurchaseMoreCoin(DialogButtonValue val) {
		if (val == DialogButtonValue.Yes || val == DialogButtonValue.OK) {
			GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.IAP_POPUP]);
			go.transform.parent = transform;
			go.GetComponent<IAPPopUp>().Init("coin");
			if (currDialogWindow != null) {
				go.GetComponent<IAPPopUp>().AddDepth(11);
			}
		}
		return true;
	}
	
	/// <summary>
	/// Callback of the buy confirmation. When ApplicationManager.BuyItem returns false, the method
	/// logs the item price to analytics, offers more coins through PurchaseMoreCoin and returns
	/// false.
	/// </summary>
	public bool ConfirmBuy(DialogButtonValue val) {
		if (val == DialogButtonValue.Yes || val == DialogButtonValue.OK) {
			if (!ApplicationManager.BuyItem(currShopItem.itemData)) {
				
				if (googleAnalytics != null)
					googleAnalytics.LogEvent("SHOP", "BUY", "NOT_ENOUGHMONEY", (long) currShopItem.itemData.Price);
				
				GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
				go.transform.parent = transform;
				go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
					TextManager.GetText("WARNING_"),
					TextManager.GetText("NOT_ENOUGH_MONEY"),
					false,
					PurchaseMoreCoin,
					DialogButtonType.YES_NO,
					null, null,
					DialogIconType.ICON_COIN
				                                                            );
				if (currDialogWindow != null) {
					go.GetComponent<CustomizableDialogWindow>().AddDepth(10);
				}
				return false;
			}
			else {
				// HAIR, BAJU and FACE_ACC items get their tile refreshed and then a wear prompt.
				// Every other category is treated as a power-up. Its name must match a PowerUpType
				// member or Enum.Parse throws, and its count rises by AmountAdd and is saved at
				// once.
				if (currShopItem.itemData.Category == "HAIR" || currShopItem.itemData.Category == "BAJU" || currShopItem.itemData.Category == "FACE_ACC") {
					currShopItem.SetItem(currShopItem.itemData);
					GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
					go.transform.parent = transform;
					go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
						TextManager.GetText("WEAR_CONFIRM_TITLE"),
						TextManager.GetText("WEAR_CONFIRM"),
						false,
						WearItem,
						DialogButtonType.YES_NO,
						null, null,
						DialogIconType.ICON_QUESTION);
					currDialogWindow = go;
				} else {
					ApplicationManager.playerData.jumlahPowerUp[(int)System.Enum.Parse(typeof(PowerUpType), currShopItem.itemData.Category)] += currShopItem.itemData.AmountAdd;
					Manager<PersistenceManager>.GetInstance().Save();
				}
			}
		}
		return true;
	}
	
	/// <summary>
	/// Callback from PurchaseManager. The product kind comes from the id: an id containing "coin"
	/// wins over one containing "energy", and any other id counts as VIP.
	/// </summary>
	void OnPurchaseResult(bool bSuccess, Product prod) {
		if (bSuccess) {
			string prodType = prod.definition.id.Contains("coin")?"coin":(prod.definition.id.Contains("energy")?"energy":"VIP");
			if (prodType == "coin") {
				// The quantity is the text before the first hyphen, so an id shaped like
				// "100-coin" gives 100. int.Parse throws if that part is not a number.
				int quantity = int.Parse(prod.definition.id.Split('-')[0]);
				ApplicationManager.ChangePlayerCoins(quantity);
			}else if (prodType == "energy") {
				int quantity = int.Parse(prod.definition.id.Split('-')[0]);
				ApplicationManager.AddEnergy(quantity,true);
			} else {
				// The lifetime id gives 99999, the one-month id gives 30 and any other VIP id
				// gives 7; this value is passed to SetVIP as its amount.
				int amount = 7;
				if (prod.definition.id == "subcriptionLifetime") amount = 99999;
				else if (prod.definition.id == "subscription1Month") amount = 30;
				else amount = 7;
				ApplicationManager.SetVIP(true, amount);
				GoogleAnalyticsV4.getInstance().LogEvent("VIP", "BOUGHT", prod.definition.id.ToUpper(), (long)1);
			}
			GoogleAnalyticsV4.getInstance().LogEvent("IAP", "BOUGHT", prod.definition.id.ToUpper(), (long)1);
			
			GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			go.transform.parent = transform;
			go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
				TextManager.GetText("IAP_PURCHASE_TITLE"),
				TextManager.GetText("IAP_PURCHASE_SUCCESS"),
				true,
				null,
				DialogButtonType.OK,
				null, null,
				DialogIconType.ICON_BOTTLE);
			currDialogWindow = go;
			// Set only after a successful purchase.
			ApplicationManager.PlayerPernahBeli = true;
		} else {
			GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			go.transform.parent = transform;
			GoogleAnalyticsV4.getInstance().LogEvent("IAP", "BOUGHT_FAILED", prod.definition.id.ToUpper(), (long) 1);
			go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
				TextManager.GetText("IAP_PURCHASE_TITLE"),
				TextManager.GetText("IAP_PURCHASE_FAILED"),
				true,
				null,
				DialogButtonType.OK,
				null, null,
				DialogIconType.ICON_BOTTLE);
			currDialogWindow = go;
		}
	}
	
	void OnPurchase(Product prod)
	{
		// Sends the store product id to PurchaseManager; the outcome comes back in
		// OnPurchaseResult.
		Manager<PurchaseManager>.GetInstance().MakePurchase (prod.definition.id, OnPurchaseResult);
	}
	
	/// <summary>
	/// Plays a rewarded video only on OK or Yes. The first callback grants a random reward through
	/// UIManager, the second shows the skipped message and the third shows the failed message.
	/// </summary>
	private bool ConfirmWatchAds(DialogButtonValue val ) {
		if (val == DialogButtonValue.OK || val == DialogButtonValue.Yes) {
			AdsManager.PlayVideo(
			    true,
			    (x) => {
					Manager<UIManager>.GetInstance().GetRandomReward (-1);
				},
				(x) => {
					GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
					go.transform.parent = transform;
					go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
						TextManager.GetText("VIDEOREWARD_STATUS"),
						TextManager.GetText("VIDEOREWARD_SKIPPED"),
						true,
						null,
						DialogButtonType.OK,
						null, null,
						DialogIconType.ICON_BOTTLE);
					currDialogWindow = go;
				},
				(x) => {
					GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
					go.transform.parent = transform;
					go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
						TextManager.GetText("VIDEOREWARD_STATUS"),
						TextManager.GetText("VIDEOREWARD_FAILED"),
						true,
						null,
						DialogButtonType.OK,
						null, null,
						DialogIconType.ICON_BOTTLE);
					currDialogWindow = go;
				}
			);
		}
		return true;
	}
	
	/// <summary>
	/// Handles a tap in two steps. If the item is Unique and not yet selected, the tap only selects
	/// it, clears every other tile and previews BAJU, HAIR or FACE_ACC on playerMock. A tap on the
	/// already selected tile, or on any non-Unique item, falls to the branches below, tested in
	/// order: owned, VIP-only without membership, store products, video reward, and finally an
	/// ordinary buy confirmation.
	/// </summary>
	void OnShopItemPress (ShopItem shopItem) {
		if (!shopItem.bSelected && shopItem.itemData.Unique) {
			ket2.text = TextManager.GetText("SHOPBUY_INSTRUCTION");
			foreach (ShopItem si in shopItemList) {
			    si.Selected(false);
			}
			
			shopItem.Selected(true);
			
			if (shopItem.itemData.Category == "BAJU") {
				if (playerMock != null) {
					playerMock.ChangeBaju(shopItem.itemData.ResourceId);
				}
			} else if (shopItem.itemData.Category == "HAIR") {
				if (playerMock != null) {
					playerMock.ChangeHair(shopItem.itemData.ResourceId, true);
				}
			} else if (shopItem.itemData.Category == "FACE_ACC") {
				if (playerMock != null) {
					playerMock.ChangeFaceAcc(shopItem.itemData.ResourceId);
				}
			}
		} else {
			currShopItem = shopItem;
			if (shopItem.itemData.Unique && shopItem.bOwned) {
				GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
				go.transform.parent = transform;
				go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
					TextManager.GetText("WARNING"),
					TextManager.GetText("OWNED_MESSAGE"),
					false,
					null,
					DialogButtonType.OK,
					null, null,
					DialogIconType.ICON_WARNING);
				// Raised by 30 whether or not another dialog exists.
				go.GetComponent<CustomizableDialogWindow>().AddDepth(30);
				currDialogWindow = go;
			}
			else if (currShopItem.itemData.VIP && !ApplicationManager.playerData.bProMember) {
				GameObject go = GameObject.Instantiate( Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
				go.transform.parent = transform;
				go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
					TextManager.GetText("VIP_WARNING"),
					TextManager.GetText("VIP_ONLY_ITEM"),
					false,
					(DialogButtonValue x) => {
						if (x == DialogButtonValue.Yes) {
							GameObject vip = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.VIP_OFFER]);
							vip.transform.parent = transform;
						}
						return true;
					},
					DialogButtonType.YES_NO,
					null, null,
					DialogIconType.ICON_VIP);
				currDialogWindow = go;
			} else if (shopItem.itemData.Category == "COIN" || shopItem.itemData.Category == "ENERGY" || shopItem.itemData.Category == "VIP") {
				// A player who is already pro is not sold a VIP product again. Coin, energy and
				// all other VIP taps go to the store, looked up by the item Id.
				if (shopItem.itemData.Category == "VIP" && ApplicationManager.isPlayerPro ()) {
					GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
					go.transform.parent = transform;
					go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
						TextManager.GetText("VIP_TITLE"),
						TextManager.GetText("SUDAH_VIP"),
						true,
						null,
						DialogButtonType.OK,
						null, null,
						DialogIconType.ICON_BOTTLE);
					currDialogWindow = go;
				} else {
					OnPurchase (Manager<PurchaseManager>.GetInstance().FindById(shopItem.itemData.Id));
				}
			} else if (shopItem.itemData.Category == "VIDEO_REWARD") {
				GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
				go.transform.parent = transform;
				// Checked again at tap time, because the tile was added only when a video was
				// ready at build time.
				if (AdsManager.IsVideoReady()) {
					go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
						TextManager.GetText("VIDEOREWARD_CONFIRM_TITLE"),
						TextManager.GetText("VIDEOREWARD_CONFIRM"),
						false,
						ConfirmWatchAds,
						DialogButtonType.OK_CANCEL,
						null, null,
						DialogIconType.ICON_QUESTION);
				} else {
					go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
						TextManager.GetText("WARNING"),
						TextManager.GetText("VIDEOREWARD_UNAVAILABLE"),
						false,
						null,
						DialogButtonType.OK,
						null, null,
						DialogIconType.ICON_WARNING);
				}
				currDialogWindow = go;
			} else {
				GameObject go = GameObject.Instantiate( Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
				go.transform.parent = transform;
				go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
					TextManager.GetText("BUY_CONFIRM_TITLE"),
					TextManager.GetText("BUY_CONFIRM"),
					false,
					ConfirmBuy,
					DialogButtonType.OK_CANCEL,
					null, null,
					DialogIconType.ICON_QUESTION);
				currDialogWindow = go;
			}
		}
	}
	
	/// <summary>
	/// Page direction for TweenSnap: 1 from OnPressLeft, -1 from OnPressRight.
	/// </summary>
	private int slideDir;
	
	/// <summary>
	/// Rebuilds the grid for currCategory and the player's gender, placing tiles page by page.
	/// Afterwards it sizes the panel's collider and snap limits to the number of pages. If
	/// ContentSettings returns no list, it stops right after destroying the old tiles.
	/// </summary>
	void RefreshItemList () {
		NGUITools.DestroyChildren(shopItemPanel.transform);
		shopItemPanel.GetComponent<UIScrollView>().ResetPosition();
		List<string> itemList = ContentSettings.GetItemsListByGender(currCategory, (GenderType) ApplicationManager.playerData.Gender);
		if (itemList == null) {
			return;
		}
		int i = 0;
		shopItemList.Clear();
		foreach (string key in itemList) {
			// Each key in the gender list must exist in the category's item data, or the
			// dictionary lookup throws.
			ItemTypeData item = ContentSettings.GetItemsData(currCategory)[key];
			GameObject go = GameObject.Instantiate(shopItemPrefab);
			go.GetComponent<ShopItem>().SetItem(item);
			go.transform.parent = shopItemPanel.transform;
			// dx is the slot within a page (0–5) and dy is the page. For i = 7, dx = 1 and dy = 1,
			// giving x = 170 + 510 = 680 and y = 0. For i = 4, dx = 4 and dy = 0, giving x = 170
			// and y = -170 (the second row).
			float dx = i%6,
			dy = Mathf.Floor(i/6f);
			go.transform.localPosition = new Vector3(((dx%COLUMN) * PANEL_WIDTH) + (COLUMN * PANEL_WIDTH * dy), -PANEL_WIDTH * Mathf.Floor(dx/COLUMN) ,0);
			// Assigning transform.parent keeps the world scale, so the local scale is set back to
			// 1 afterwards.
			go.transform.localScale = new Vector3(1,1);
			UIEventTrigger trigger = go.GetComponent<UIEventTrigger>();	
			EventDelegate ev = new EventDelegate(this, "OnShopItemPress");
			// Each tile's delegate carries its own ShopItem, so OnShopItemPress knows which tile
			// was tapped.
			ev.parameters[0].value = go.GetComponent<ShopItem>();
			EventDelegate.Set(trigger.onClick, ev);
			
			shopItemList.Add(go.GetComponent<ShopItem>());
			
			UIDragScrollView dragview = go.GetComponent<UIDragScrollView>();
			dragview.scrollView = shopItemPanel.GetComponent<UIScrollView>();
			dragview.bAutoSnap = true;
			// Dragging snaps to whole pages of 510 units.
			dragview.snapValue = (int) (COLUMN * PANEL_WIDTH);
			i ++;
		}
		// The video reward tile is added only while a video is ready, in the next free slot with
		// the same layout.
		if (AdsManager.IsVideoReady()) {
			ItemTypeData item = ContentSettings.GetItemById("VIDEO_REWARD");
			if (item != null) {
				GameObject go = GameObject.Instantiate(shopItemPrefab);
				go.GetComponent<ShopItem>().SetItem(item);
				go.transform.parent = shopItemPanel.transform;
				float dx = i%6,
				dy = Mathf.Floor(i/6f);
				go.transform.localPosition = new Vector3(((dx%COLUMN) * PANEL_WIDTH) + (COLUMN * PANEL_WIDTH * dy), -PANEL_WIDTH * Mathf.Floor(dx/COLUMN) ,0);
				go.transform.localScale = new Vector3(1,1);
				UIEventTrigger trigger = go.GetComponent<UIEventTrigger>();	
				EventDelegate ev = new EventDelegate(this, "OnShopItemPress");
				ev.parameters[0].value = go.GetComponent<ShopItem>();
				EventDelegate.Set(trigger.onClick, ev);
				
				shopItemList.Add(go.GetComponent<ShopItem>());
				
				UIDragScrollView dragview = go.GetComponent<UIDragScrollView>();
				dragview.scrollView = shopItemPanel.GetComponent<UIScrollView>();
				dragview.bAutoSnap = true;
				dragview.snapValue = (int) (COLUMN * PANEL_WIDTH);
				i ++;
			}
		}
		shopItemPanel.GetComponent<UIScrollView>().ResetPosition();
		
		// The width covers whole pages: 7 tiles gives ceil(7/6) = 2 pages, so 1020 units. The
		// collider is 340 tall and centred at x = 180 + (1020 − 510)/2 = 435.
		int width = (int) (Mathf.Ceil(i/6f) * COLUMN * PANEL_WIDTH);
		
		shopItemPanel.GetComponent<BoxCollider>().size = 
			new Vector3(width, PANEL_WIDTH *2);
		shopItemPanel.GetComponent<BoxCollider>().center = 
			new Vector3(180 + (width - COLUMN*PANEL_WIDTH)/2, -95,0f);
		shopItemPanel.GetComponent<UIDragScrollView>().bAutoSnap = true;
		// snapMax is the start of the last page; for 7 tiles it is floor(6/6) × 510 = 510. It is
		// set on the panel and on every tile's drag view.
		shopItemPanel.GetComponent<UIDragScrollView>().snapMax = (int) (Mathf.Floor((i-1)/6f) * COLUMN * PANEL_WIDTH);
		shopItemPanel.GetComponent<UIDragScrollView>().snapValue = (int) (COLUMN * PANEL_WIDTH);
		
		UIDragScrollView[] draggers = shopItemPanel.transform.GetComponentsInChildren<UIDragScrollView>();
		foreach (UIDragScrollView drag in draggers) {
			drag.snapMax = (int) (Mathf.Floor((i-1)/6f) * COLUMN * PANEL_WIDTH);
		}
		shopItemPanel.GetComponent<UIScrollView>().ResetPosition();
	}
	
	/// <summary>
	/// Marks button cat through its "Selected" child and then rebuilds the list. The category is
	/// cast straight from the index, so button order must follow ShopCategoryType.
	/// </summary>
	public void ChangeCategory (int cat) {
		for (int i = 0; i < categoryButtons.Length; i++) {
			categoryButtons[i].gameObject.transform.FindChild("Selected").gameObject.SetActive(i == cat);
		}
		currCategory = (ShopCategoryType) cat;
		ContentSettings.RefreshIAPForStore();
		RefreshItemList();
		// Text keys are built from the enum name; for example, COIN gives "SHOPCOIN_HEADER" and
		// "SHOPCOIN_DETAILS".
		categoryHeader.text = TextManager.GetText("SHOP" + currCategory + "_HEADER");
		ket1.text = TextManager.GetText("SHOP" + currCategory + "_DETAILS");
		// Every category shows the slide instruction except COIN, which gets its own text.
		ket2.text = TextManager.GetText("SLIDE_INSTRUCTION");
		switch (currCategory) {
			case ShopCategoryType.COIN:
				ket2.text = TextManager.GetText("PULSAPURCHASE_INSTRUCTION");
				break;
		}
	}
	
	private float destX;
	/// <summary>
	/// Moves the scroll view one page in the direction of slideDir. Going left from x = -1020 gives
	/// destX = -floor(|-1020 + 510| / 510) × 510 = -510. Going right from -510 gives -1020, unless
	/// that passes the content width. With bounds 1300, 1020 + 510 exceeds 1300 by 230, so destX is
	/// pulled back to -790.
	/// </summary>
	public IEnumerator TweenSnap () {
		UIScrollView mScroll = shopItemPanel.GetComponent<UIScrollView>();
        bool bSlide = true;
        float xStart = mScroll.transform.localPosition.x;
        if (bSlide) {
            float xSlide = PANEL_WIDTH * COLUMN;
            if (slideDir > 0) {
                destX = -Mathf.Floor((Mathf.Abs(xStart + xSlide) / xSlide)) * xSlide;
            } else {
                destX = -Mathf.Floor((Mathf.Abs(xStart - xSlide) / xSlide)) * xSlide;
                if (Mathf.Abs(destX) + xSlide > mScroll.bounds.size.x) {
                    destX += Mathf.Abs(destX) + xSlide - mScroll.bounds.size.x;
                }
            }
        }

        // Moves a twentieth of the distance each frame; from -510 to -1020 the step is -25.5. The
        // loop stops once x passes destX, and the last move lands exactly on it.
        float dX = (destX - mScroll.transform.localPosition.x) / 20;
        if (dX < 0) {
            while (mScroll.transform.localPosition.x > destX) {
                mScroll.MoveRelative(new Vector3(dX, 0));
                yield return null;
            }
            mScroll.MoveRelative(new Vector3(destX - mScroll.transform.localPosition.x, 0));
        } else {
            while (mScroll.transform.localPosition.x < destX) {
                mScroll.MoveRelative(new Vector3(dX, 0));
                yield return null;
            }
            mScroll.MoveRelative(new Vector3(destX - mScroll.transform.localPosition.x, 0));
        }
		yield break;
	}
	
	/// <summary>
	/// Slides only when the view is not already on the first page (x &lt; 0).
	/// </summary>
	public void OnPressLeft () {
		slideDir = 1;
		UIScrollView mScroll = shopItemPanel.GetComponent<UIScrollView>();
		if (mScroll.transform.localPosition.x < 0) {
			StartCoroutine("TweenSnap");
		}
	}
	
	public void OnPressRight () {
		slideDir = -1;
		UIScrollView mScroll = shopItemPanel.GetComponent<UIScrollView>();
        // The limit is minus the start of the last page, taken from the panel's child count. With
        // 13 tiles it is floor(12/6) × 510 = 1020, so the view slides only while x > -1020.
        if (mScroll.transform.localPosition.x > -(int)(Mathf.Floor((mScroll.transform.childCount - 1)/6f) * COLUMN * PANEL_WIDTH)) {
			StartCoroutine("TweenSnap");
		}
	}

	/// <summary>
	/// Runs once the player mock is in place. It restores the mock's scale, shows the character
	/// button at playerMockAnchor and the label, sets avatar visibility from bShowAvatar, and then
	/// refreshes the mock through UIManager.
	/// </summary>
	protected override void DoSomethingAfterWalk() {
		playerMock.gameObject.transform.localScale = new Vector3(1, 1);
		buttonOnCharacter.gameObject.SetActive(true);
		buttonOnCharacter.transform.parent.gameObject.GetComponent<CScreenObject>().x = playerMockAnchor.x;
		buttonOnCharacter.transform.parent.gameObject.GetComponent<CScreenObject>().y = playerMockAnchor.y;
		labelOnChar.gameObject.SetActive(true);
		labelOnChar.text = TextManager.GetText("MAINMENU_LABEL_ONCHAR");
		ShowHideAvatar(bShowAvatar);
		avatarVIPSprite.transform.Find("shield").GetComponent<UIWidget>().pivot = UIWidget.Pivot.Left;
		avatarVIPSprite.transform.Find("shield").GetComponent<UIWidget>().pivot = UIWidget.Pivot.Center;
		Manager<UIManager>.GetInstance().RefreshPlayerMock();
	}

	/// <summary>
	/// Panels are switched on before the category is rebuilt and their slide-in animations start.
	/// The mock walks through DoWalkToPlace only when it is more than 0.1 from PLAYERMOCK_PLACEX;
	/// otherwise the post-walk setup runs at once.
	/// </summary>
	public override bool OnEnter() {
		Activate();
		ChangeCategory(0);
		shopItemPanelAnimController.SetAnimState("slideInLeftToRight", true);
		categoriesPanelAnimController.SetAnimState("slideInRightToLeft", true);
		headerAnimController.GetComponentInChildren<UILabel>().text = TextManager.GetText("SHOP_");
		headerAnimController.SetAnimState("header_slidedown", true);
		SetAvatarBGVisible(true);

		if (playerMockAnchor != null && Mathf.Abs(playerMockAnchor.x - PLAYERMOCK_PLACEX) > 0.1) {
			StartCoroutine("DoWalkToPlace");
		}
		else {
			DoSomethingAfterWalk();
		}
		return true;
	}

	void SetExitSelesai () {
		bExitSelesai = true;
	}

	/// <summary>
	/// Deactivate is the callback of the item panel's slide-out. bExitSelesai is cleared here and
	/// set again by SetExitSelesai, which is passed to ShowHideAvatar. playerMock is then
	/// re-initialised from the stored player data, after any previews shown in OnShopItemPress.
	/// </summary>
	public override bool OnExit(bool bForce = false) {
		shopItemPanelAnimController.SetAnimState("slideOutRightToLeft", true, Deactivate);
		categoriesPanelAnimController.SetAnimState("slideOutLeftToRight", true);
		headerAnimController.SetAnimState("header_slideup", true);
		bExitSelesai = false;
		ShowHideAvatar(false, SetExitSelesai);

		playerMock.InitWithData(ApplicationManager.playerData);
		return true;
	}
	
	public void Deactivate () {
		shopItemPanelAnimController.gameObject.SetActive(false);
		categoriesPanelAnimController.gameObject.SetActive(false);
		headerAnimController.gameObject.SetActive(false);
	}
	
	public void Activate () {
		shopItemPanelAnimController.gameObject.SetActive(true);
		categoriesPanelAnimController.gameObject.SetActive(true);
		headerAnimController.gameObject.SetActive(true);
	}
}
