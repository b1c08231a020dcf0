using System;
using UnityEngine;
using System.Collections.Generic;
using BuluTangkisAPI.Helpers;
using SmartLocalization;
using MovementEffects;
using Soomla;
using Soomla.Profile;

#if UNITY_ANDROID
using Soomla.Store;
#endif

public class LevelUpDialog : MonoBehaviour {
    public Player playerMock;
    public UILabel levelLabel;
    public UILabel header1Label;
    public UILabel header2Label;
    public UILabel skillPointsLabel;
    public GameObject skillPointsPanel;
    public UILabel skillPointsHeader;
    public UIButton btnOk;
    public UIButton btnHadiah;
    public UIButton btnShare;
    public UIGrid prizePanel;
    public GameObject shopItemPrefab;
    private int skillPointsReward = 0;
    private int state = 1;
    private Action callback;
    public GameObject kilauHadiah;

    // Use this for initialization
    void Start() {
        ApplicationManager.InitApplication(null, null);
        this.playerMock.InitWithData(ApplicationManager.playerData);
        this.playerMock.SetEkspresi("senang");
        this.playerMock.AddDepth(1001);
        this.playerMock.SetEkspresi("senang");
        this.state = 1;
        btnOk.gameObject.SetActive(false);
    }

    public void Init(int level, List<Reward> rewardList = null, Action cb = null) {
        if (Manager<UIManager>.GetInstance(false) != null)
        {
            Manager<UIManager>.GetInstance(false).bolehDialog = false;
        }
        kilauHadiah.SetActive(false);
        this.callback = cb;
        this.header1Label.text = TextManager.GetText("SELAMAT" + UnityEngine.Random.Range(1, 4));
        this.header2Label.text = TextManager.GetText("LEVEL_UP");
        this.skillPointsPanel.SetActive(false);
        this.levelLabel.text = TextManager.GetText("LEVEL_") + " " + level;
        Manager<SoundManager>.GetInstance(false).FadeBGM((int)BGMType.BGM_MAINMENU, .1f);
        Manager<SoundManager>.GetInstance(false).PlaySoundFromUnity(SoundFXType.LEVEL_UP);
        Timing.CallDelayed(3, () => {
            Manager<SoundManager>.GetInstance(false).FadeBGM((int)BGMType.BGM_INGAME, .1f);
        });
        btnShare.GetComponentInChildren<UILabel>().text = TextManager.GetText("SHARE_ONLY");
        btnHadiah.GetComponentInChildren<UILabel>().text = TextManager.GetText("COLLECT_REWARD");
        btnOk.GetComponentInChildren<UILabel>().text = TextManager.GetText("OK");
        if (rewardList != null && rewardList.Count > 0)
        {
            int skrng = 0;
            foreach (Reward reward in rewardList)
            {
                GameObject itemObj = Instantiate(this.shopItemPrefab);
                ItemTypeData itemGet = ContentSettings.GetItemById(reward.id);
                itemGet.AmountAdd = reward.jum;
                itemObj.GetComponent<ShopItem>().SetItem(itemGet, true, true);
                float skala = 1 - (rewardList.Count - 1) * 0.15f;
                itemObj.transform.localScale = new Vector3(skala, skala);
                itemObj.transform.parent = prizePanel.transform;
                skrng++;
            }
            btnOk.gameObject.SetActive(false);
            btnHadiah.gameObject.SetActive(true);
            prizePanel.cellWidth = 220 - skrng * 30;
            prizePanel.Reposition();
        }
        else
        {
            btnOk.gameObject.SetActive(true);
            btnHadiah.gameObject.SetActive(false);
        }
        prizePanel.gameObject.SetActive(false);
    }

    void Update() {
        this.playerMock.SetAnimState("win" + UnityEngine.Random.Range(1, 3), false);
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnOk();
        }
    }

    private void onLoginFinished(string payload)
    {
        if (payload == "onLoginFinished" || payload == "onHouseSynched")
        {
            OnShare();
        }
    }

    private void AddBonusShareReward(Provider provider, SocialActionType type, string payload)
    {
        GoogleAnalyticsV4.getInstance().LogEvent("VIRAL", "SHARE", "LEVELUP", 1);
    }

    public void OnShare() {
        if (SoomlaProfile.IsLoggedIn(Soomla.Profile.Provider.FACEBOOK)) {
            SoomlaProfile.UpdateStoryDialog(
                Soomla.Profile.Provider.FACEBOOK,
                TextManager.GetText("SHARENAME_LEVELUP", TextManager.GetText("GAME_TITLE")),
                TextManager.GetText(Application.platform == RuntimePlatform.Android ? "APP_CAPTION_ANDROID" : "APP_CAPTION_IOS", ApplicationManager.playerData.screenName),
                TextManager.GetText("SHAREDESC_LEVELUP", ApplicationManager.playerData.screenName),
                TextManager.GetText("URLTOSTORE_GENERAL"),
                TextManager.GetText("IMAGEPROMO_URL" + UnityEngine.Random.Range(1,10)),
                "rewarded");
            ProfileEvents.OnSocialActionFinished = null;
            ProfileEvents.OnSocialActionFinished += new System.Action<Provider, SocialActionType, string>(AddBonusShareReward);
        } else {
            ApplicationManager.TryToLoginSocialMedia(onLoginFinished);
        }
    }

    public void OnOk() {
        if (callback != null) {
            callback();
        }
        if (Manager<UIManager>.GetInstance(false) != null)
        {
            Manager<UIManager>.GetInstance(false).bolehDialog = true;
        }
        ProfileEvents.OnSocialActionFinished -= AddBonusShareReward;
        GameObject.Destroy(this.gameObject);
    }

    public void OnHadiah()
    {
        this.state = 2;
        this.btnHadiah.gameObject.SetActive(false);
        this.btnOk.gameObject.SetActive(true);
        this.playerMock.gameObject.SetActive(false);
        this.prizePanel.gameObject.SetActive(true);
        this.header1Label.text = TextManager.GetText("HADIAH_");
        this.header2Label.text = TextManager.GetText("LEVEL_UP");
        if (this.skillPointsReward > 0) {
            this.skillPointsPanel.SetActive(true);
            this.skillPointsHeader.text = TextManager.GetText("SKILL_POINTS") + "+" + this.skillPointsReward;
            this.skillPointsLabel.text = TextManager.GetText("SKILL_POINTS_EXPLANATION");
        } else {
            this.levelLabel.text = string.Empty;
        }
        kilauHadiah.SetActive(true);
        this.levelLabel.text = TextManager.GetText("HERE_ARE_YOUR_REWARD");
    }
}
