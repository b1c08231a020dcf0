/*
 * Shows a paged help dialog in which exactly one page object is active at a time. Start fills the
 * text labels and then hides the dialog. Init resets it to the first page and stores a callback.
 * OnNextPage advances through the pages, and going past the last one, like Escape, runs OnClose,
 * which calls the callback and deactivates the object.
 */
using UnityEngine;
using System;

public class HelpDialog : MonoBehaviour {
	
	public UILabel[]	tutorialMessage;
	public UIButton		NextButton; //mirip2 si Close button ya..
	
	public GameObject[] pages;
	
	private Action		callback;
	
	private int currPage;
	
	
	
	void Start() {
		
		// tutorialMessage needs at least 13 labels; label 1 is the next or close button text.
		tutorialMessage[0].text = TextManager.GetText("HELP_");
		tutorialMessage[1].text = TextManager.GetText("NEXT_");
		tutorialMessage[2].text = TextManager.GetText("CRIB_TUTORIAL_MSG1");
		tutorialMessage[3].text = TextManager.GetText("CRIB_INSTRUCTION_STAIRS");
		tutorialMessage[4].text = TextManager.GetText("CRIB_INSTRUCTION_EDIT");
		tutorialMessage[5].text = TextManager.GetText("CRIB_INSTRUCTION_VISIT");
		tutorialMessage[6].text = TextManager.GetText("CRIB_INSTRUCTION_BACK");
		tutorialMessage[7].text = TextManager.GetText("CRIB_INSTRUCTION_INVENTORY");
		tutorialMessage[8].text = TextManager.GetText("CRIB_INSTRUCTION_PAINT");
		tutorialMessage[9].text = TextManager.GetText("CRIB_INSTRUCTION_GIFT");
		tutorialMessage[10].text = TextManager.GetText("CRIB_INSTRUCTION_HOME");
		tutorialMessage[11].text = TextManager.GetText("CRIB_TUTORIAL_MSG3");
		tutorialMessage[12].text = TextManager.GetText("CRIB_TUTORIAL_MSG2");
		
		
		OnClose();
		
	}
	
	public void Init(int playerId, Action cb) {
		
		currPage = 0;
		SetPage(currPage);
		
		
		callback = cb;
		
	}
	
	void SetPage(int idx) {
		
		currPage = idx;
		
		for (int i = 0; i < pages.Length; ++i) {
			pages[i].SetActive(i == currPage);
		}
		
		// On the last page the button text switches to the close text, since the next press closes
		// the dialog.
		if (currPage == pages.Length-1) {
			
			tutorialMessage[1].text = TextManager.GetText("CLOSE_");
		}
		else {
			
			tutorialMessage[1].text = TextManager.GetText("NEXT_");
		}
		
	}
	
	public void OnNextPage() {
		
		currPage++;
		
		// With 3 pages, pressing next on page 2 makes currPage 3, which fails the test, so the
		// dialog closes.
		if (currPage < pages.Length) SetPage(currPage);
		else OnClose();
		
	}
		
	public void OnClose() {
		
		if (callback!=null) 
			callback();
		
		gameObject.SetActive(false);
	}

	void Update() {
		
		if (Input.GetKeyUp(KeyCode.Escape))	OnClose();
		
	}
}
