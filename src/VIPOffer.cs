/*
 * Runs the VIP membership screen: a set of sales pages ending in a store page that lists three
 * subscription products with localised prices. Start dresses a randomised player mock, fills the
 * label texts, prepares the store page and shows page 0. The navigation methods move between pages
 * through SetPage. Buying goes through OnSubscribe, which logs in first when needed, and then
 * OnPurchaseResult, which grants VIP days and shows the success page. bBolehTutup blocks closing
 * with Escape while a purchase or login is pending.
 */
using System;
using UnityEngine;
using Soomla.Profile;
using Soomla.Store;
using UnityEngine.Purchasing;

public class VIPOffer : MonoBehaviour {
	
	public Action callbackOnClose {get; set;}
	
	public GameObject[] pages;
	public Color[] pagesColor;
	
	public GameObject pageError;
	public GameObject pageSuccess;
	
	public UIButton buttonGetMember;
	public UIButton buttonLihatDulu;
	public UIButton[] buttonSubscribe;
	public UI2DSprite bg;
	public UILabel[] labels;

	public CustomizedCharacter playerMock;
	public GameObject pageMarker;
	public GameObject pageCounter;
		
	public GameObject[] iconSalesPitch;
	public GameObject[] buttonNav;
		
	int currPage = 1;
	int TotalPages = 4;
	
	void Start(){
		
		ContentSettings.LoadAllItemsData(true);
		TextManager.LoadAllTexts(true);
		
		// Without player data, the mock falls back to gender value 0.
		playerMock.Gender = (GenderType)(ApplicationManager.playerData != null ? ApplicationManager.playerData.Gender : 0);
		

		string playerMockRandomBaju = ContentSettings.GetRandomBody(playerMock.Gender, true);
		playerMock.ChangeBaju(ContentSettings.BajuItemsCollection[playerMockRandomBaju].ResourceId, 
							ContentSettings.BajuItemsCollection[playerMockRandomBaju].Color1, 
							ContentSettings.BajuItemsCollection[playerMockRandomBaju].Color2, true);
		
		playerMock.ChangeHair(ContentSettings.GetRandomHair(playerMock.Gender), "BLACK");
		playerMock.ChangeSkinColor("NORMAL");
		playerMock.ChangePantsColor(ContentSettings.GetRandomPantsColor(true));
		playerMock.ChangeHairColor(ContentSettings.GetRandomHairColor(true));
		playerMock.ShowAllParts();

		SpriteRenderer[] allSprite = GetComponentsInChildren<SpriteRenderer>();
		foreach(SpriteRenderer s in allSprite){
			// Raises every child sprite's sorting order by 1000 so this screen's sprites sort
			// above the rest.
			s.sortingOrder += 1000;
		}
		
		//sales pitch reasons
		
		for(int i = 0; i < 8; i++){
			// Needs at least 20 labels: 0 to 7 for pitch lines, 8 to 11 for custom words, 13 for
			// the header, and 14 to 19 for store names and prices.
			labels[i].text = TextManager.GetText("VIP_TEXTPITCH_" + (i +1));
		}
				
		// Range(1,4) picks 1, 2 or 3. That pitch overwrites label 7, and only the icon at index
		// whichPitch-1 stays visible.
		int whichPitch = UnityEngine.Random.Range(1,4);
		labels[7].text = TextManager.GetText("SALES_PITCH"+whichPitch);
		
		for(int i = 0; i < iconSalesPitch.Length; i++){
			iconSalesPitch[i].SetActive(i+1==whichPitch);
		}
		
		//customized saleses pitch reasons
		for(int i = 8; i < 12; i++){
			labels[i].text = TextManager.GetText("CUSTOMIZED_WORDS" + (i - 7));
		}
		
		labels[13].text = TextManager.GetText("DAFTAR_VIP_MEMBER");
		buttonGetMember.GetComponentInChildren<UILabel>().text = TextManager.GetText("VIP_OFFER_BUTTON");
		buttonLihatDulu.GetComponentInChildren<UILabel>().text = TextManager.GetText("VIP_SHOWFIRST");
		
		// First-time init wires the subscribe buttons and does not show the error page, even if
		// the store is not ready.
		InitStorePage(true);
		
		playerMock.SetEkspresi("senang");
		playerMock.SetAnimState("win1",true,false);
		
		SetPage(0);

		if(Manager<UIManager>.GetInstance())
			Manager<UIManager>.GetInstance().LockCurrUI(false);
	}
	
	void OnPurchaseResult(bool bSuccess, Product prod){
		// Closing is allowed again whether or not the purchase succeeded.
		bBolehTutup = true;
		if(bSuccess){
			// Any id not matched below keeps 7 days; the lifetime product grants 99999.
			int VIP_days = 7;
			if(prod.definition.id == "subcriptionLifetime"){
				VIP_days = 99999;
			}
			else if(prod.definition.id == "subscription1Month"){
				VIP_days = 30;
			}
			else if(prod.definition.id == "subscription1Week"){
				VIP_days = 7;
			}
			
			ApplicationManager.SetVIP(true, VIP_days);
			GoogleAnalyticsV4.getInstance().LogEvent("VIP", "BOUGHT", prod.definition.id.ToUpper(), 1);
			SetPageSuccess();
		
		}
	}
	
	bool bBolehTutup = true;
	
