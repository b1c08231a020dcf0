using System.Collections.Generic;

/// <summary>
/// One floor of the house: its wall paint (a WallIds name) and the furniture placed in it. A new
/// room has the plain grey wall and no furniture.
/// </summary>
[System.Serializable]
public class Room {
	public string wallResourceId;
	public int floor;
	public List<RoomObjectPlacement> roomObjects;

	public Room() {
		wallResourceId = WallIds.PLAIN_GREY.ToString();
		roomObjects = new List<RoomObjectPlacement>();
	}
}
