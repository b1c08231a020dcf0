/*
 * Runs the character customization menu. Category buttons wired in Start call ChangeCategory,
 * which rebuilds the item grid and colour swatches for the chosen category and shows only the
 * sub-views that category uses. Pressing an item or swatch previews it on playerMock and writes it
 * straight into ApplicationManager.playerData, then saves through PersistenceManager; VIP colours
 * are only previewed for non-pro players. OnEnter shows the panels, opens on SKILLS and may walk
 * the avatar into place. OnExit slides everything out, but first restores saved colours and asks
 * through a dialog if a non-pro player still shows a VIP colour.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CustomizationUI : UIMenu
{
	/// <summary>
	/// Category chosen last through ChangeCategory. RefreshItemList, SetColorOptions and
	/// OnColorPress read it to pick the item list, the colour list and which body colour a swatch
	/// changes.
	/// </summary>
	InventoryCategoryType currCategory;
	public GameObject InventoryView;
	public GameObject StatsView;
	public GameObject WordsInputView;
	public GameObject ColorOptionsView;
	public GameObject OperationsView;
    public GameObject KategoriKataView;
    public GameObject GenderView;
	public GameObject customItemPanel;
	public GameObject shopItemPrefab;
	public GameObject colorPanelPrefab;
	public GameObject CharSelectPrefab;
	public GameObject colorPanel;

	public CScreenObject lokerBG;

	/// <summary>
	/// Index i here must match categoryButtons[i], and ChangeCategory compares button values
	/// against the int of these entries. OnEnter passes SKILLS, which selects index 0.
	/// </summary>
	InventoryCategoryType[] buttonCategoriesValue = new InventoryCategoryType[] {
		InventoryCategoryType.SKILLS,
		InventoryCategoryType.WORDS,
		InventoryCategoryType.HAIR,
		InventoryCategoryType.FACE_ACC,
		InventoryCategoryType.BAJU,
        InventoryCategoryType.LAIN2
    };

	/// <summary>
	/// Word sub-categories: index i matches wordCategoryButtons[i]. Each string is appended to
	/// "INVENTORYWORDS_HEADER" to form a text key and is passed to aturKataPanel.InitWords. Entry 0
	/// is the one shown when WORDS opens.
	/// </summary>
	string[] buttonWordCategoriesValue = new string[]
	{
		"HIT",
		"HAPPY",
		"SAD"
	};

	public UIButton[] categoryButtons;
	public UIButton[] wordCategoryButtons;
	public UIButton genderButton;
	public UILabel ketCategory;
	public UILabel ketPilihanCategory;
	public UILabel ketPilihanColor;
	public UILabel categoryHeader;
	public UILabel ketGantiGender;
	/// <summary>
	/// Item grid geometry: 3 columns of 170 units, so one page of the item scroll view is 510 units
	/// wide. COLOR_PANEL_WIDTH is one swatch's width and the snap step of the colour strip.
	/// </summary>
	private float COLUMN = 3;
	private float PANEL_WIDTH = 170f;
	private float COLOR_PANEL_WIDTH = 90f;

	/// <summary>
	/// Skin, hair and pants colours as last saved, in that order. OnExit restores them for non-pro
	/// players who leave a VIP colour selected.
	/// </summary>
	private string[] originalColors = new string[3];
	/// <summary>
	/// Base walk duration, copied from walking_time in Start. OnEnter derives walking_time from
	/// this value on each entry, so the 1.5 factor is always applied to the same base.
	/// </summary>
	public int realwalkingtime = 40;


	/// <summary>
	/// Start must run before any button press: it binds each category and word button to its
	/// handler, with its value as the delegate parameter, and hides the optional views. It also
	/// records the saved colours in originalColors before any press can change them.
	/// InitApplication is called before playerData is read below.
	/// </summary>
	void Start() 
	{
		base.Start ();
		ApplicationManager.InitApplication ();
		customItemList = new List<ShopItem> ();

		for (int i = 0; i < categoryButtons.Length; i++) {
			UIButton btn = categoryButtons [i];
			// The delegate is found by method name, and parameters[0] carries the category's int,
			// so a click calls ChangeCategory with it. buttonCategoriesValue must be at least as
			// long as categoryButtons, or indexing it throws.
			EventDelegate functionToExecute = new EventDelegate (this, "ChangeCategory");
			functionToExecute.parameters [0].value = (int)buttonCategoriesValue [i];
			EventDelegate.Set (btn.onClick, functionToExecute);
		}

		for (int i = 0; i < wordCategoryButtons.Length; i++) {
			UIButton btn = wordCategoryButtons [i];
			// Same binding for word buttons; the bound value is the sub-category string, so
			// wordCategoryButtons must not outnumber buttonWordCategoriesValue.
			EventDelegate functionToExecute = new EventDelegate (this, "ChangeWordCategory");
			functionToExecute.parameters [0].value = buttonWordCategoriesValue [i];
			EventDelegate.Set (btn.onClick, functionToExecute);
		}

		ketCategory.text = TextManager.GetText ("SLIDE_INSTRUCTION", "");
		ketGantiGender.text = TextManager.GetText ("GANTI_GENDER_TXT", "");

		InventoryView.SetActive (false);
		ColorOptionsView.SetActive (false);
		OperationsView.SetActive (false);
        GenderView.SetActive(false);

		aturKataPanel.callbackVIP = VIPWarning;
		// Apply and Cancel on the skill panel hand back here; it then shows the saved stats again.
		charPanelController.SetCallback((data) => charPanelController.InitWithPlayerData(ApplicationManager.playerData));
		playerMock.InitWithData (ApplicationManager.playerData);
		originalColors [0] = ApplicationManager.playerData.skinColor;
		originalColors [1] = ApplicationManager.playerData.hairColor;
		originalColors [2] = ApplicationManager.playerData.pantsColor;
		realwalkingtime = walking_time;
	}

	public AnimationController headerAnimController;
	public AnimationController inventoryItemPanelAnimController;
	public AnimationController categoriesPanelAnimController;
	public CharPanelController charPanelController;
	public AturkataPanel aturKataPanel;
	GameObject currDialogWindow;

	/// <summary>
	/// Dialog callback: only Yes or OK wear currShopItem. It returns true for every answer.
	/// </summary>
	public bool WearItem(DialogButtonValue val)
	{
		if (val == DialogButtonValue.Yes || val == DialogButtonValue.OK) {
			ApplicationManager.WearItem(currShopItem.itemData);
		}
		return true;
	}

	/// <summary>
	/// Dialog callback that commits what playerMock shows. Hair, baju and face accessory are each
	/// worn only when the mock's id differs from playerData. The hair colour is copied directly,
	/// and then the UI moves to the main menu. Any answer other than Yes or OK changes nothing and
	/// stays here.
	/// </summary>
	public bool WearAllItemsAndExit(DialogButtonValue val)
	{
		if (val == DialogButtonValue.Yes || val == DialogButtonValue.OK) {

			if (playerMock.currHairId != ApplicationManager.playerData.hairID) {
				ApplicationManager.WearItem (ContentSettings.HairItemsCollection [playerMock.currHairId]);
			}

			if (playerMock.currBajuId != ApplicationManager.playerData.bodyID) {
				ApplicationManager.WearItem (ContentSettings.BajuItemsCollection [playerMock.currBajuId]);
			}

			if (playerMock.currFaceAccId != ApplicationManager.playerData.faceAccID) {
				// An empty face accessory id means none is worn: it maps to
				// ContentSettings.NoFaceAccItem, so FaceAccItemsCollection is looked up only with
				// a real id.
				if (!string.IsNullOrEmpty (playerMock.currFaceAccId)) {
					ApplicationManager.WearItem (ContentSettings.FaceAccItemsCollection [playerMock.currFaceAccId]);
				} else {
					ApplicationManager.WearItem (ContentSettings.NoFaceAccItem);
				}
			}

			if (playerMock.currHairColor != ApplicationManager.playerData.hairColor) {
				ApplicationManager.playerData.hairColor = playerMock.currHairColor;
			}

			Manager<UIManager>.GetInstance().TransitionToMainMenu();

		}

		return true;
	}

	/// <summary>
	/// Dialog callback: on Yes or OK it first puts the gender's default hair, the default body and
	/// no face accessory on playerMock. It then commits the differences the same way
	/// WearAllItemsAndExit does, but stays on this menu.
	/// </summary>
	public bool ResetPlayer(DialogButtonValue val)
	{
		if (val == DialogButtonValue.Yes || val == DialogButtonValue.OK) {
			playerMock.ChangeHair(ContentSettings.GetDefaultHair((GenderType)ApplicationManager.playerData.Gender), true);
			playerMock.ChangeBaju (ContentSettings.GetDefaultBody ());
			playerMock.ChangeFaceAcc (string.Empty);

			if (playerMock.currHairId != ApplicationManager.playerData.hairID) {
				ApplicationManager.WearItem (ContentSettings.HairItemsCollection [playerMock.currHairId]);
			}

			if (playerMock.currBajuId != ApplicationManager.playerData.bodyID) {
				ApplicationManager.WearItem (ContentSettings.BajuItemsCollection [playerMock.currBajuId]);
			}

			if (playerMock.currFaceAccId != ApplicationManager.playerData.faceAccID) {
				if (!string.IsNullOrEmpty (playerMock.currFaceAccId)) {
					ApplicationManager.WearItem (ContentSettings.FaceAccItemsCollection [playerMock.currFaceAccId]);
				} else {
					ApplicationManager.WearItem (ContentSettings.NoFaceAccItem);
				}
			}

			if (playerMock.currHairColor != ApplicationManager.playerData.hairColor) {
				ApplicationManager.playerData.hairColor = playerMock.currHairColor;
			}
		}
		return true;
	}

	/// <summary>
	/// Opens an OK/Cancel confirmation parented to this menu and sends the answer to ResetPlayer.
	/// currDialogWindow holds whichever dialog was opened last.
	/// </summary>
	public void TryToResetPlayer()
	{
		GameObject dialogWindow = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
		dialogWindow.transform.parent = this.transform;
		dialogWindow.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WEAR_CONFIRM_TITLE", ""), 
			TextManager.GetText("WEAR_RESET", ""),
			true,
			ResetPlayer,
			DialogButtonType.OK_CANCEL,
			null,null, DialogIconType.ICON_BOTTLE);

		currDialogWindow = dialogWindow;
	}

	public List<ShopItem> customItemList;
	public ShopItem currShopItem;
	/// <summary>
	/// Pressing an already selected item does nothing. Otherwise every listed item is deselected,
	/// this one is selected, and it is applied by its Category string to both playerMock and
	/// playerData at once. Save then runs even when the category matched none of the branches or
	/// playerMock was null.
	/// </summary>
	void OnCustomItemPress(ShopItem shopItem)
	{
		Debug.Log ("Pressed yoh!");
		if (!shopItem.bSelected) {
			ketCategory.text = TextManager.GetText("WEARITEM_INSTRUCTION", "");
			foreach(ShopItem si in customItemList)
			{
				si.Selected(false);
			}
			shopItem.Selected (true);

			if (shopItem.itemData.Category == InventoryCategoryType.BAJU.ToString ()) {
				if (playerMock != null) {
					playerMock.ChangeBaju (shopItem.itemData.ResourceId);
					ApplicationManager.playerData.bodyID = shopItem.itemData.ResourceId;
				}
			} else if (shopItem.itemData.Category == InventoryCategoryType.HAIR.ToString ()) {
				if (playerMock != null) {
					playerMock.ChangeHair (shopItem.itemData.ResourceId, true);
					ApplicationManager.playerData.hairID = shopItem.itemData.ResourceId;
					// The saved hair colour is applied again after swapping the hair, so the new
					// hair is drawn in the player's current colour.
					playerMock.ChangeHairColor(ApplicationManager.playerData.hairColor);
				}

			} else if (shopItem.itemData.Category == InventoryCategoryType.FACE_ACC.ToString ()) {
				if (playerMock != null) {
					playerMock.ChangeFaceAcc (shopItem.itemData.ResourceId);
					ApplicationManager.playerData.faceAccID = shopItem.itemData.ResourceId;
				}
			}

			
			Manager<PersistenceManager>.GetInstance ().Save ();
		}
	}

	
	/// <summary>
	/// The colour is always previewed on playerMock. For a VIP colour and a non-pro player it is
	/// not written to playerData or originalColors and nothing is saved; the VIP_ONLY note appears
	/// instead. HAIR maps to hair colour, FACE_ACC to skin colour and BAJU to pants colour; other
	/// categories change nothing.
	/// </summary>
	void OnColorPress(string colorId)
	{
		bool bModifiable = true;

		if (ContentSettings.IsColorVIP (colorId) && !ApplicationManager.isPlayerPro ()) {
			ketPilihanColor.text = TextManager.GetText ("VIP_ONLY", "");
			bModifiable = false;
		} else {
			ketPilihanColor.text = "";
		}

		if (currCategory == InventoryCategoryType.HAIR) {
			playerMock.ChangeHairColor (colorId);
			if (bModifiable) {
				// Updating originalColors as well means a later OnExit falls back to this latest
				// allowed colour, not the one saved at Start.
				ApplicationManager.playerData.hairColor = originalColors [1] = colorId;
			}
		} else if (currCategory == InventoryCategoryType.FACE_ACC) {
			playerMock.ChangeSkinColor (colorId);
			if (bModifiable) {
				ApplicationManager.playerData.skinColor = originalColors [0] = colorId;
			}
		} else if (currCategory == InventoryCategoryType.BAJU) {
			playerMock.ChangePantsColor (colorId);
			if (bModifiable) {
				ApplicationManager.playerData.pantsColor = originalColors [2] = colorId;
			}
		}

		if (bModifiable) {
			Manager<PersistenceManager>.GetInstance ().Save ();
		}
	}

	/// <summary>
	/// Opens the character select window. Its callback, OnCharSelected, switches gender in
	/// ApplicationManager and rebuilds the preview from playerData.
	/// </summary>
	public void OnGenderSelectPress()
	{
		GameObject charSelectWindow = Instantiate(CharSelectPrefab);
		CharSelect charSelect = charSelectWindow.GetComponent<CharSelect> ();
		charSelect.callback = OnCharSelected;
	}

	void OnCharSelected(int gender)
	{
		ApplicationManager.SwitchGender (gender);
		playerMock.InitWithData (ApplicationManager.playerData);
	}

	/// <summary>
	/// Destroys the previous item objects and asks ContentSettings for currCategory's items. Only
	/// items whose Gender is ALL or the player's gender are kept. n counts only kept items, so
	/// filtered entries leave no gaps in the layout. The collider and snap settings are then sized
	/// from n.
	/// </summary>
	void RefreshItemList()
	{
		NGUITools.DestroyChildren (customItemPanel.transform);
		customItemPanel.GetComponent<UIScrollView> ().ResetPosition ();
		List<ItemTypeData> itemsData = ContentSettings.GetItemsDataFromInventory (currCategory);
		int n = 0;
		customItemList.Clear ();
		int totalWidth = 0;
		foreach (ItemTypeData itemData in itemsData) {
			if ((itemData.Gender == GenderType.ALL.ToString()) || (itemData.Gender == ((GenderType)ApplicationManager.playerData.Gender).ToString()))
			{//bisa dipakai
				GameObject itemGO = Instantiate (shopItemPrefab);

				itemGO.GetComponent<ShopItem> ().SetItem (itemData, true, false);
				itemGO.transform.parent = customItemPanel.transform;

				// Items are laid out in pages of 6, each page 3 columns by 2 rows of 170 units,
				// and pages sit side by side. For example, n=7 gives slot=1 and page=1, so x =
				// 1*170 + 3*170*1 = 680 and y = 0.
				int slot = n % (6);
				int page = (int)Mathf.Floor(n / 6f);
				itemGO.transform.localPosition = new Vector3 ((slot%COLUMN) * PANEL_WIDTH + (COLUMN * PANEL_WIDTH * page), -PANEL_WIDTH * (Mathf.Floor ((slot) / COLUMN)), 0);
				itemGO.transform.localScale = new Vector3 (1, 1);

				UIEventTrigger trigger = itemGO.GetComponent<UIEventTrigger> ();
				EventDelegate functionToExecute = new EventDelegate (this, "OnCustomItemPress");
				// Each item's press delegate carries its own ShopItem, so OnCustomItemPress knows
				// which one was pressed.
				functionToExecute.parameters [0].value = itemGO.GetComponent<ShopItem> ();
				EventDelegate.Set (trigger.onPress, functionToExecute);
				customItemList.Add (itemGO.GetComponent<ShopItem> ());
				n++;
			}
		}
		// Width covers whole pages. For example, n=7 gives ceil(7/6)=2 pages, so 2*510=1020.
		totalWidth = (int)(Mathf.Ceil(n/6f)* COLUMN * PANEL_WIDTH);
		customItemPanel.GetComponent<BoxCollider> ().size = new Vector3 (totalWidth, PANEL_WIDTH * 2);
		// With n=7 the collider is 1020 by 340, centred at x = 180 + (1020-510)/2 = 435.
		customItemPanel.GetComponent<BoxCollider> ().center = new Vector3 (180 + (totalWidth - (COLUMN * PANEL_WIDTH))/2, -95);

		customItemPanel.GetComponent<UIDragScrollView>().bAutoSnap = true;
		// snapMax is the offset where the last page starts: n=7 gives floor(6/6)*510=510, and n=6
		// gives 0.
		customItemPanel.GetComponent<UIDragScrollView>().snapMax = (int)(((Mathf.Floor((n-1)/6f)) * COLUMN * PANEL_WIDTH));
		customItemPanel.GetComponent<UIDragScrollView>().snapValue = (int)(COLUMN * PANEL_WIDTH);
	}

    

	/// <summary>
	/// Rebuilds the colour strip for currCategory from ContentSettings.GetColorList. It activates
	/// ColorOptionsView itself, and each swatch's press sends its colour id to OnColorPress.
	/// </summary>
	void SetColorOptions()
	{
		ColorOptionsView.SetActive (true);
		NGUITools.DestroyChildren (colorPanel.transform);
		colorPanel.GetComponent<UIScrollView> ().ResetPosition ();
		Dictionary<string, Color> colorChoices = ContentSettings.GetColorList (currCategory);

		// For example, 6 colours give (6-4)*90=180. With 4 or fewer the value is 0 or negative,
		// and dragging is switched off below.
		float dragMaxWidth = (colorChoices.Count - 4)*COLOR_PANEL_WIDTH;   //yg 4 itu jumlah color panel to show at once

		foreach (string key in colorChoices.Keys) {
			GameObject itemGO = Instantiate (colorPanelPrefab);
			itemGO.transform.parent = colorPanel.transform;
			itemGO.GetComponent<ColorItem> ().SetColor (key, colorChoices [key], ContentSettings.IsColorVIP(key));

			// The ColorItem's dragger and the UIDragScrollView on the swatch root get the same
			// scroll view and snap settings, so a drag on either moves the strip in 90-unit steps.
			UIDragScrollView uidragscroll = itemGO.GetComponent<ColorItem>().dragger;
			uidragscroll.scrollView = colorPanel.GetComponent<UIScrollView>();
			uidragscroll.bAutoSnap = true;
			uidragscroll.bSnapHorz = true;
			uidragscroll.snapValue = (int)COLOR_PANEL_WIDTH;
			uidragscroll.snapMax = (int)dragMaxWidth;

			UIDragScrollView dragger = itemGO.GetComponent<UIDragScrollView> ();
			dragger.scrollView = colorPanel.GetComponent<UIScrollView>();
			dragger.bAutoSnap = true;
			dragger.bSnapHorz = true;
			dragger.snapValue = (int)COLOR_PANEL_WIDTH;
			dragger.snapMax = (int)dragMaxWidth;
			if (dragMaxWidth <= 0) {
				dragger.enabled = false;
				uidragscroll.enabled = false;
			}

			UIEventTrigger trigger = itemGO.GetComponent<UIEventTrigger> ();
			EventDelegate functionToExecute = new EventDelegate (this, "OnColorPress");
			functionToExecute.parameters [0].value = key;
			EventDelegate.Set (trigger.onPress, functionToExecute);


		}
		// The grid is repositioned before the scroll view resets, so the reset uses the new swatch
		// layout.
		colorPanel.GetComponent<UIGrid> ().Reposition ();
		colorPanel.GetComponent<UIScrollView> ().ResetPosition ();

		// Only these three categories set a hint; for any other, ketPilihanCategory keeps its
		// earlier text.
		if (currCategory == InventoryCategoryType.HAIR) {
			ketPilihanCategory.text = TextManager.GetText ("KETPILIHAN_WARNAHAIR", "");
		}
		if (currCategory == InventoryCategoryType.FACE_ACC) {
			ketPilihanCategory.text = TextManager.GetText ("KETPILIHAN_WARNAKULIT", "");
		}
		if (currCategory == InventoryCategoryType.BAJU) {
			ketPilihanCategory.text = TextManager.GetText ("KETPILIHAN_WARNACELANA", "");
		}
	}

	/// <summary>
	/// Turns on the "Selected" child only on the button whose value equals cat, so every category
	/// button needs a child of that name. It then rebuilds the item list for every category, hides
	/// all views and re-enables the ones the category uses.
	/// </summary>
	public void ChangeCategory(int cat)
	{
		for (int i = 0; i < categoryButtons.Length; i++) {
			if (((int)buttonCategoriesValue [i]) == cat) {
				categoryButtons [i].gameObject.transform.FindChild ("Selected").gameObject.SetActive (true);
			} else {
				categoryButtons [i].gameObject.transform.FindChild ("Selected").gameObject.SetActive (false);
			}
		}	
		currCategory = (InventoryCategoryType)cat;

		RefreshItemList ();
		WordsInputView.SetActive (false);
		ColorOptionsView.SetActive (false);
		InventoryView.SetActive (false);
		OperationsView.SetActive (false);
		StatsView.SetActive (false);
        GenderView.SetActive(false);
        KategoriKataView.SetActive(false);

		// Default hint before the switch: SKILLS clears it, WORDS replaces it, and the colour
		// categories replace it through SetColorOptions.
		ketPilihanCategory.text = TextManager.GetText ("SIMPAN_PERUBAHAN", "");
		ketPilihanColor.text = "";

		switch (currCategory) {
		case InventoryCategoryType.HAIR:
			categoryHeader.text = TextManager.GetText ("INVENTORYHAIR_HEADER", "");
			ketCategory.text = TextManager.GetText ("INVENTORYHAIR_DETAILS", "");
            ColorOptionsView.SetActive(true);
            InventoryView.SetActive(true);
            SetColorOptions ();
			break;
		case InventoryCategoryType.FACE_ACC:
			categoryHeader.text = TextManager.GetText ("INVENTORYFACEACC_HEADER", "");
			ketCategory.text = TextManager.GetText ("INVENTORYFACEACC_DETAILS", "");
			ColorOptionsView.SetActive (true);
			charPanelController.InitWithPlayerData(ApplicationManager.playerData);
			SetColorOptions ();
			InventoryView.SetActive (true);
			break;
		case InventoryCategoryType.WORDS:
            // WORDS always opens on the first word sub-category, buttonWordCategoriesValue[0].
            categoryHeader.text = TextManager.GetText("INVENTORYWORDS_HEADER" + buttonWordCategoriesValue[0], "");
		    if (!ApplicationManager.isPlayerPro())
            {
                ketCategory.text = TextManager.GetText("PRO_RESTRICTIONS", "");
            }
            else
            {
                ketCategory.text = TextManager.GetText("INVENTORYWORDS_DETAILS", "");
            }
            
            ketPilihanCategory.text = TextManager.GetText("KETPILIHAN_KATA", "");
            KategoriKataView.SetActive(true);
            WordsInputView.SetActive(true);
            aturKataPanel.InitWords(buttonWordCategoriesValue[0]);
            break;
		case InventoryCategoryType.BAJU:
			categoryHeader.text = TextManager.GetText ("INVENTORYBAJU_HEADER", "");
			ketCategory.text = TextManager.GetText ("INVENTORYBAJU_DETAILS", "");
			InventoryView.SetActive (true);
			SetColorOptions ();
			break;
		case InventoryCategoryType.LAIN2:
			categoryHeader.text = TextManager.GetText ("INVENTORYLAIN2_HEADER", "");
			ketCategory.text = TextManager.GetText ("INVENTORYLAIN2_DETAILS", "");
			InventoryView.SetActive (true);
			OperationsView.SetActive (true);
			break;
		case InventoryCategoryType.SKILLS:
			categoryHeader.text = TextManager.GetText ("INVENTORYSKILLS_HEADER", "");
			ketCategory.text = TextManager.GetText ("INVENTORYSKILLS_DETAILS", "");
			ketPilihanCategory.text = "";
			StatsView.SetActive (true);
            GenderView.SetActive(true);
            break;
		}
	}

    /// <summary>
    /// Builds the header key by appending cat; for example, "HAPPY" gives
    /// "INVENTORYWORDS_HEADERHAPPY". The word panel is then loaded for that sub-category.
    /// </summary>
    void ChangeWordCategory(string cat)
    {
        categoryHeader.text = TextManager.GetText("INVENTORYWORDS_HEADER" + cat, "");
        aturKataPanel.InitWords(cat);
    }

	/// <summary>
	/// Set by the arrow handlers just before a tween starts: 1 moves the content right toward x=0,
	/// and -1 moves it left. destX is the target shared by both tween coroutines.
	/// </summary>
	int slideDir;
	float destX;

	/// <summary>
	/// Works out a page-aligned target, moves 1/20 of the distance per frame, then lands exactly on
	/// destX. For example, with xSlide=510, xStart=-510 and slideDir 1 give destX=0, while xStart=0
	/// and slideDir -1 give destX=-510.
	/// </summary>
	public IEnumerator TweenSnap()
	{
		UIScrollView mScroll = customItemPanel.GetComponent<UIScrollView> ();
		bool bSlide = true;
		float xStart = mScroll.transform.localPosition.x;
		if (bSlide) {
			float xSlide = PANEL_WIDTH * COLUMN;
			if (slideDir > 0) {
				destX =  - Mathf.Floor(Mathf.Abs (xStart+xSlide)/xSlide) * xSlide;
			} else {
				destX =  - Mathf.Floor(Mathf.Abs (xStart-xSlide)/xSlide) * (xSlide);
				// Keeps the last page from going past the content. For example, with bounds 900
				// wide and destX=-510, the excess is 510+510-900=120, so destX becomes -390.
				if (Mathf.Abs (destX) + xSlide > mScroll.bounds.size.x) {
					destX += Mathf.Abs(destX) + xSlide -  (mScroll.bounds.size.x);
				}
			}
		}

		// The step is fixed from the starting distance, and its sign chooses which loop runs.
		float dX = (destX - mScroll.transform.localPosition.x) / 20;
		if (dX < 0) {
			while (mScroll.transform.localPosition.x > destX) {
				mScroll.MoveRelative (new Vector3 (dX, 0));
				yield return null;
			}
			// The last frame step can overshoot; this move sets x exactly to destX.
			mScroll.MoveRelative (new Vector3 (destX - mScroll.transform.localPosition.x, 0));
		} else {
			while (mScroll.transform.localPosition.x < destX) {
				mScroll.MoveRelative (new Vector3 (dX, 0));
				yield return null;
			}
			mScroll.MoveRelative (new Vector3 (destX - mScroll.transform.localPosition.x, 0));
		}
	}

	/// <summary>
	/// Passed as the end callback of the item panel's slide-out in OnExit, so the panels are hidden
	/// after the animation.
	/// </summary>
	public void Deactivate()
	{
		inventoryItemPanelAnimController.gameObject.SetActive (false);
		categoriesPanelAnimController.gameObject.SetActive (false);
		headerAnimController.gameObject.SetActive (false);
	}

	public void Activate()
	{
		inventoryItemPanelAnimController.gameObject.SetActive (true);
		categoriesPanelAnimController.gameObject.SetActive (true);
		headerAnimController.gameObject.SetActive (true);
	}
    
	/// <summary>
	/// Set as aturKataPanel.callbackVIP. The dialog appears only for non-pro players, with the
	/// category appended to the message key, and Yes opens the VIP offer window.
	/// </summary>
	public void VIPWarning(string category)
	{
		if (!ApplicationManager.isPlayerPro ()) {
			GameObject dialogWindow = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			dialogWindow.transform.parent = this.transform;
			dialogWindow.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("VIP_WARNING", ""), 
				TextManager.GetText("VIP_WARNING_" + category, ""),
				false,
				(x)=>{
					if (x == DialogButtonValue.Yes){
						GameObject vipOfferWindow = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.VIP_OFFER]);
						vipOfferWindow.transform.parent = this.transform;
					}
					return true;
				},
				DialogButtonType.YES_NO,
				null,null, DialogIconType.ICON_VIP);

			currDialogWindow = dialogWindow;
		}
	}

	/// <summary>
	/// bExitSelesai goes true only when the avatar-hide callback runs. For a non-pro player, each
	/// VIP colour still on playerMock sets playerData back to originalColors. Without bForce it
	/// returns false and the dialog decides: No runs the slide-out, and Yes opens the VIP offer and
	/// stays. With bForce the dialog still opens, but the exit continues at once and No does
	/// nothing more.
	/// </summary>
	public override bool OnExit(bool bForce = false)
	{
		bExitSelesai = false;
		bool needWarning = false;

		//kasih warning kok, kalo warna kulit, warna rambut, atau warna celana yg dipilih adalah warna VIP
		if (!ApplicationManager.isPlayerPro ()) {
			if (ContentSettings.IsColorVIP(playerMock.currSkinColor)){				
				ApplicationManager.playerData.skinColor = originalColors[0];
				needWarning = true;
			}
			if (ContentSettings.IsColorVIP(playerMock.currHairColor)){				
				ApplicationManager.playerData.hairColor = originalColors[1];
				needWarning = true;
			}
			if (ContentSettings.IsColorVIP(playerMock.currPantsColor)){				
				ApplicationManager.playerData.pantsColor = originalColors[2];
				needWarning = true;
			}
		}

		if (needWarning) {
			GameObject dialogWindow = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			dialogWindow.transform.parent = this.transform;
			dialogWindow.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("VIP_WARNING", ""), 
				TextManager.GetText("VIP_WARNING_COLOR", ""),
				false,
				(x)=>{
					if (x == DialogButtonValue.No){
						if (!bForce) {
							// The mock is rebuilt from the restored playerData, so the VIP colours
							// disappear before the avatar is hidden.
							playerMock.InitWithData(ApplicationManager.playerData);
							ShowHideAvatar(false, () => { bExitSelesai = true;}, true);

							categoriesPanelAnimController.SetAnimState ("slideOutLeftToRight", true, null);
							inventoryItemPanelAnimController.SetAnimState ("slideOutRightToLeft", true, Deactivate);
							headerAnimController.SetAnimState ("header_slideup", true);
							ketPilihanCategory.text = "";
							OperationsView.SetActive (false);
                            KategoriKataView.SetActive(false);
                            ColorOptionsView.SetActive(false);
                            GenderView.SetActive(false);

							lokerBG.GetComponentInChildren<AnimationController> ().SetAnimState ("loker_slideup", true, null);
						}
					} else {
						GameObject vipOfferWindow = Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.VIP_OFFER]);
						vipOfferWindow.transform.parent = this.transform;
					}
					return true;
				},
				DialogButtonType.YES_NO,
				null,null, DialogIconType.ICON_VIP);

			currDialogWindow = dialogWindow;

			if (!bForce) {
				return false;
			}
		}


		ShowHideAvatar(false, () => { bExitSelesai = true;}, true);
		categoriesPanelAnimController.SetAnimState ("slideOutLeftToRight", true, null);
		inventoryItemPanelAnimController.SetAnimState ("slideOutRightToLeft", true, Deactivate);
		headerAnimController.SetAnimState ("header_slideup", true);
		ketPilihanCategory.text = "";
		OperationsView.SetActive (false);
        KategoriKataView.SetActive(false);
        ColorOptionsView.SetActive(false);
        GenderView.SetActive(false);

		lokerBG.GetComponentInChildren<AnimationController> ().SetAnimState ("loker_slideup", true, null);
		return true;
	}

	/// <summary>
	/// Runs after the walk: the mock is flipped with x scale -1, the char panel may animate, the
	/// on-character button, label and avatar background are hidden, and the avatar is shown or
	/// hidden according to bShowAvatar.
	/// </summary>
	protected override void DoSomethingAfterWalk()
	{
		playerMock.gameObject.transform.localScale = new Vector3 (-1,1);
		charPanelController.bCanAnim = true;
		buttonOnCharacter.gameObject.SetActive (false);
		labelOnChar.gameObject.SetActive (false);
		SetAvatarBGVisible (false);
		ShowHideAvatar (bShowAvatar);
	}

	/// <summary>
	/// Always opens on SKILLS. The walk starts only when the anchor is more than 0.1 from
	/// PLAYERMOCK_PLACEX. For example, realwalkingtime 40 gives 60 when the anchor is left of
	/// viewport x -0.1, and 40 otherwise.
	/// </summary>
	public override bool OnEnter()
	{
		Activate ();
		ChangeCategory ((int)InventoryCategoryType.SKILLS);
        inventoryItemPanelAnimController.SetAnimState ("slideInLeftToRight", true);
		categoriesPanelAnimController.SetAnimState ("slideInRightToLeft", true);
		headerAnimController.gameObject.GetComponentInChildren<UILabel> ().text = TextManager.GetText ("CUSTOMIZATION_", "");
		headerAnimController.SetAnimState ("header_slidedown", true);
		charPanelController.InitWithPlayerData (ApplicationManager.playerData);
		labelOnChar.gameObject.SetActive (false);
		playerMockAnchor.gameObject.transform.localScale = new Vector3 (1, 1);
		if (playerMockAnchor != null) {
			if (Mathf.Abs (playerMockAnchor.x - PLAYERMOCK_PLACEX) > 0.1) {
				walking_time = realwalkingtime;
				if (playerMockAnchor.x < Camera.main.ViewportToWorldPoint (new Vector3 (-0.1f, 0)).x) {
					walking_time = Mathf.RoundToInt (realwalkingtime*1.5f);
				}
                // Started by name, so StopCoroutine("DoWalkToPlace") can stop it.
                StartCoroutine("DoWalkToPlace");
			}

		}
        
		headerAnimController.SetAnimState ("header_slidedown", true);
		// The locker background is placed at the avatar's target x before it slides down.
		lokerBG.x = PLAYERMOCK_PLACEX;
		lokerBG.GetComponentInChildren<AnimationController> ().SetAnimState ("loker_slidedown", true);
		return true;
	}
    
	/// <summary>
	/// Scrolls one page back, only when the content is past the first page (x below 0).
	/// </summary>
	public void OnPressLeft()
	{
		slideDir = 1;
		UIScrollView mScroll = customItemPanel.GetComponent<UIScrollView> ();
		if (mScroll.transform.localPosition.x < 0) {
			StartCoroutine ("TweenSnap");
		}
	}

	public void OnPressRight()
	{
		slideDir = -1;
		UIScrollView mScroll = customItemPanel.GetComponent<UIScrollView> ();
		// The limit is the last page's offset: 13 children give floor(12/6)*510=1020, so right
		// works while x > -1020.
		if (mScroll.transform.localPosition.x > -(int)(Mathf.Floor((mScroll.transform.childCount-1)/6f) * COLUMN * PANEL_WIDTH)) {
			StartCoroutine ("TweenSnap");
		}
	}

	/// <summary>
	/// Same as OnPressLeft for the colour strip: it moves one swatch back only when x is below 0.
	/// </summary>
	public void OnColorPressLeft()
	{
		slideDir = 1;
		UIScrollView mScroll = colorPanel.GetComponent<UIScrollView> ();
		if (mScroll.transform.localPosition.x < 0) {
			StartCoroutine ("TweenSnapColor");
		}
	}

	public void OnColorPressRight()
	{
		slideDir = -1;
		UIScrollView mScroll = colorPanel.GetComponent<UIScrollView> ();
		// Right is allowed only when there are more than 4 swatches, and x has not reached the last
		// offset of (count-4)*90.
		if (mScroll.transform.localPosition.x > -(int)(Mathf.Floor((mScroll.transform.childCount-4)) * COLOR_PANEL_WIDTH) 
			&&
			(mScroll.transform.childCount > 4)) {
			StartCoroutine ("TweenSnapColor");
		}
	}

	/// <summary>
	/// Same tween as TweenSnap, but the step is one 90-unit swatch and there is no bounds clamp;
	/// OnColorPressRight checks the limit first. For example, xStart=-90 gives destX=0 for slideDir
	/// 1 and -180 for -1.
	/// </summary>
	public IEnumerator TweenSnapColor()
	{
		UIScrollView mScroll = colorPanel.GetComponent<UIScrollView> ();
		bool bSlide = true;
		float xStart = mScroll.transform.localPosition.x;
		if (bSlide) {
			float xSlide = COLOR_PANEL_WIDTH;
			if (slideDir > 0) {
				destX =  - Mathf.Floor(Mathf.Abs (xStart+xSlide)/xSlide) * xSlide;
			} else {
				destX =  - Mathf.Floor(Mathf.Abs (xStart-xSlide)/xSlide) * xSlide;
			}
		}

		float dX = (destX - mScroll.transform.localPosition.x) / 20;
		if (dX < 0) {
			while (mScroll.transform.localPosition.x > destX) {
				mScroll.MoveRelative (new Vector3 (dX, 0));
				yield return null;
			}
			// Removes the overshoot of the last step so the strip ends on a swatch boundary.
			mScroll.MoveRelative (new Vector3 (destX - mScroll.transform.localPosition.x, 0));
		} else {
			while (mScroll.transform.localPosition.x < destX) {
				mScroll.MoveRelative (new Vector3 (dX, 0));
				yield return null;
			}
			mScroll.MoveRelative (new Vector3 (destX - mScroll.transform.localPosition.x, 0));
		}
	}
}
