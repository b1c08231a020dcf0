// The main menu scene's own screens (MAIN_MENU, SHOP, CUSTOM, MULTI) and what every screen shares:
// UIManager with the player's mock (on its anchor), the coin display and the screens by MenuType;
// UIRepository with the dialog prefabs in UIType order. Runs last, so UIManager gets the screens the
// other builders put in Screens. The screens start hidden; UIManager shows the one it enters.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildMenuScreens()
	{
		Add<Camera>("Camera").tag = "MainCamera";
		AddUIRepository();
		GameObject shopItem = ShopItemPrefab();

		var ui = Add<UIManager>("UIManager");
		CScreenObject anchor = Add<CScreenObject>("playerMockAnchor");
		UnityEngine.Object.DestroyImmediate(ui.playerMock.gameObject);
		ui.playerMock = UnityEngine.Object.Instantiate(CharacterPrefab()).GetComponent<Player>();
		ui.playerMock.name = "playerMock";
		ui.playerMock.transform.SetParent(anchor.transform, false);

		// The main menu: three mode buttons, each splitting into two (labelButtons order), the endless
		// button, the customize button on the mock, the offer banner and the badges.
		var main = Add<MainUI>("MainUI");
		Screens[MenuType.MAIN_MENU] = main;
		Transform kejuaraan = main.btnKejuaraanAnimController.transform, multi = main.btnMultiAnimController.transform, crib = main.btnShopAnimController.transform;
		main.labelButtons = new[] {
			Button("btnKejuaraan", kejuaraan, main, "OnKejuaraanClick"),
			Button("btnMulti", multi, main, "OnMultiplayerClick"),
			Button("btnCrib", crib, main, "OnShopNCribClick"),
			Button("btnPvp", multi, ui, "ChangeMenu", MenuType.MULTI),
			Button("btnTournament", multi, ui, "ChangeMenu", MenuType.MULTI),
			Button("btnNational", kejuaraan, ui, "ChangeMenu", MenuType.KEJUARAAN),
			Button("btnWorld", kejuaraan, ui, "ChangeMenu", MenuType.WORLD_SERIES),
			Button("btnMyCrib", crib, ui, "ChangeMenu", MenuType.ROOM),
			Button("btnShop", crib, ui, "ChangeMenu", MenuType.SHOP),
		}.Select(b => b.GetComponentInChildren<UILabel>()).ToArray();
		Button("btnEndless", main.transform, main, "OnEndlessClick");
		main.multiplayerCounterLabel.transform.SetParent(main.multiplayerCounter.transform, false);
		main.notificationPic = new[] { Obj("giftPic", main.myCribNotification.transform), Obj("furniturePic", main.myCribNotification.transform) };
		main.subMenu.gameObject.AddComponent<UIButton>();
		main.subMenu.icon = Enum.GetNames(typeof(SubRotatorType)).Select(n => Obj(n, main.subMenu.transform)).ToArray();
		main.pointerPrefab = Prefab<CScreenObject>("pointer", p => p.gameObject.AddComponent<AnimationController>());

		// The shop: category tabs (ShopCategoryType order), the item pages, the buy flow's dialogs.
		var shop = Add<ShopUI>("ShopUI");
		Screens[MenuType.SHOP] = shop;
		shop.shopItemList = new List<ShopItem>();
		shop.shopItemPrefab = shopItem;
		Transform shopPanel = shop.shopItemPanelAnimController.transform;
		ScrollPanel(shop.shopItemPanel, shopPanel);
		Add<UILabel>("headerLabel", shop.headerAnimController.transform);
		shop.categoryHeader.transform.SetParent(shop.headerAnimController.transform, false);
		shop.ket1.transform.SetParent(shopPanel, false);
		shop.ket2.transform.SetParent(shopPanel, false);
		shop.categoryButtons = new[] { "tabHair", "tabCoin", "tabFaceAcc", "tabBaju", "tabLain2" }.Select(n => Tab(n, shop.categoriesPanelAnimController.transform)).ToArray();
		Button("btnLeft", shopPanel, shop, "OnPressLeft");
		Button("btnRight", shopPanel, shop, "OnPressRight");

		// The locker: category tabs (SKILLS, WORDS, HAIR, FACE_ACC, BAJU, LAIN2) and their views.
		var locker = Add<CustomizationUI>("CustomizationUI");
		Screens[MenuType.CUSTOM] = locker;
		locker.PLAYERMOCK_PLACEX = 200;
		locker.shopItemPrefab = shopItem;
		locker.colorPanelPrefab = Prefab<ColorItem>("ColorItem", c =>
		{
			c.gameObject.AddComponent<UI2DSprite>();
			c.gameObject.AddComponent<UIDragScrollView>();
			c.gameObject.AddComponent<UIEventTrigger>();
		});
		locker.CharSelectPrefab = GenderSelectPrefab();
		locker.lokerBG.gameObject.AddComponent<AnimationController>();
		Add<UILabel>("headerLabel", locker.headerAnimController.transform);
		locker.categoryHeader.transform.SetParent(locker.headerAnimController.transform, false);
		locker.categoryButtons = new[] { "tabSkills", "tabWords", "tabHair", "tabFaceAcc", "tabBaju", "tabLain2" }.Select(n => Tab(n, locker.categoriesPanelAnimController.transform)).ToArray();
		Transform inventory = locker.InventoryView.transform;
		inventory.SetParent(locker.inventoryItemPanelAnimController.transform, false);
		ScrollPanel(locker.customItemPanel, inventory);
		Button("btnLeft", inventory, locker, "OnPressLeft");
		Button("btnRight", inventory, locker, "OnPressRight");
		Transform colors = locker.ColorOptionsView.transform;
		locker.colorPanel.transform.SetParent(colors, false);
		locker.colorPanel.AddComponent<UIScrollView>();
		locker.colorPanel.AddComponent<UIGrid>().cellWidth = 90;
		locker.ketPilihanColor.transform.SetParent(colors, false);
		Button("btnColorLeft", colors, locker, "OnColorPressLeft");
		Button("btnColorRight", colors, locker, "OnColorPressRight");
		Button("btnReset", locker.OperationsView.transform, locker, "TryToResetPlayer");
		locker.wordCategoryButtons = new[] { "btnHit", "btnHappy", "btnSad" }.Select(n => Button(n, locker.KategoriKataView.transform)).ToArray();
		AturkataPanel words = locker.aturKataPanel;
		words.transform.SetParent(locker.WordsInputView.transform, false);
		words.wordInput = Enumerable.Range(0, 3).Select(i =>
		{
			UILabel word = Add<UILabel>("word" + i, words.transform);
			word.gameObject.AddComponent<UIInput>();
			return word;
		}).ToArray();
		Button("btnSaveWords", words.transform, words, "UpdateWords");
		locker.genderButton.transform.SetParent(locker.GenderView.transform, false);
		EventDelegate.Set(locker.genderButton.onClick, new EventDelegate(locker, "OnGenderSelectPress"));
		locker.ketGantiGender.transform.SetParent(locker.GenderView.transform, false);

		// The skill points: one slider per stat, buy a point, apply or cancel.
		CharPanelController skills = locker.charPanelController;
		skills.transform.SetParent(locker.StatsView.transform, false);
		UnityEngine.Object.DestroyImmediate(skills.player.gameObject);
		skills.player = ui.playerMock;
		foreach (var (slider, method) in new[] { (skills.powerSlider, "OnPowerChange"), (skills.speedSlider, "OnSpeedChange"),
			(skills.aggresiveSlider, "OnAggresiveChange"), (skills.accuracySlider, "OnAccuracyChange") })
			EventDelegate.Set(slider.onChange, new EventDelegate(skills, method));
		skills.propertiesLabel = new[] { "speedLabel", "powerLabel", "aggresiveLabel", "accuracyLabel" }.Select(n => Add<UILabel>(n, skills.transform)).ToArray();
		EventDelegate.Set(skills.buttonApply.onClick, new EventDelegate(skills, "OnApplyAndClose"));
		EventDelegate.Set(skills.buttonCancel.onClick, new EventDelegate(skills, "OnCancelAndClose"));
		skills.labelSave.transform.SetParent(skills.buttonApply.transform, false);
		skills.labelBatal.transform.SetParent(skills.buttonCancel.transform, false);
		Button("btnAddSkillPoint", skills.transform, skills, "OnAddSkillPoints");

		// The multiplayer screen: the ranked cards of the player and the friends, the match cards.
		var pvp = Add<MultiplayerUI>("MultiplayerUI");
		Screens[MenuType.MULTI] = pvp;
		UnityEngine.Object.DestroyImmediate(pvp.rankCardPrefab.gameObject);
		UnityEngine.Object.DestroyImmediate(pvp.matchCardPrefab.gameObject);
		pvp.rankCardPrefab = HeadDisplayRankPrefab().GetComponent<HeadDisplayRank>();
		pvp.matchCardPrefab = HeadDisplayUIPrefab().GetComponent<HeadDisplayUI>();

		// Every screen (the others' too) shares the mock; each gets its avatar background and back
		// button, and its customize button on the mock leads to the locker.
		ui.menus = new UIMenu[Enum.GetValues(typeof(MenuType)).Length];
		foreach (var screen in Screens) ui.menus[(int)screen.Key] = screen.Value;
		foreach (UIMenu m in Screens.Values.Distinct())
		{
			UnityEngine.Object.DestroyImmediate(m.playerMock.gameObject);
			UnityEngine.Object.DestroyImmediate(m.playerMockAnchor.gameObject);
			m.playerMock = ui.playerMock;
			m.playerMockAnchor = anchor;
			UnityEngine.Object.DestroyImmediate(m.pointer);
			if (m.avatarBG.transform.Find("avatarbg") == null)
				Obj("VIPAvatarBG", Add<UI2DSprite>("avatarbg", m.avatarBG.transform).transform);
			Add<UIWidget>("shield", m.avatarBG.transform.Find("avatarbg/VIPAvatarBG"));
			if (m.avatarBG.GetComponent<UIPanel>() == null) m.avatarBG.AddComponent<UIPanel>();
			m.buttonOnCharacter.transform.SetParent(m.buttonOnCharAnchor.transform, false);
			Wire(m.buttonOnCharacter, ui, "ChangeMenu", MenuType.CUSTOM);
			if (m.transform.Find("btnBack") == null) Button("btnBack", m.transform, ui, "TransitionToMainMenu");
			m.gameObject.SetActive(false);
		}
	}

	// UIRepository with the dialog prefabs, indexed as UIType (the match scene holds one too).
	public static UIRepository AddUIRepository()
	{
		var repo = Add<UIRepository>("UIRepository");
		repo.UICollection = new GameObject[Enum.GetValues(typeof(UIType)).Length];
		repo.UICollection[(int)UIType.COMMON_DIALOGWINDOW] = Prefab<CustomizableDialogWindow>("DialogWindow", d =>
		{
			d.gameObject.AddComponent<UIPanel>();
			d.iconCollections = Enum.GetNames(typeof(DialogIconType)).Select(n => Prefab<UI2DSprite>(n)).ToArray();
			foreach (UIButton b in new[] { d.buttonL, d.buttonR, d.buttonMid }) Add<UILabel>(b.name + "Label", b.transform);
		});
		repo.UICollection[(int)UIType.INGAME_MENU] = Prefab<InGameMenu>("InGameMenu", m =>
		{
			m.gameObject.AddComponent<UIPanel>();
			foreach (UIButton b in new[] { m.buttonKeluar, m.buttonConfig, m.buttonResume }) Add<UILabel>(b.name + "Label", b.transform);
		});
		repo.UICollection[(int)UIType.CONFIG_MENU] = Prefab<ConfigMenu>("ConfigMenu", c =>
		{
			c.gameObject.AddComponent<UIPanel>();
			foreach (Component part in new Component[] { c.sliderMusic, c.sliderSFX, c.buttonClose }) Add<UILabel>(part.name + "Label", part.transform);
		});
		repo.UICollection[(int)UIType.TOURNEY_RESULT] = Prefab<KejuaraanDialog>("KejuaraanDialog", k =>
		{
			Wire(k.btnShare, k, "OnShare");
			Wire(k.btnCollect, k, "Collect");
			k.trophyCollection = Enum.GetNames(typeof(KejuaraanType)).Select(n => Resources.Load<Sprite>("Trophy/" + n)).ToArray();
		});
		repo.UICollection[(int)UIType.LEVEL_UP] = Prefab<LevelUpDialog>("LevelUpDialog", l =>
		{
			Wire(l.btnOk, l, "OnOk");
			Wire(l.btnHadiah, l, "OnHadiah");
			Wire(l.btnShare, l, "OnShare");
			l.shopItemPrefab = ShopItemPrefab();
		});
		repo.UICollection[(int)UIType.IAP_POPUP] = Prefab<IAPPopUp>("IAPPopUp", p =>
		{
			p.gameObject.AddComponent<UIPanel>();
			Add<UILabel>("errorLabel", p.errorPanel.transform);
			Add<UILabel>("waitLabel", p.waitPanel.transform);
			p.productPanels = Enumerable.Range(0, 4).Select(i =>
			{
				var panel = Add<IAPProductPanel>("productPanel" + i, p.storePanel.transform);
				Wire(panel.gameObject.AddComponent<UIButton>(), panel, "OnClick2");
				panel.icons = Enumerable.Range(0, 10).Select(j => Obj("icon" + j, panel.transform)).ToArray();
				return panel;
			}).ToArray();
			Button("btnCloseStore", p.transform, p, "OnClose");
		});
		repo.UICollection[(int)UIType.VIP_OFFER] = Prefab<VIPOffer>("VIPOffer", v =>
		{
			v.gameObject.AddComponent<UIPanel>();
			v.pages = Enumerable.Range(0, 4).Select(i => Obj("page" + i, v.transform)).ToArray();
			v.pagesColor = new[] { "ORANGE", "BLUE", "GREEN", "PURPLE" }.Select(c => ContentSettings.UI_COLORS[c]).ToArray();
			// Sales pitch on the first page, the customized words on the second, the member call on the
			// third, the three subscriptions (name, price) on the store page.
			v.labels = Enumerable.Range(0, 20).Select(i => Add<UILabel>("vipLabel" + i, v.pages[i < 8 ? 0 : i < 12 ? 1 : i < 14 ? 2 : 3].transform)).ToArray();
			v.iconSalesPitch = Enumerable.Range(0, 3).Select(i => Obj("iconSalesPitch" + i, v.pages[0].transform)).ToArray();
			v.buttonSubscribe = Enumerable.Range(0, 3).Select(i =>
			{
				UIButton b = Button("btnSubscribe" + i, v.pages[3].transform);
				b.gameObject.AddComponent<UIEventTrigger>();
				return b;
			}).ToArray();
			Wire(v.buttonGetMember, v, "OnPressGetMember");
			Wire(v.buttonLihatDulu, v, "OnPressRight");
			v.buttonNav = new[] { Button("btnVipLeft", v.transform, v, "OnPressLeft").gameObject, Button("btnVipRight", v.transform, v, "OnPressRight").gameObject };
			Button("btnCloseVip", v.transform, v, "OnClose");
		});
		repo.UICollection[(int)UIType.ADS_OFFER] = Prefab<AdsOffer>("AdsOffer", a =>
		{
			a.buttons = new[] { Button("btnAdsOffer1", a.transform, a, "OnButton1"), Button("btnAdsOffer2", a.transform, a, "OnButton2") };
			a.labels = new[] { Add<UILabel>("adsTitle", a.transform), Add<UILabel>("adsMessage", a.transform),
				a.buttons[0].GetComponentInChildren<UILabel>(), a.buttons[1].GetComponentInChildren<UILabel>() };
		});
		return repo;
	}

	// An item tile of the shop, the locker and the level-up prizes, with one icon prefab per id of
	// each icon enum: a hair's colour layer (with its skin part) under the root, a shirt with its
	// second colour, a face accessory, the other items' pictures.
	static GameObject ShopItemPrefab()
	{
		return Prefab<ShopItem>("ShopItem", s =>
		{
			s.gameObject.AddComponent<UIEventTrigger>();
			s.gameObject.AddComponent<UIDragScrollView>();
			s.hairIconsPrefab = Enum.GetNames(typeof(HairIds)).Select(id =>
			{
				GameObject icon = EngineLoop.Prefab(new GameObject(id));
				Add<UI2DSprite>("skin", Add<UI2DSprite>("hair", icon.transform).transform).tag = "skin";
				return icon;
			}).ToArray();
			s.bajuIconsPrefab = Enum.GetNames(typeof(BodyIds)).Select(id => Prefab<UI2DSprite>(id, b => Add<UI2DSprite>("color2", b.transform))).ToArray();
			s.faceAccIconsPrefab = FaceAccPrefabs();
			s.lain2IconsPrefab = Enum.GetNames(typeof(Lain2Ids)).Select(id => Prefab<UI2DSprite>(id)).ToArray();
		});
	}

	// The boy/girl picker the locker opens to switch gender.
	static GameObject GenderSelectPrefab()
	{
		return Prefab<CharSelect>("CharSelect", cs =>
		{
			cs.pic = Enumerable.Range(0, 2).Select(i => Button("pic" + i, cs.transform).gameObject).ToArray();
			foreach (GameObject pic in cs.pic) pic.AddComponent<UI2DSprite>();
			cs.pointer = Enumerable.Range(0, 2).Select(i => Obj("pointer" + i, cs.transform)).ToArray();
			cs.btnLabel.transform.SetParent(cs.btnSaveAndExit.transform, false);
			Wire(cs.btnSaveAndExit, cs, "SaveAndExit");
		});
	}

	// A list of tiles that pages sideways.
	static void ScrollPanel(GameObject panel, Transform parent)
	{
		panel.transform.SetParent(parent, false);
		panel.AddComponent<UIScrollView>();
		panel.AddComponent<BoxCollider>();
		panel.AddComponent<UIDragScrollView>();
	}

	// A category tab: its "Selected" mark shows while the category is open.
	static UIButton Tab(string name, Transform parent)
	{
		UIButton tab = Button(name, parent);
		Obj("Selected", tab.transform);
		return tab;
	}

	// A button with its label (NAMELabel); a tap calls method on target, with arg when given.
	static UIButton Button(string name, Transform parent, MonoBehaviour target = null, string method = null, object arg = null)
	{
		UIButton b = Add<UIButton>(name, parent);
		Add<UILabel>(name + "Label", b.transform);
		if (target != null) Wire(b, target, method, arg);
		return b;
	}

	static void Wire(UIButton b, MonoBehaviour target, string method, object arg = null)
	{
		var ev = new EventDelegate(target, method);
		if (arg != null) ev.parameters[0].value = arg;
		EventDelegate.Set(b.onClick, ev);
		if (b.GetComponentInChildren<UILabel>(true) == null) Add<UILabel>(b.name + "Label", b.transform);
	}
}
