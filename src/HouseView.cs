using UnityEngine;

/// <summary>
/// The crib: one RoomView per room of the player's house, edit mode, the furniture shop and
/// inventory, painting, buying rooms, friends and gifts.
/// </summary>
public class HouseView : MonoBehaviour {
	public void Drag(Vector2 delta) {
		throw new System.NotImplementedException("skeleton");
	}

	public void StopDrag() {
		throw new System.NotImplementedException("skeleton");
	}

	/// <summary>
	/// code: CancelAction, BoughtFurniture, PlaceObject, StoreObject or PlaceObjectFromInventory.
	/// </summary>
	public void OnFinishedPreviewAction(string code, RoomObject obj) {
		throw new System.NotImplementedException("skeleton");
	}
}
