/*
 * Drives a rotating offer button in a sub-menu: it shows one SubRotatorType at a time and performs
 * that offer when clicked. Start wires the button to DoAction and shows WAITING. Login results
 * arrive through OnFinishSynch, which either picks a random offer with SetNewType or falls back to
 * PLEASE_CONNECT. Most completed offers grant a random reward through UIManager and then rotate to
 * a new offer. SetAs is where icon, colours, text and button state are switched together.
 */
using UnityEngine;
using System;

using Soomla.Profile;

using SampleClassLibrary;

public class SubMenuRotator : MonoBehaviour {
		
	public UILabel message;
	public UI2DSprite bg;
	
	public SubRotatorType currType { get; set; }
	
	private UIButton myButton;
	public GameObject[] icon;


	// Use this for initialization
	void Start () {
		for(int i=0;i<icon.Length;i++) icon[i].SetActive(false);
		myButton = GetComponent<UIButton>();
		// The click handler is bound by the name "DoAction", so that method must keep its name.
		EventDelegate ed = new EventDelegate(this, "DoAction");
		EventDelegate.Set(myButton.onClick, ed);
		
		// WAITING disables the button until a login result or another caller picks a real offer.
		SetAs(SubRotatorType.WAITING);
	}
	
	/// <summary>
	/// The payload is ignored; it grants one random reward and rotates to a new offer.
	/// </summary>
	void GetRandomReward(string payload){
		UIManager uiMan = Manager<UIManager>.GetInstance();
		uiMan.GetRandomReward();
		SetNewType();
	}
	
	
	/// <summary>
	/// Refreshes the player mock only if the VIP screen left the player as a pro member.
	/// </summary>
	void OnVIPClose(){
		if(ApplicationManager.isPlayerPro()){
			Manager<UIManager>.GetInstance().RefreshPlayerMock();
		}
	}
	
	/// <summary>
	/// Unsubscribes itself first so it runs once per invite, then logs the share and grants the
	/// reward.
	/// </summary>
	void AddBonusShareReward(Provider provider, SocialActionType type, string payload) {
		ProfileEvents.OnSocialActionFinished -= AddBonusShareReward;
		GoogleAnalyticsV4.getInstance().LogEvent("VIRAL", "SHARE", "INVITE_OFFER", 1);
		GetRandomReward(string.Empty);
	}
	
	public void InviteYourFriends(Action<string> action = null){
    	// The caption key depends on the platform, and the promo image key gets a suffix from 1 to
    	// 9, since integer Random.Range excludes the upper bound.
    	SoomlaProfile.UpdateStoryDialog(
						Provider.FACEBOOK, 
						TextManager.GetText("SHARENAME_JUSTINVITE", TextManager.GetText("GAME_TITLE")),
						TextManager.GetText(Application.platform == RuntimePlatform.Android ? "APP_CAPTION_ANDROID" : "APP_CAPTION_IOS", ApplicationManager.playerData.screenName), 
						TextManager.GetText("SHAREDESC_JUSTINVITE", ApplicationManager.playerData.screenName), 
						TextManager.GetText("URLTOSTORE_GENERAL"), 
						TextManager.GetText("IMAGEPROMO_URL" + UnityEngine.Random.Range(1,10)),
						"rewarded");
		// Clearing the event first leaves AddBonusShareReward as its only handler when the share
		// finishes.
		ProfileEvents.OnSocialActionFinished = null;
        ProfileEvents.OnSocialActionFinished += AddBonusShareReward;
    }
	
