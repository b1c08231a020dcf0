/*
 * Base behaviour for menu screens that show a walking player mock and an avatar panel. Start
 * initialises the application and finds the avatar child objects. Subclasses run DoWalkToPlace to
 * move the mock to its set place. They can override DoSomethingAfterWalk, OnEnter, OnExit and
 * OnVIPWarningDialog; the base versions do nothing beyond returning true.
 */
using UnityEngine;
using System.Collections;
using System;

public class UIMenu : MonoBehaviour {

	public UnityEngine.Camera UICamera;

	//some/most UIMenus will have a playerMock
	public Player playerMock;
	
	public float PLAYERMOCK_PLACEX = 400f;
	public float PLAYERMOCK_PLACEY = 122f;
	public float PLAYERMOCK_SCALE = 1.3f;
	public int walking_time = 60;
	public CScreenObject playerMockAnchor;
	public GameObject avatarBG;
	public GameObject pointerPrefab;	
	public UILabel avatarLabel;
	public UI2DSprite avatarSprite;
	public GameObject avatarVIPSprite;
	public GoogleAnalyticsV4 googleAnalytics;

 	//other than that, there will be a menu above the playerMock
	//normally this one is just an empty game object
	public CScreenObject buttonOnCharAnchor;
	public UIButton buttonOnCharacter;
	public GameObject pointer;
	public UILabel labelOnChar;
	
	public bool bCurrentlyActive = true;
	public bool bExitSelesai = true;
	public bool bShowAvatar = true;
	private bool bShowAvatarCoroutine = true;
	public bool bBolehExit = true;
	
	public bool bAvatarBGShow { 
		get; set;
	}
	
	/// <summary>
	/// Hook called once the walk coroutine has snapped the mock to its place.
	/// </summary>
	virtual protected void DoSomethingAfterWalk(){}
				
	/// <summary>
	/// The flag changes only when avatarSprite exists; without it, bAvatarBGShow keeps its old
	/// value.
	/// </summary>
	public void SetAvatarBGVisible(bool bShow = true){
		if(avatarSprite != null){
			avatarSprite.gameObject.SetActive(bShow);
			bAvatarBGShow = bShow;
		}
	}

	virtual protected void Start(){
		
		ApplicationManager.InitApplication();
		
		bAvatarBGShow = true;
		avatarLabel = avatarBG.GetComponentInChildren<UILabel>();
		// avatarBG must have a child named avatarbg, which in turn must hold VIPAvatarBG; Start
		// hides that VIP layer.
		avatarSprite = avatarBG.transform.FindChild("avatarbg").GetComponent<UI2DSprite>();
		
		avatarVIPSprite = avatarSprite.transform.FindChild("VIPAvatarBG").gameObject;
		avatarVIPSprite.SetActive(false);
	}
	
	virtual protected IEnumerator DoWalkToPlace(){
			
		float destX = PLAYERMOCK_PLACEX;
		float destY = PLAYERMOCK_PLACEY;
		
		// Per-frame step over walking_time frames. Going from x 0 to the default 400 over 60
		// frames gives dx of about 6.67.
		float dx = (destX - playerMockAnchor.x)/walking_time;
		
		// Flips the sprite to face the walk direction; an anchor already at destX faces right.
		playerMock.transform.localScale = new Vector3(
		(dx < 0 ? -1 : 1) * Mathf.Abs(playerMock.transform.localScale.x),
		playerMock.transform.localScale.y
		);
		
		playerMock.SetAnimState("walk");
		
		for(int i = 0; i < walking_time; i++){
			playerMockAnchor.x += dx;
			playerMockAnchor.y = destY;
											
			playerMock.SetAnimState("walk");
			if(buttonOnCharAnchor != null){
				buttonOnCharAnchor.x = playerMockAnchor.x;
				buttonOnCharAnchor.y = playerMockAnchor.y;
			}
			yield return null;
		}
		// Snapping to the exact place removes any rounding drift left by adding dx every frame.
		playerMockAnchor.x = PLAYERMOCK_PLACEX;
		playerMockAnchor.y = PLAYERMOCK_PLACEY;
		if(buttonOnCharAnchor != null){
			buttonOnCharAnchor.x = playerMockAnchor.x;
			buttonOnCharAnchor.y = playerMockAnchor.y;
		}
		playerMock.SetAnimState("idle");
		
		DoSomethingAfterWalk();
	}
	
	/// <summary>
	/// Fades the avatar panel. Showing adds 0.05 per frame, about 20 frames from 0; hiding
	/// subtracts 0.25, about 4 frames from 1. It then clamps the alpha and runs the callback once.
	/// </summary>
	virtual protected IEnumerator DoShowHideAvatar(){
		UIPanel panel = avatarBG.GetComponent<UIPanel>();
		if(bShowAvatarCoroutine){
			while(panel.alpha < 1){
				panel.alpha += 0.05f;
				yield return null;
			}
			panel.alpha = 1;
		} else {
			while(panel.alpha > 0){
				panel.alpha -= 0.25f;
				yield return null;
			}
			panel.alpha = 0;
		}
		bSudahAdaCoroutine = false;
		if(callback != null){
			callback();
			callback = null;
		}
	}
	
	bool bSudahAdaCoroutine = false;
	
	Action callback;
	
	public void ShowHideAvatar(bool bShow = true, Action cb = null, bool bShowAvatarBG = true){
		
			if(avatarBG != null){
				
				// Starting again stops the running fade, and the earlier callback is replaced, so
				// that callback never runs.
				if(bSudahAdaCoroutine){
					StopCoroutine("DoShowHideAvatar");
				}
				
				bSudahAdaCoroutine = true;
				bShowAvatarCoroutine = bShow;
				callback = cb;
				StartCoroutine("DoShowHideAvatar");
			}
	}
	
	public void StopWhateverDoing(){
		// Stops every coroutine on this menu, including a walk or fade in progress.
		StopAllCoroutines();
	}
	
	virtual public bool OnExit(bool bForce = false){
		return true;
	}
	virtual public bool OnEnter(){
		return true;
	}

	virtual public bool OnVIPWarningDialog(DialogButtonValue val){
		switch(val){
		case DialogButtonValue.Yes:
			break;
		case DialogButtonValue.No:
			break;
		case DialogButtonValue.VIPOffer:
			break;
		}
		return true;
	}
}
