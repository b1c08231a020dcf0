/*
 * Drives the main menu: OnEnter labels the buttons, plays the entry animations, sets the match and
 * crib badges, and either starts the walk coroutine or runs the after-walk setup at once, which
 * ends by showing at most one opening notice; OnExit plays the exit animations and clears
 * bCurrentlyActive. The social state picks the sub menu mode, and an unsynced login starts
 * SynchData, whose reply reaches OnDataSynched. That handler fetches gamemaster gifts and claims
 * them through CollectRewards, which chains requests one after another. Several dialog button
 * callbacks reuse the one pointer object, moving it under the button they point at.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MovementEffects;
using BuluTangkisAPI.Models;

public class MainUI : UIMenu {
    public AnimationController titleJuaraAnimController;
    public AnimationController titleBuluAnimController;
    public AnimationController btnKejuaraanAnimController;
    public AnimationController btnMultiAnimController;
    public AnimationController btnShopAnimController;
    public SubMenuRotator subMenu;
    /// <summary>
    /// Button captions; OnEnter writes indices 0 to 8, so the array needs at least nine labels, and
    /// indices 2 and 7 both get the crib caption.
    /// </summary>
    public UILabel[] labelButtons;
    /// <summary>
    /// Badge on the multiplayer button, shown when matches are active or after the just-opened
    /// notice.
    /// </summary>
    public GameObject multiplayerCounter;
    public UILabel multiplayerCounterLabel;
    public GameObject myCribNotification;
    /// <summary>
    /// Index 0 marks uncollected gifts and index 1 unused furniture; OnEnter shows at most one of
    /// them at a time.
    /// </summary>
    public GameObject[] notificationPic;

    /// <summary>
    /// Runs once the player mock is in place, or straight from OnEnter when no walk is needed: it
    /// restores the mock and avatar scale, lines the character button up with the mock's anchor,
    /// shows the avatar, refreshes the mock and finishes with OpeningMessage.
    /// </summary>
    protected override void DoSomethingAfterWalk() {
        playerMock.gameObject.transform.localScale = new Vector3(1, 1);
        avatarBG.transform.localScale = Vector3.one;
        buttonOnCharacter.gameObject.SetActive(true);
        buttonOnCharAnchor.x = playerMockAnchor.x;
        buttonOnCharAnchor.y = playerMockAnchor.y;
        labelOnChar.gameObject.SetActive(true);
        labelOnChar.text = TextManager.GetText("MAINMENU_LABEL_ONCHAR");
        ShowHideAvatar(bShowAvatar, null, true);
        avatarVIPSprite.transform.Find("shield").GetComponent<UIWidget>().pivot = UIWidget.Pivot.Left;
        avatarVIPSprite.transform.Find("shield").GetComponent<UIWidget>().pivot = UIWidget.Pivot.Center;
        Manager<UIManager>.GetInstance(false).RefreshPlayerMock();
        OpeningMessage();
    }

    /// <summary>
    /// Dialog button callback that points the player at the sub menu: the shared pointer is created
    /// on first use, moved under the sub menu with a zero local offset and set looping its touch
    /// animation; the pressed value is ignored and it always returns true.
    /// </summary>
    private bool ShowPointerOnSubMenu(DialogButtonValue val)
    {
        if (this.pointer == null)
        {
            this.pointer = Instantiate(this.pointerPrefab);
        }
        CScreenObject cp = this.pointer.GetComponent<CScreenObject>();
        AnimationController ap = this.pointer.GetComponent<AnimationController>();
        this.pointer.transform.parent = this.subMenu.transform;
        cp.xlocal = 0f;
        cp.ylocal = 0f;
        cp.Show(2f, true);
        ap.SetAnimState("touchicon_touch", true);
        return true;
    }

    /// <summary>
    /// Same steps as ShowPointerOnSubMenu, but the pointer goes under the shop button, whose
    /// controller also plays the crib split animation in OnShopNCribClick.
    /// </summary>
    private bool ShowPointerOnCrib(DialogButtonValue val)
    {
        if (this.pointer == null)
        {
            this.pointer = Instantiate(this.pointerPrefab);
        }
        CScreenObject cp = this.pointer.GetComponent<CScreenObject>();
        AnimationController ap = this.pointer.GetComponent<AnimationController>();
        this.pointer.transform.parent = this.btnShopAnimController.transform;
        cp.xlocal = 0f;
        cp.ylocal = 0f;
        cp.Show(2f, true);
        ap.SetAnimState("touchicon_touch", true);
        return true;
    }

    /// <summary>
    /// Plays the split animation, then after two seconds closes it again only if the menu is still
    /// active; OnExit clears bCurrentlyActive, so a close queued before leaving is skipped.
    /// </summary>
    public void OnMultiplayerClick() {
        this.btnMultiAnimController.SetAnimState("btnmultisplit", true, null, 1f, false, false);
        Timing.CallDelayed(2, () =>
        {
            if (this.bCurrentlyActive)
            {
                OnMultiCloseClick();
            }
        });
    }

    /// <summary>
    /// The null test also catches a destroyed controller, since Unity objects compare equal to null
    /// once destroyed.
    /// </summary>
    public void OnMultiCloseClick() {
        if (this.btnMultiAnimController != null) {
            this.btnMultiAnimController.SetAnimState("btnmulticlose", true, null, 1f, false, false);
        }
    }

    /// <summary>
    /// Same timed split and close as OnMultiplayerClick for btnKejuaraanAnimController; the close
    /// checks the controller for null because the delayed call can run after it is gone.
    /// </summary>
    public void OnKejuaraanClick() {
        this.btnKejuaraanAnimController.SetAnimState("btnkejuaraansplit", true, null, 1f, false, false);
        Timing.CallDelayed(2, () =>
        {
            if (bCurrentlyActive)
            {
                if (this.btnKejuaraanAnimController != null)
                {
                    this.btnKejuaraanAnimController.SetAnimState("btnkejuaraanclose", true, null, 1f, false, false);
                }
            }
        });
    }

    /// <summary>
    /// Same timed split and close, using the crib animation names on the shop controller.
    /// </summary>
    public void OnShopNCribClick()
    {
        this.btnShopAnimController.SetAnimState("btnCribSplit", true, null, 1f, false, false);
        Timing.CallDelayed(2, () =>
        {
            if (bCurrentlyActive)
            {
                if (this.btnShopAnimController != null)
                {
                    this.btnShopAnimController.SetAnimState("btnCribClose", true, null, 1f, false, false);
                }
            }
        });
    }

    /// <summary>
    /// Shows at most one notice per call, checked in this order: bNewPlayer,
    /// bBarusanDapetMultiplayer, bBarusanDapetKejuaraanDunia, bBarusanDapetTrophy. Each notice's OK
    /// callback moves the shared pointer onto the button the notice refers to.
    /// </summary>
    private void OpeningMessage() {
        if (ApplicationManager.bNewPlayer) {
            // The flag is cleared and saved before the dialog is built, so the saved data no
            // longer marks a new player even if the dialog is never answered.
            ApplicationManager.bNewPlayer = false;
            Manager<PersistenceManager>.GetInstance(false).Save();
            // Each notice is parented under this menu and raised with AddDepth(30) once its
            // content is set.
            GameObject dialog = Instantiate(Manager<UIRepository>.GetInstance(false).UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
            dialog.transform.parent = transform;
            dialog.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WELCOME"), TextManager.GetText("NEW_PLAYER_TO_KEJUARAAN"), true,
                (DialogButtonValue x) => {
                    if (this.pointer == null)
                    {
                        this.pointer = Instantiate(this.pointerPrefab);
                    }
                    CScreenObject cp = this.pointer.GetComponent<CScreenObject>();
                    AnimationController ap = this.pointer.GetComponent<AnimationController>();
                    this.pointer.transform.parent = this.btnKejuaraanAnimController.transform;
                    cp.xlocal = 0f;
                    cp.ylocal = 0f;
                    cp.Show(2f, true);
                    ap.SetAnimState("touchicon_touch", true);
                    return true;
                }, DialogButtonType.OK, null, null, DialogIconType.ICON_BOTTLE);
            Manager<PersistenceManager>.GetInstance(false).Save();
            dialog.GetComponent<CustomizableDialogWindow>().AddDepth(30);
        } else if (ApplicationManager.bBarusanDapetMultiplayer) {
            GameObject dialog = Instantiate(Manager<UIRepository>.GetInstance(false).UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
            dialog.transform.parent = transform;
            dialog.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_"), TextManager.GetText("MULTIPLAYER_JUST_OPEN"), true,
                (DialogButtonValue x) => {
                    if (this.pointer == null) {
                        this.pointer = Instantiate(this.pointerPrefab);
                    }
                    CScreenObject cp = this.pointer.GetComponent<CScreenObject>();
                    AnimationController ap = this.pointer.GetComponent<AnimationController>();
                    this.pointer.transform.parent = this.btnMultiAnimController.transform;
                    cp.xlocal = 0f;
                    cp.ylocal = 0f;
                    cp.Show(2f, true);
                    ap.SetAnimState("touchicon_touch", true);
                    return true;
                }, DialogButtonType.OK, null, null, DialogIconType.ICON_BOTTLE);
            ApplicationManager.bBarusanDapetMultiplayer = false;
            Manager<PersistenceManager>.GetInstance(false).Save();
            dialog.GetComponent<CustomizableDialogWindow>().AddDepth(30);
            // This also shows the badge when no match is active at all.
            multiplayerCounterLabel.text = "!";
            multiplayerCounter.SetActive(true);
        } else if (ApplicationManager.bBarusanDapetKejuaraanDunia) {
            GameObject dialog = Instantiate(Manager<UIRepository>.GetInstance(false).UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
            dialog.transform.parent = transform;
            dialog.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_"), TextManager.GetText("KEJUARAANDUNIA_JUST_OPEN"), true,
                (DialogButtonValue x) => {
                    if (this.pointer == null) {
                        this.pointer = Instantiate(this.pointerPrefab);
                    }
                    CScreenObject cp = this.pointer.GetComponent<CScreenObject>();
                    AnimationController ap = this.pointer.GetComponent<AnimationController>();
                    this.pointer.transform.parent = this.btnKejuaraanAnimController.transform;
                    cp.xlocal = 0f;
                    cp.ylocal = 0f;
                    cp.Show(2f, true);
                    ap.SetAnimState("touchicon_touch", true);
                    return true;
                }, DialogButtonType.OK, null, null, DialogIconType.ICON_BOTTLE);
            Manager<PersistenceManager>.GetInstance(false).Save();
            dialog.GetComponent<CustomizableDialogWindow>().AddDepth(30);
        } else if (ApplicationManager.bBarusanDapetTrophy) {
            GameObject dialog = Instantiate(Manager<UIRepository>.GetInstance(false).UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
            dialog.transform.parent = transform;
            dialog.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_"), TextManager.GetText("JUST_GOT_TROPHY"), true,
                (DialogButtonValue x) => {
                    if (this.pointer == null) {
                        this.pointer = Instantiate(this.pointerPrefab);
                    }
                    CScreenObject cp = this.pointer.GetComponent<CScreenObject>();
                    AnimationController ap = this.pointer.GetComponent<AnimationController>();
                    // The trophy notice points at the shop button.
                    this.pointer.transform.parent = this.btnShopAnimController.transform;
                    cp.xlocal = 0f;
                    cp.ylocal = 0f;
                    cp.Show(2f, true);
                    ap.SetAnimState("touchicon_touch", true);
                    return true;
                }, DialogButtonType.OK, null, null, DialogIconType.ICON_BOTTLE);
            Manager<PersistenceManager>.GetInstance(false).Save();
            dialog.GetComponent<CustomizableDialogWindow>().AddDepth(30);
        }
    }

    public void OnEndlessClick() {
        if (!ApplicationManager.PlayEndlessMatch()) {
            
        }
    }

    /// <summary>
    /// Called when the menu becomes current; always returns true.
    /// </summary>
    public override bool OnEnter() {
        // Sign-in is attempted on each entry until one callback arrives; the flag is set whatever
        // the bool reports, so a failed sign-in is not retried afterwards.
        if (!ApplicationManager.saveGameData.bSudahGPS)
        {
            Manager<LeaderboardAchievementManager>.GetInstance(false).SignIn((bool b) =>
            {
                ApplicationManager.saveGameData.bSudahGPS = true;
                Manager<PersistenceManager>.GetInstance(false).Save();
            });
        }
        labelButtons[0].text = TextManager.GetText("KEJUARAAN_");
        labelButtons[1].text = TextManager.GetText("MULTIPLAYER_");
        labelButtons[2].text = TextManager.GetText("MY_CRIB");
        labelButtons[3].text = TextManager.GetText("PVP_");
        labelButtons[4].text = TextManager.GetText("TOURNAMENT_");
        labelButtons[5].text = TextManager.GetText("NATIONAL_");
        labelButtons[6].text = TextManager.GetText("WORLD_");
        labelButtons[7].text = TextManager.GetText("MY_CRIB");
        labelButtons[8].text = TextManager.GetText("SHOP_");
        playerMock.SetEkspresi("normal");
        titleJuaraAnimController.SetAnimState("juara_slidedown", true, null, 1f, false, false);
        titleBuluAnimController.SetAnimState("bulu_slidedown", true, null, 1f, false, false);
        btnKejuaraanAnimController.SetAnimState("kompetisi_pop", true, null, 1f, false, false);
        btnMultiAnimController.SetAnimState("kompetisi_pop", true, null, 1f, false, false);
        btnShopAnimController.SetAnimState("kompetisi_pop", true, null, 1f, false, false);
        playerMockAnchor.gameObject.transform.localScale = new Vector3(PLAYERMOCK_SCALE, PLAYERMOCK_SCALE);
        SetAvatarBGVisible(true);
        // The match badge is set before the after-walk setup below, whose notice of a just-opened
        // multiplayer marks it "!".
        multiplayerCounterLabel.text = ApplicationManager.totalActiveMultiplayerMatches + "";
        multiplayerCounter.SetActive(ApplicationManager.totalActiveMultiplayerMatches > 0);
        // The walk runs only when the mock's x is more than 0.1 from PLAYERMOCK_PLACEX; with an
        // offset of 0.05 the after-walk setup runs at once. The coroutine is started by name, so a
        // method with exactly that name must exist on this component.
        if (playerMockAnchor != null && Mathf.Abs(this.playerMockAnchor.x - PLAYERMOCK_PLACEX) > 0.1) {
            ShowHideAvatar(false);
            StartCoroutine("DoWalkToPlace");
        } else {
            DoSomethingAfterWalk();
        }
        // Set after the after-walk setup may already have run; the delayed button closes read it.
        bCurrentlyActive = true;
        subMenu.gameObject.SetActive(true);
        // Uncollected gifts take priority over unused furniture for the crib badge picture.
        if (ApplicationManager.countGiftBelumDiambil > 0) {
            notificationPic[0].SetActive(true);
            notificationPic[1].SetActive(false);
            myCribNotification.SetActive(true);
        } else if (ApplicationManager.unusedFurnitures.Count > 0) {
            notificationPic[0].SetActive(false);
            notificationPic[1].SetActive(true);
            myCribNotification.SetActive(true);
        } else {
            myCribNotification.SetActive(false);
        }
        // Sub menu mode follows the social state: no account, account with data still unsynced, or
        // synced.
        if (ApplicationManager.SocialId == "none") {
            subMenu.SetAs(SubRotatorType.PLEASE_CONNECT);
            // Random.Range with ints excludes the upper bound, so 0 comes up one time in five and
            // the connect reminder shows on about a fifth of entries.
            if (UnityEngine.Random.Range(0, 5) == 0) {
                GameObject dialog = Instantiate(Manager<UIRepository>.GetInstance(false).UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
                dialog.transform.parent = transform;
                dialog.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_CONNECT"), TextManager.GetText("BELUM_CONNECT"), true, ShowPointerOnSubMenu, DialogButtonType.OK, null, null, DialogIconType.ICON_WARNING);
                dialog.GetComponent<CustomizableDialogWindow>().AddDepth(30);
            }
        } else if (!ApplicationManager.bDataSynched) {
            subMenu.SetAs(SubRotatorType.WAITING);
            // The reply arrives in OnDataSynched, which moves the sub menu out of the waiting
            // state.
            ApplicationManager.SynchData(OnDataSynched);
        } else {
            subMenu.SetNewType();
            // One chance in three, and only while bSudahPernahMasukCrib is false.
            if (!ApplicationManager.bSudahPernahMasukCrib && UnityEngine.Random.Range(0,3) == 0) {
                GameObject dialog = Instantiate(Manager<UIRepository>.GetInstance(false).UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
                dialog.transform.parent = transform;
                dialog.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_"), TextManager.GetText("BELUM_MASUK_CRIB"), true, ShowPointerOnCrib, DialogButtonType.OK, null, null, DialogIconType.ICON_WARNING);
                dialog.GetComponent<CustomizableDialogWindow>().AddDepth(30);
            }
        }
        return true;
    }
    /// <summary>
    /// Claims rewardDatas one at a time: each GetAndTakeReward request is made from the reply to
    /// the previous one, so requests never overlap and the list keeps their order. Success is
    /// combined with AND across replies and only successful rewards are added. Example: three
    /// rewards with the second failing leaves two in rewardsList and bSucceed false. When idx
    /// reaches the count the gathered rewards go to AddRewards and a warning shows if any failed;
    /// an empty rewardDatas goes straight there with nothing to add.
    /// </summary>
    private void CollectRewards(int idx, List<BuluTangkisAPI.Models.Reward> rewardDatas, List<Reward> rewardsList, bool bSucceed)
    {
        if (idx < rewardDatas.Count)
        {
            BuluTangkisAPI.Models.Reward curReward = rewardDatas[idx];
            Manager<DataSynchronizer>.GetInstance(true).GetAndTakeReward(curReward.Id, (BuluTangkisAPI.Models.Reward res, bool b) =>
            {
                bSucceed = bSucceed && b;
                if (b)
                {
                    // The saved reward is built from the reply, not from the requested entry.
                    Reward savReward = new Reward() { id = res.IdReward, jum = res.jum };
                    rewardsList.Add(savReward);
                }
                CollectRewards(idx + 1, rewardDatas, rewardsList, bSucceed);
            });
        }
        else
        {
            // Rewards that succeeded are added even when others failed.
            ApplicationManager.AddRewards(rewardsList);
            if (!bSucceed)
            {
                GameObject dialog = Instantiate(Manager<UIRepository>.GetInstance(false).UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
                dialog.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING"), TextManager.GetText("REWARD_COLLECT_TROUBLE"), true,
                    (DialogButtonValue pv) =>
                    {
                        return true;
                    }, DialogButtonType.OK, null, null, DialogIconType.ICON_WARNING);
                dialog.GetComponent<CustomizableDialogWindow>().AddDepth(30);
            }
        }
    }

    /// <summary>
    /// Handles the SynchData reply by its payload string; any other payload changes nothing.
    /// </summary>
    private void OnDataSynched(string payload) {
        if (payload == "onLoginFinished" || payload == "onHouseSynched") {
            // Gifts are fetched in the background; the sub menu refresh, analytics and mock
            // refresh below run without waiting for them.
            Manager<DataSynchronizer>.GetInstance(false).GetGiftsFromGamemaster((List<RewardDTO> res, bool b) => {
                if (!b)
                {
                } else {
                    // Each gift bundle gets its own list and success flag and its own
                    // CollectRewards chain, so chains for different bundles are not ordered
                    // against each other and each raises its own warning.
                    foreach (RewardDTO rw in res)
                    {
                        bool bSucceed = true;
                        List<Reward> rewardsList = new List<Reward>();
                        CollectRewards(0, rw.rewardDatas, rewardsList, bSucceed);
                    }
                }
            });
            if (subMenu != null) {
                subMenu.SetNewType();
            }
            GoogleAnalyticsV4.getInstance().LogEvent("DATA_SYNCH", "RESULT", "SUCCESS", 1);
            if (Manager<UIManager>.GetInstance(false) != null) {
                Manager<UIManager>.GetInstance(false).RefreshPlayerMock();
            }
        } else if (payload == "onLoginFailed") {
            GoogleAnalyticsV4.getInstance().LogEvent("SOCIAL", "LOGIN", "FAIL", 1);
            // bShowWarning lets only the first login or sync failure show a dialog; both branches
            // clear it and this menu never sets it back.
            if (ApplicationManager.bShowWarning) {
                GameObject dialog = Instantiate(Manager<UIRepository>.GetInstance(false).UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
                dialog.transform.parent = transform;
                dialog.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_CONNECT"), TextManager.GetText("LOGIN_FAILED"), false, null, DialogButtonType.OK, null, null, DialogIconType.ICON_WARNING);
                ApplicationManager.bShowWarning = false;
                dialog.GetComponent<CustomizableDialogWindow>().AddDepth(30);
            }
            // A failed login returns the sub menu to the connect prompt, while a failed sync calls
            // SetNewType as a synced entry does.
            subMenu.SetAs(SubRotatorType.PLEASE_CONNECT);
        } else if (payload == "onSynchFailed") {
            GoogleAnalyticsV4.getInstance().LogEvent("DATA_SYNCH", "RESULT", "FAIL", 1);
            if (ApplicationManager.bShowWarning) {
                GameObject dialog = Instantiate(Manager<UIRepository>.GetInstance(false).UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
                dialog.transform.parent = transform;
                dialog.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_CONNECTION"), TextManager.GetText("CONNECTION_FAILED"), false, null, DialogButtonType.OK, null, null, DialogIconType.ICON_WARNING);
                ApplicationManager.bShowWarning = false;
                dialog.GetComponent<CustomizableDialogWindow>().AddDepth(30);
            }
            subMenu.SetNewType();
        }
    }

    /// <summary>
    /// Plays the exit animations, hides the character button, label, sub menu and avatar, and
    /// clears bCurrentlyActive so pending timed closes do nothing; always returns true.
    /// </summary>
    public override bool OnExit(bool bForce = false) {
        titleJuaraAnimController.SetAnimState("juara_slideright", true, null, 1f, false, false);
        titleBuluAnimController.SetAnimState("bulu_slideleft", true, null, 1f, false, false);
        btnMultiAnimController.SetAnimState("outscreen_down", true, null, 1f, false, false);
        btnShopAnimController.SetAnimState("outscreen_down", true, null, 1f, false, false);
        btnKejuaraanAnimController.SetAnimState("outscreen_down", true, null, 1f, false, false);
        buttonOnCharacter.gameObject.SetActive(false);
        labelOnChar.gameObject.SetActive(false);
        subMenu.gameObject.SetActive(false);
        ShowHideAvatar(false);
        bCurrentlyActive = false;
        return true;
    }
}
