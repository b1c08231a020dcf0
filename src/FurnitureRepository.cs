using UnityEngine;

/// <summary>
/// The crib's prefabs: the walls in WallIds order and the furniture (each carrying a RoomObject) in
/// FurnitureIds order.
/// </summary>
public class FurnitureRepository : Manager<FurnitureRepository> {
	public GameObject[] WallPrefabCollection;
	public GameObject[] FurniturePrefabCollection;
}
