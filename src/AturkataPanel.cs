/*
 * Lets the player edit one of three word lists stored in the player data. InitWords fills the
 * inputs from the chosen list and remembers its category. UpdateWords later writes the input texts
 * back into that same list. It then saves for pro players, or hands off through callbackVIP.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AturkataPanel : MonoBehaviour 
{
	public UILabel[] wordInput;
    
    private string currCat;

	public Action<string> callbackVIP
	{
		get;
		set;	
	}

	public void InitWords(string wordCat)
	{
		// Any category other than "HAPPY" or "SAD" selects the hit words.
		List<string> list = wordCat == "HAPPY" ? ApplicationManager.playerData.happyWords : 
							(wordCat == "SAD" ? ApplicationManager.playerData.sadWords : ApplicationManager.playerData.hitWords);

        currCat = wordCat;

		// wordInput must hold at least as many labels as the list has words.
		for(int i=0; i < list.Count; i++)
		{
			wordInput[i].text = list[i];
			wordInput[i].gameObject.GetComponent<UIInput>().value = list[i];
		}
	}
    
    public bool ContainsBadWords(ref string inputWord, bool bAutoCensor = true)
    {
        return false;
    }

	public void UpdateWords()
	{
		// Jika user refresh
		List<string> list = currCat == "HAPPY" ? ApplicationManager.playerData.happyWords : 
							(currCat == "SAD" ? ApplicationManager.playerData.sadWords : ApplicationManager.playerData.hitWords);
		for(int i=0; i < list.Count; i++)
		{
			// This writes into the list object owned by playerData, so the stored words change in
			// memory whichever branch follows.
			list[i] = wordInput[i].text;
		}

        if (!ApplicationManager.isPlayerPro())
        {
			if(callbackVIP != null){
				callbackVIP("WORDS");
			}
        }
        else
        {
			ApplicationManager.bDataSynched = false;
			Manager<PersistenceManager>.GetInstance().Save();
        }
	}
}
