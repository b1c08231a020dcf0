/// <summary>
/// Where one piece of furniture stands in a room.
/// </summary>
[System.Serializable]
public class RoomObjectPlacement {
	public string FurnitureId;
	public int posX;
	public int posY;
	public int depth;
}
