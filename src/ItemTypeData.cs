/*
 * Plain data record describing one item type: display text, icon and resource ids, two colors,
 * gender, pricing, category and flags.
 */
using System.Xml.Serialization;

using UnityEngine;

public class ItemTypeData
{
	public string Id;
    public string Name;
    public string Description;
    public string IconSpriteName;
    public string ResourceId;
    public string Color1;
    public string Color2;
    public string Gender;
    public bool Unique;
    public int Price;
    public string PriceLabel;
    public int AmountAdd;
    public string Category;
    public bool VIP = false;
}