	void DoAction(){
		switch(currType){
		case SubRotatorType.PLEASE_CONNECT:
				// The outcome comes back through OnFinishSynch; meanwhile the button shows WAITING
				// so it cannot be clicked again.
				ApplicationManager.TryToLoginSocialMedia(OnFinishSynch);
				GoogleAnalyticsV4.getInstance().LogEvent("SUBMENU", "CLICK", "PLEASE_CONNECT", 1);
				SetAs(SubRotatorType.WAITING);
				break;
		case SubRotatorType.VIP_OFFER:
				GoogleAnalyticsV4.getInstance().LogEvent("SUBMENU", "CLICK", "VIP_OFFER", 1);
				// The VIP screen is parented under this rotator and reports its closing through
				// OnVIPClose.
				GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.VIP_OFFER]);
				go.GetComponent<VIPOffer>().callbackOnClose = OnVIPClose;
				go.transform.parent = this.transform;
				break;
		case SubRotatorType.ADS_OFFER:
				GoogleAnalyticsV4.getInstance().LogEvent("SUBMENU", "CLICK", "ADS_OFFER", 1);
				// Three callbacks are passed. The first grants a reward and rotates, the second
				// shows the VIDEOREWARD_SKIPPED dialog, and the third shows the VIDEOREWARD_FAILED
				// dialog; only the first changes the offer.
				AdsManager.PlayVideo(true, delegate(string obj){
					Manager<UIManager>.GetInstance().GetRandomReward();
					SetNewType();
				}, delegate(string obj){
					GameObject skippedDialog = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
					skippedDialog.transform.parent = this.transform;
					skippedDialog.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
					TextManager.GetText("VIDEOREWARD_STATUS"), 
					TextManager.GetText("VIDEOREWARD_SKIPPED"), true, null, DialogButtonType.OK, 
					null, null, DialogIconType.ICON_BOTTLE);
				}, delegate(string obj) {
					GameObject failedDialog = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
					failedDialog.transform.parent = this.transform;
					failedDialog.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
					TextManager.GetText("VIDEOREWARD_STATUS"), 
					TextManager.GetText("VIDEOREWARD_FAILED"), true, null, DialogButtonType.OK, 
					null, null, DialogIconType.ICON_BOTTLE);
				});
				break;
		case SubRotatorType.LIKE_OFFER:
				GoogleAnalyticsV4.getInstance().LogEvent("SUBMENU", "CLICK", "LIKE_OFFER", 1);
				Application.OpenURL("https://www.facebook.com/examplegamepage");
				// Setting the flag stops SetNewType from offering the like again, and the reward
				// is granted right away.
				ApplicationManager.bSudahLike = true;
				GetRandomReward(string.Empty);
				break;
		case SubRotatorType.RATING_OFFER:
				GoogleAnalyticsV4.getInstance().LogEvent("SUBMENU", "CLICK", "RATING_OFFER", 1);
			Application.OpenURL("market://details?id=com.braretia.badminton");
				// Rating follows the same pattern: set the flag first, then grant the reward and
				// rotate.
				ApplicationManager.bSudahRating = true;
				GetRandomReward(string.Empty);
				break;
		case SubRotatorType.INVITE_OFFER:
				GoogleAnalyticsV4.getInstance().LogEvent("VIRAL", "SHARE", "SUBMENU", 1);
				// Rotates immediately; the invite reward comes later from AddBonusShareReward.
				InviteYourFriends(null);
				SetNewType();				
				break;
		}
	}
	
	/// <summary>
	/// Walks a chain of coin flips, where each Random.Range(0,2) gives 0 half the time. The first
	/// branch whose flip and conditions pass wins, with INVITE_OFFER as the fallback. Take a
	/// synched non-pro player who has not liked or rated and has a video ready: the odds are VIP
	/// 1/2, like 1/4, rating 1/8, ads 1/16 and invite 1/16. A pro player who has liked and rated,
	/// with no video ready, always gets INVITE_OFFER.
	/// </summary>
	public void SetNewType(){
						
		if(!ApplicationManager.playerData.bProMember && UnityEngine.Random.Range(0,2)==0 && ApplicationManager.bDataSynched){
			//only if playerdata available
			GoogleAnalyticsV4.getInstance().LogEvent("SUBMENU", "SHOW", "VIP_OFFER", 1);
			SetAs(SubRotatorType.VIP_OFFER);
		}
		else if(UnityEngine.Random.Range(0,2)==0 && !ApplicationManager.bSudahLike){
			GoogleAnalyticsV4.getInstance().LogEvent("SUBMENU", "SHOW", "LIKE_OFFER", 1);
			SetAs(SubRotatorType.LIKE_OFFER);
		}
		else if(UnityEngine.Random.Range(0,2)==0 && !ApplicationManager.bSudahRating){
			GoogleAnalyticsV4.getInstance().LogEvent("SUBMENU", "SHOW", "RATING_OFFER", 1);
			SetAs(SubRotatorType.RATING_OFFER);
		}
		else if(AdsManager.IsVideoReady() && UnityEngine.Random.Range(0,2) ==0 ){
			GoogleAnalyticsV4.getInstance().LogEvent("SUBMENU", "SHOW", "ADS_OFFER", 1);
			SetAs(SubRotatorType.ADS_OFFER);
		}
		else {
			GoogleAnalyticsV4.getInstance().LogEvent("SUBMENU", "SHOW", "INVITE_OFFER", 1);
			SetAs(SubRotatorType.INVITE_OFFER);
		}
	}
	
	void OnFinishSynch(string payload){
		// Both success payloads mean login and player data are ready, so a real offer can be
		// picked.
		if(payload == "onLoginFinished" || payload == "onHouseSynched"){// login & playerdata is now available
			SetNewType();
			GoogleAnalyticsV4.getInstance().LogEvent("DATA_SYNCH", "RESULT", "SUCCESS", 1);
			Manager<UIManager>.GetInstance().RefreshPlayerMock();
		}
		else {
						
			GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
			go.transform.parent = this.transform;
			
			// A failed login brings back the connect prompt, while a failed sync still rotates to
			// an offer; SetNewType offers VIP only when bDataSynched is true.
			if(payload == "onLoginFailed"){
				GoogleAnalyticsV4.getInstance().LogEvent("SOCIAL", "LOGIN", "FAIL", 1);
				go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
				TextManager.GetText("WARNING_CONNECT"), 
				TextManager.GetText("LOGIN_FAILED"), false, null, DialogButtonType.OK, 
				null, null, DialogIconType.ICON_WARNING);
				SetAs(SubRotatorType.PLEASE_CONNECT);
			}
			else if(payload == "onSynchFailed"){
				GoogleAnalyticsV4.getInstance().LogEvent("DATA_SYNCH", "RESULT", "FAIL", 1);
				go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(
				TextManager.GetText("WARNING_CONNECTION"), 
				TextManager.GetText("CONNECTION_FAILED"), false, null, DialogButtonType.OK, 
				null, null, DialogIconType.ICON_WARNING);
				SetNewType();
			}
			
			go.GetComponent<CustomizableDialogWindow>().AddDepth(30);
			
		}
	}
	
	public void SetAs(SubRotatorType type){
		currType = type;
		
		for(int i=0;i<icon.Length;i++) icon[i].SetActive(false);
		// The icon array is indexed by the enum's integer value, so its order and length must
		// match SubRotatorType.
		icon[(int)currType].SetActive(true);
		
		bg.color = ContentSettings.SUBMENU_BACKGROUND_COLORS[currType];
		// The background and the button's default colour both come from SUBMENU_BACKGROUND_COLORS,
		// which needs an entry for every type.
		myButton.defaultColor = ContentSettings.SUBMENU_BACKGROUND_COLORS[currType]; 
		// Re-enabled here for every type; only the WAITING case turns it back off.
		myButton.isEnabled = true;
		
		switch(currType){
			case SubRotatorType.WAITING:
				message.text = TextManager.GetText("SUBMENU_WAITING");
				myButton.isEnabled = false;
				break;
			case SubRotatorType.PLEASE_CONNECT:
				message.text = TextManager.GetText("SUBMENU_PLEASE_CONNECT");
				break;
			case SubRotatorType.VIP_OFFER:
				message.text = TextManager.GetText("SUBMENU_VIP_OFFER") ;
				break;
			case SubRotatorType.ADS_OFFER:
				message.text = TextManager.GetText("SUBMENU_ADS_OFFER");
				break;
			case SubRotatorType.LIKE_OFFER:
				message.text = TextManager.GetText("SUBMENU_LIKE_OFFER");
				break;
			case SubRotatorType.RATING_OFFER:
				message.text = TextManager.GetText("SUBMENU_RATING_OFFER");
				break;
			case SubRotatorType.INVITE_OFFER:
				message.text = TextManager.GetText("SUBMENU_INVITE_OFFER");
				break;
		}
	}
}
