using System;

/// <summary>
/// One furniture item of the catalogue: id and resourceId are FurnitureIds names (WallIds names for
/// PAINT).
/// </summary>
[Serializable]
public class Furniture {
	public string id;
	public string resourceId;
	public int price;
	public bool VIP = false;
	public FurniturePlacement tipePlacement;
}
