using UnityEngine;

/// <summary>
/// One piece of furniture in a RoomView; it reports what the player does with it to its RoomView.
/// asal "room" marks furniture the player owns.
/// </summary>
public class RoomObject : MonoBehaviour {
	public string asal;
	public bool bActive;
	public RoomView roomView { get; set; }
	public string FurnitureId { get; set; }
	public int PosX { get; set; }
	public int PosY { get; set; }
	public int TopY { get; set; }

	public void SetFurnitureData(Furniture furniture) {
		throw new System.NotImplementedException("skeleton");
	}

	public void AddDepth(int depth) {
		throw new System.NotImplementedException("skeleton");
	}

	public void SetDisabled(bool bDisabled) {
		throw new System.NotImplementedException("skeleton");
	}

	public bool Inside(int x) {
		throw new System.NotImplementedException("skeleton");
	}

	public void OnMenu(string code) {
		throw new System.NotImplementedException("skeleton");
	}
}