	void OnSubscribe(string id){
		bBolehTutup = false;
		// A purchase needs a social login and an online connection. Otherwise it logs in and, on
		// success, calls itself again with the same id.
		if(ApplicationManager.SocialId != "none" && ApplicationManager.bOnlineAvailable){
			Manager<PurchaseManager>.GetInstance().MakePurchase(id, OnPurchaseResult);
		} else {
			
			ApplicationManager.TryToLoginSocialMedia(delegate(string payload){

				if(payload == "onLoginFinished" || payload == "onHouseSynched"){// login & playerdata is now available
					OnSubscribe(id);
				}
				else {
	 				GameObject go = GameObject.Instantiate(Manager<UIRepository>.GetInstance().UICollection[(int)UIType.COMMON_DIALOGWINDOW]);
					go.transform.parent = this.transform;
					go.GetComponent<CustomizableDialogWindow>().InitDialogWindow(TextManager.GetText("WARNING_CONNECT"), TextManager.GetText("BELUM_CONNECT"), true, null, DialogButtonType.OK,null, null, DialogIconType.ICON_WARNING);
					go.GetComponent<CustomizableDialogWindow>().AddDepth(300);
					// Closing is re-enabled only on login failure; on success the flow moves on to
					// the purchase.
					bBolehTutup = true;
				}
				});
		}
	}
	
	void SetPageError(){
			pageError.SetActive(true);
			for(int i = 0; i < pages.Length; i++)
				pages[i].SetActive(false);
			buttonGetMember.gameObject.SetActive(false);	
	}
	
	void SetPageSuccess(){
			pageSuccess.SetActive(true);
			for(int i = 0; i < pages.Length; i++)
				pages[i].SetActive(false);
			buttonGetMember.gameObject.SetActive(false);	
			buttonNav[0].gameObject.SetActive(false);
			buttonNav[1].gameObject.SetActive(false);
	}
	
	void InitStorePage(bool bFirstTime = false){
	
		// Each product fills its name and price labels only if found; a missing product keeps its
		// previous text.
		if(Manager<PurchaseManager>.GetInstance().IsInitialized() && !Manager<PurchaseManager>.GetInstance().bError){
			
			Product prod = Manager<PurchaseManager>.GetInstance().FindById("subscription1Week");
	 			if(prod != null){
		 			labels[14].text = TextManager.GetText(prod.definition.id+"Long");
		 			labels[15].text = prod.metadata.localizedPriceString;	 			
	 			}
	 		
	 		prod = Manager<PurchaseManager>.GetInstance().FindById("subscription1Month");	
				if(prod != null){
		 			labels[16].text = TextManager.GetText(prod.definition.id+"Long");
		 			labels[17].text = prod.metadata.localizedPriceString;	 			
	 			}
	 		
	 		prod = Manager<PurchaseManager>.GetInstance().FindById("subcriptionLifetime");	
				if(prod != null){
		 			labels[18].text = TextManager.GetText(prod.definition.id+"Long");
		 			labels[19].text = prod.metadata.localizedPriceString;	 			
	 			}
 		
 		} else {
 			// Later visits to the store page show the error page when the store is not ready or
 			// has reported an error.
 			if(!bFirstTime)
 				SetPageError();
 		}
 		
 		if(bFirstTime){
			string[] id = new string[]{"subscription1Week", "subscription1Month", "subcriptionLifetime"};
			for(int i = 0; i < 3; i++){
				UIEventTrigger ut = buttonSubscribe[i].GetComponent<UIEventTrigger>();
				EventDelegate ed = new EventDelegate(this, "OnSubscribe");
				// Binds the product id to OnSubscribe's string parameter, so each of the three
				// buttons buys its own product.
				ed.parameters[0].value = id[i];
				EventDelegate.Add(ut.onClick, ed);
			}
		}
	}
	
	public void SetPage(int page){
			pageError.SetActive(false);
			pageSuccess.SetActive(false);
		
			currPage = page;
		
			// pagesColor needs an entry for every page index.
			bg.color = pagesColor[page];
		
			for(int i = 0; i < pages.Length; i++){
				pages[i].SetActive(false);
			}
			
			pages[currPage].SetActive(true);
			
			// The last page is the store page: it refreshes the products and hides the get-member
			// and show-first buttons.
			if(currPage == pages.Length -1){
				InitStorePage();
				buttonGetMember.gameObject.SetActive(false);	
				buttonLihatDulu.gameObject.SetActive(false);	

			} else {
				buttonGetMember.gameObject.SetActive(true);	
				buttonLihatDulu.gameObject.SetActive(true);	
			}
			
			// The marker moves 50 units per page, for example x 100 on page 2.
			pageMarker.transform.localPosition = new Vector3(currPage * 50, 0);
			pageCounter.SetActive(!(currPage == (pages.Length-1)));
				
	        if(GoogleAnalyticsV4.getInstance() != null){
                GoogleAnalyticsV4.getInstance().LogEvent("VIP", "SHOW", "PAGE"+page, 1);
			}
	}
	
	public void OnPressLeft(){
		// While the error page is showing, left does not move back; it just hides the error and
		// shows the current page again.
		if(!pageError.activeSelf)
			currPage--;
		pageError.SetActive(false);
		if(currPage < 0){
			currPage = 0;
		}
				
		SetPage(currPage);
	}
	
	public void OnPressRight(){
		pageError.SetActive(false);
		currPage++;
		if(currPage >= pages.Length){
			currPage = pages.Length-1;
		}
				
		SetPage(currPage);
	}
	
	public void OnPressGetMember(){
		SetPage(pages.Length-1);
	}
	
	public void OnClose(){
		// Restores the UI manager's dialog and lock state, then runs the close callback and
		// destroys the screen.
		if(Manager<UIManager>.GetInstance()){
			Manager<UIManager>.GetInstance().bolehDialog = true;
			Manager<UIManager>.GetInstance().LockCurrUI(true, 0);
		}
		
		if(callbackOnClose != null) callbackOnClose();
		Destroy(this.gameObject);
	}
	
	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape) && bBolehTutup){
			OnClose();
		}
	}
}
