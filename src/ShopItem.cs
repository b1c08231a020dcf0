/*
 * Fills one shop tile from an ItemTypeData record: SetItem writes the price and amount labels,
 * shows or hides the VIP marker, and spawns a category-specific icon prefab as a child of the
 * tile, tinting it where the category has colours. For unique hair, body and face-accessory items
 * it then checks the player's owned lists and switches the tile to an owned state. Selected sets
 * the background colour and reads the VIP marker that SetItem has just set, so SetItem ends by
 * calling Selected(false). Awake clears the owned flag before any item is assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopItem : MonoBehaviour
{
    public UILabel price;
    public UILabel amount;
    public UILabel amountTop;
    public UISprite icon;
    public UI2DSprite bg;
    public UI2DSprite coin;
    /// <summary>
    /// Becomes true only inside SetItem, when a unique item's Id is in the player's matching owned
    /// list and the tile is not shown as inventory.
    /// </summary>
    public bool bOwned { get; set; }
    public ItemTypeData itemData { get; set; }
    /// <summary>
    /// Holds the last value passed to Selected.
    /// </summary>
    public bool bSelected;

    public GameObject VIPIcon;
    /// <summary>
    /// Each of these arrays is indexed by the integer value of an enum member parsed from
    /// IconSpriteName, so element order must match the enum's numeric values.
    /// </summary>
    public GameObject[] hairIconsPrefab;
    public GameObject[] faceAccIconsPrefab;
    public GameObject[] bajuIconsPrefab;
    public GameObject[] lain2IconsPrefab;

    void Awake()
    {
        bOwned = false;
    }

    void Start()
    {
    }

	/// <summary>
	/// An unselected tile is green when the VIP marker is active and blue otherwise; a selected
	/// tile is orange whatever its VIP state.
	/// </summary>
	public void Selected(bool selected)
	{
		bSelected = selected;
		if(!selected) 
        {
            if(VIPIcon.activeSelf)
            {
                bg.color = ContentSettings.UI_COLORS["GREEN"];
            }
			else
            {
                bg.color = ContentSettings.UI_COLORS["BLUE"];
            }
		}
		else
		{
			// Color takes channels from 0 to 1, so each hex byte is divided by 255f; for example
			// 0xe7 is 231, and 231/255 is about 0.906.
			bg.color = new Color (0xe7/255f,0x6e/255f,0x24/255f); 
		}
	}

    public void SetItem(ItemTypeData item, bool asInventory = false, bool asPrize = false)
    {
        itemData = item;
        price.text = TextManager.ShortenNumber(item.Price);
        // Unique items show no amount; for the others an AmountAdd of 5 gives "+5".
        amount.text = (item.Unique ? string.Empty : "+" + item.AmountAdd);
        amountTop.text = string.Empty;
        VIPIcon.SetActive(item.VIP);

        if (item.Category == "HAIR")
        {
            icon.spriteName = "none";
            // Enum.Parse turns the sprite name into a HairIds member, and its int value picks the
            // prefab; a name that matches no member makes Enum.Parse throw.
            GameObject rambutIcon = GameObject.Instantiate(hairIconsPrefab[(int)System.Enum.Parse(typeof(HairIds), item.IconSpriteName)]);
            // The prefab's first child is the palette, and its own children are the hair pieces
            // tinted below.
            Transform pallette     = rambutIcon.transform.GetChild(0);
            // The prefab's local position is read before reparenting so it can be kept as an
            // offset, shifted by (5, -30), under this tile.
            Vector3  rambutPosAwal = rambutIcon.transform.localPosition;

            rambutIcon.transform.parent = transform;
            rambutIcon.transform.localPosition = Vector3.zero + rambutPosAwal + new Vector3(5f,-30f);
            rambutIcon.transform.localScale = new Vector3 (0.5f,0.5f);

            int countChilds = pallette.transform.childCount;
            for (int i = 0; i < countChilds; i++)
            {
                Transform Panel_Hair = pallette.transform.GetChild(i);
                // Children tagged "skin" keep their own colour; every other child, and the palette
                // itself, gets the colour looked up with Color1.
                if(Panel_Hair.tag != "skin")
                    {
                        Panel_Hair.GetComponent<UI2DSprite>().color = ContentSettings.HAIR_COLORS[item.Color1];
                    }
            }
            
            pallette.GetComponent<UI2DSprite>().color = ContentSettings.HAIR_COLORS[item.Color1];
        }
        else if (item.Category == "BAJU")
        {
            icon.spriteName = "none";
            
            GameObject bajuIcon = GameObject.Instantiate (bajuIconsPrefab[(int)System.Enum.Parse(typeof(BodyIds), item.IconSpriteName)]);
            Vector3  bajuPosAwal = bajuIcon.transform.localPosition;
			
			bajuIcon.transform.parent = transform;
            bajuIcon.transform.localPosition = Vector3.zero + bajuPosAwal + new Vector3(0f,10f);

            bajuIcon.transform.localScale = Vector3.one;

            int countChilds = bajuIcon.transform.childCount;

            for (int i = 0; i < countChilds; i++)
            {
                Transform bajuPanel = bajuIcon.transform.GetChild(i);
                // Body children tagged "nocolour" keep their colours, the other children take
                // Color2, and the root sprite takes Color1.
                if(bajuPanel.tag != "nocolour")
                {
                    bajuPanel.GetComponent<UI2DSprite>().color = CustomizedCharacter.Parse (item.Color2);
                }
            }

            bajuIcon.GetComponent<UI2DSprite>().color = CustomizedCharacter.Parse (item.Color1);
        }
        else if (item.Category == "FACE_ACC")
        {
            icon.spriteName = "none";
            GameObject faceAccIcon = GameObject.Instantiate(faceAccIconsPrefab[(int)System.Enum.Parse(typeof(FaceAccIds), item.IconSpriteName)]);
            faceAccIcon.GetComponent<UI2DSprite>().MakePixelPerfect ();
            // Depth sets this sprite's draw order among the tile's NGUI widgets.
            faceAccIcon.GetComponent<UI2DSprite>().depth = 4;
            faceAccIcon.transform.parent = transform;
            faceAccIcon.transform.localPosition = Vector3.zero;
            faceAccIcon.transform.localScale = new Vector3(0.8f,0.8f);
        }
        else if (item.Category == "COIN" || item.Category == "ENERGY")
        {
            icon.spriteName = "none";
            coin.gameObject.SetActive(false);

            // Outside prize use, a coin pack shows its "+amount" in the top label and leaves the
            // lower amount label empty.
            if (item.Category == "COIN" && !asPrize)
            {
                amount.text = string.Empty;
                amountTop.text = "+" + item.AmountAdd;
            }

            // The coin sprite is hidden, so the price label is centred and moved to x = 0 while
            // keeping its height.
            price.alignment = NGUIText.Alignment.Center;
            price.pivot = UIWidget.Pivot.Center;
            price.text = item.PriceLabel;
            price.transform.localPosition = new Vector3(0f, price.transform.localPosition.y);

            GameObject resourceAsset = GameObject.Instantiate(lain2IconsPrefab[(int)System.Enum.Parse(typeof(Lain2Ids), item.IconSpriteName)]);
            resourceAsset.transform.parent = transform;
            resourceAsset.transform.localPosition = Vector3.zero;
        }
        else if (item.Category == "VIP")
        {
            icon.spriteName = "none";
            coin.gameObject.SetActive(false);

            price.alignment = NGUIText.Alignment.Center;
            price.pivot = UIWidget.Pivot.Center;

			price.text = item.PriceLabel;
			price.transform.localPosition = new Vector3(0f, price.transform.localPosition.y);

            amount.text = string.Empty;
            amountTop.text = TextManager.GetText(item.ResourceId, string.Empty);

			GameObject vipIcon = GameObject.Instantiate(lain2IconsPrefab[(int)System.Enum.Parse(typeof(Lain2Ids), item.IconSpriteName)]);
			vipIcon.transform.parent = transform;
			vipIcon.transform.localPosition = Vector3.zero;
        }
        else if(item.Category == "VIDEO_REWARD")
        {
            icon.spriteName = "none";
            coin.gameObject.SetActive(false);

            price.alignment = NGUIText.Alignment.Center;
            price.pivot = UIWidget.Pivot.Center;

			price.text = item.PriceLabel;
			price.transform.localPosition = new Vector3(0f, price.transform.localPosition.y);
			
			amountTop.text = TextManager.GetText("GET_REWARD", string.Empty);
			amount.text = string.Empty; 
			
			GameObject resourceAsset = GameObject.Instantiate(lain2IconsPrefab[(int)System.Enum.Parse(typeof(Lain2Ids), item.IconSpriteName)]);
			resourceAsset.transform.parent = transform;
			resourceAsset.transform.localPosition = Vector3.zero;
        }
        else
        {
            icon.spriteName = "none";

            GameObject resourceAsset = GameObject.Instantiate(lain2IconsPrefab[(int)System.Enum.Parse(typeof(Lain2Ids), item.IconSpriteName)]);
            Vector3 assetPosition = resourceAsset.transform.localPosition;

            resourceAsset.GetComponentInChildren<UI2DSprite>().MakePixelPerfect();
            resourceAsset.GetComponentInChildren<UI2DSprite>().depth = 4;
            
            resourceAsset.transform.parent = transform;
            resourceAsset.transform.localPosition = Vector3.zero + assetPosition + new Vector3(0f, 0f);
            resourceAsset.transform.localScale = new Vector3(1f, 1f);
        }

        // Only hair, body and face-accessory items have an owned list; other categories leave it
        // null and skip the ownership check.
        List<string> skinIdList = null;

        switch (item.Category)
        {
            case "HAIR":
                skinIdList = ApplicationManager.playerData.ownedHairIds;
                break;
            case "BAJU":
                skinIdList = ApplicationManager.playerData.ownedBodyIds;
                break;
            case "FACE_ACC":
                skinIdList = ApplicationManager.playerData.ownedFaceAccIds;
                break;
        }

        if (item.Unique && (skinIdList != null && skinIdList.Count > 0))
        {
            // The match is on item Id, made against a new List built from the player's list.
            List<string> ownedCopy = new List<string>(skinIdList);
            string found = ownedCopy.Find(delegate(string x) { return x == item.Id; });

            if (found != null && !asInventory)
            {
                price.alignment = NGUIText.Alignment.Center;
                price.pivot = UIWidget.Pivot.Center;
                price.text = TextManager.GetText("OWNED", string.Empty);
                price.transform.localPosition = new Vector3(0f, price.transform.localPosition.y);

                bOwned = true;
                // Clearing onPress removes the tile's press handlers, so an owned item no longer
                // responds to presses.
                GetComponent<UIEventTrigger>().onPress = null;
                coin.alpha = 0f;
            }
        }

        // Inventory tiles hide the price and coin and shift the price label 24 units right; the
        // owned branch above never runs for them.
        if (asInventory)
        {
            price.text = string.Empty;
            price.transform.Translate(new Vector3(24f, 0f));
            coin.alpha = 0f;
        }

        // Runs last because the unselected colour depends on the VIP marker set earlier in this
        // method.
        Selected(false);
    }
}
