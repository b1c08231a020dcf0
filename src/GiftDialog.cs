/*
 * Lets the player pick one of three gift types for a friend, edit a message and send both through
 * a callback. Init stores the friend id and callback and shows a random default message.
 * OnSelectGift records the chosen code and rerolls the message until OnChangePesan marks it as
 * edited by the user.
 */
using UnityEngine;
using System;

public class GiftDialog : MonoBehaviour {
	
	public UIButton[] giftButtons;
	public GameObject selection;
	
	private string pesan = string.Empty;
	private string gift = string.Empty;
	private bool bMasihDefault = true;
	
	private int friendId;
	private string[] giftCodes = { "COIN", "ENERGY", "POWERUP" };
	
	public UILabel messageForFriend;
	
	private Action<string, string, int> callback;
	
	void Start() {
		
		selection.SetActive(false);
		
		for (int i=0; i<giftButtons.Length; i++) {
			
			EventDelegate del = new EventDelegate(this, "OnSelectGift");
			// Each button's delegate stores its own index, which arrives as sel in OnSelectGift.
			del.parameters[0].value = i;
			EventDelegate.Set(giftButtons[i].onClick, del);
		}
	
	}
	
	
	void OnSelectGift(int sel) {
		selection.SetActive(true);
		selection.transform.localPosition = giftButtons[sel].transform.localPosition;
		
		// Button i maps to giftCodes[i], so only the first three buttons have a code.
		gift = giftCodes[sel];
		
		if (bMasihDefault) {
			
			// The integer Random.Range excludes its upper bound, so the key is
			// "GIFTDEFAULT_MESSAGE1" or "GIFTDEFAULT_MESSAGE2".
			pesan = TextManager.GetText("GIFTDEFAULT_MESSAGE" + UnityEngine.Random.Range(1, 3));
			
			this.messageForFriend.text = pesan;
			
		}
	
	}
	
	
	public void Init(int friendId, Action<string,string,int> cb) {
		
		callback = cb;
		
		bMasihDefault = true;
		
		this.friendId = friendId;
		
		this.pesan = TextManager.GetText("GIFTDEFAULT_MESSAGE"+UnityEngine.Random.Range(1,3));
		
		
		
		this.messageForFriend.text = pesan;
		messageForFriend.color = new Color(243/255f, 240/255f, 223/255f, 125/255f);
		messageForFriend.GetComponent<UIInput>().ChangeDefaultColor();
	}
	
	public void OnChangePesan() {
		
		this.pesan = messageForFriend.text;
		
		messageForFriend.color = ContentSettings.UI_COLORS["WHITE_CREAM"];
		messageForFriend.GetComponent<UIInput>().ChangeDefaultColor();
		bMasihDefault = false;
		
	}
	
	public void OnSendGift() {
		
		if (callback!=null) callback(gift, pesan, friendId);
		
	}
	

	public void OnClose() {
		
		
		// Closing reuses the send callback, with "EXIT" as the gift code and 0 as the friend id.
		if (callback!=null) callback("EXIT", "success", 0);
	}
		
	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape))	OnClose();
	}
}
