/*
 * Lets the player pick one of two characters. Clicking a picture calls SetPilihan with that
 * picture's index, which greys both pictures and highlights the chosen one. SaveAndExit reports
 * the index through callback and then destroys the dialog.
 */
using UnityEngine;
using MovementEffects;
using System;

public class CharSelect : MonoBehaviour {
	
	public UIButton btnSaveAndExit;
	public GameObject[] pic;
	public GameObject[] pointer;
	public GameObject[] btnPic;

	public Action<int> callback;

	public UILabel title;
	public UILabel msg1;
	public UILabel msgfooter;
	public UILabel btnLabel;

	/// <summary>
	/// Index 0, the first character, is preselected.
	/// </summary>
	private int pilih=0;
	
	// Use this for initialization
	void Start () {
		SetPilihan(pilih);
	
		int i = 0;
		
		// The count is fixed at two, so pic and pointer need at least two entries each.
		for(i=0;i<2;++i){
			UIButton buttonPic = ((UIButton)pic[i].GetComponent("UIButton"));
			EventDelegate ed = new EventDelegate(this, "SetPilihan");
			// The current value of i is stored in the delegate, so each picture keeps its own
			// index.
			ed.parameters[0].value = i;
			EventDelegate.Set(buttonPic.onClick,  ed);
		}

		title.text = TextManager.GetText("CHARSELECT_TITLE");
		msg1.text = TextManager.GetText("CHARSELECT_MSG");
		btnLabel.text = TextManager.GetText("CHARSELECT_BUTTON");
	}

	private void SetPilihan(int pilihan)
	{
		pilih = pilihan;
		
		int i=0;
		
		for(i=0;i<2;++i){
			((UI2DSprite)pic[i].GetComponent("UI2DSprite")).color = Color.grey;
			pointer[i].SetActive(false);
		}
		
		((UI2DSprite)pic[pilih].GetComponent("UI2DSprite")).color = Color.white;
		((UIButton)pic[pilih].GetComponent("UIButton")).defaultColor = Color.white;
		pointer[pilih].SetActive(true);
	}
	
	public void SaveAndExit()
	{
		if (callback != null)
		{
			callback(pilih);
		}

		Destroy(this.gameObject);
	}
}
