using UnityEngine;

/// <summary>
/// The dialog prefabs, indexed as UIType: 0 CustomizableDialogWindow, 1 InGameMenu, 2 KejuaraanDialog,
/// 3 LevelUpDialog, 4 IAPPopUp, 5 ConfigMenu, 6 VIPOffer, 7 AdsOffer.
/// </summary>
public class UIRepository : Manager<UIRepository> {
	public GameObject[] UICollection;
}
