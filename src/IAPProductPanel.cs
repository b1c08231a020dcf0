/*
 * Fills one store card either from a store product or as a free bonus offer, and on click hands
 * its product and panel type to the callback it was given. Product cards keep type 0, which the
 * popup's OnPurchase sends to the store as a paid purchase; bonus cards carry types 1 to 4.
 */
using UnityEngine;
using System;

public class IAPProductPanel : MonoBehaviour {

	public GameObject[] icons;
	public UI2DSprite BG;
	public UILabel title;
	public UILabel price;
	public UILabel amount;
	public UILabel salespitch;
	private UnityEngine.Purchasing.Product product;
	private Action<UnityEngine.Purchasing.Product, int> purchaseCallback;

	/// <summary>
	/// Indexed by tipePanel minus 1: types 1 and 3 are shares, 2 and 4 are ads, and the first two
	/// give energy.
	/// </summary>
	private string[] SALESPITCH_TEXTID = new string[] { "SHARE_TOGET_ENERGY", "ADS_TOGET_ENERGY", "SHARE_TOGET_COIN", "ADS_TOGET_COIN"};

	public int tipePanel;
	
	public string tipeProduct { set; get; }
	public int amountGiven { set; get; }

	// Use this for initialization
	public void Init(UnityEngine.Purchasing.Product prod, Action<UnityEngine.Purchasing.Product, int> callback = null, int idx = 0, int type = 0) {
		product = prod;
		tipePanel = type;
		purchaseCallback = callback;

        for(int i = 0; i < icons.Length; i++) { icons[i].SetActive(false); }

		//inisitalize icons

		tipeProduct = prod.definition.id.Contains("coin")? "coin" : "energy";
		// The text before the first dash is the amount, so an id like "100-coin-2" gives 100; a
		// non-numeric prefix makes int.Parse throw.
		string amountnya = prod.definition.id.Split('-')[0];
		amountGiven = int.Parse(amountnya);

		title.text = TextManager.GetText(prod.definition.id);
		price.text = prod.metadata.localizedPriceString;
		salespitch.text = idx == 1 ? TextManager.GetText("BEST_VALUE") : string.Empty;
		if (tipeProduct == "coin") {
			BG.color = ContentSettings.UI_COLORS["ORANGE"];
			this.GetComponent<UIButton>().defaultColor = ContentSettings.UI_COLORS["ORANGE"];
			amount.text = "+ " + amountGiven;

			// The id's last digit picks the icon: a final 2 lights icons[1] for coins, while
			// energy shifts by 3 to icons[4].
			int ikonc = int.Parse( prod.definition.id.Substring(prod.definition.id.Length-1) );
			icons[ikonc-1].SetActive(true);
		}
		else {
			BG.color = ContentSettings.UI_COLORS["BLUE"];
			this.GetComponent<UIButton>().defaultColor = ContentSettings.UI_COLORS["BLUE"];
			amount.text = "+ " + amountGiven;

			int ikonc = int.Parse( prod.definition.id.Substring(prod.definition.id.Length-1) );
			icons[ikonc-1+3].SetActive(true);
		}
	}

	//inisialisasi panel tawaran coin atau energy dari video atau share fb
	public void InitAsBonus(int type, Action<UnityEngine.Purchasing.Product, int> callback = null) {
		tipePanel = type;
		product = null;
		purchaseCallback = callback;

		salespitch.text = TextManager.GetText(SALESPITCH_TEXTID[tipePanel-1]);
		price.text = string.Empty;
		// Coin offers (types 3 and 4) give 25 and energy offers give 1; bonus icons start at index
		// 6, so type 4 lights icons[9].
		if (tipePanel > 2) {
			amountGiven = 25;
            BG.color = ContentSettings.UI_COLORS["ORANGE"];
			this.GetComponent<UIButton>().defaultColor = ContentSettings.UI_COLORS["ORANGE"];
			amount.text = "+ " + amountGiven;
			icons[tipePanel-1+6].SetActive(true);
		}
		else {
			amountGiven = 1;
			BG.color = ContentSettings.UI_COLORS["BLUE"];
			this.GetComponent<UIButton>().defaultColor = ContentSettings.UI_COLORS["BLUE"];
			amount.text = "+ " + amountGiven;
			icons[tipePanel-1+6].SetActive(true);
		}
	}

	/// <summary>
	/// Bonus cards send a null product, so the receiver has to branch on tipePanel before using it.
	/// </summary>
	public void OnClick2() {
		if (purchaseCallback != null) {
			purchaseCallback(product, tipePanel);
		}
	}
}
