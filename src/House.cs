/*
 * Holds a house's rooms and can list every placed furniture id or fill in a single default room.
 */
using System.Collections.Generic;
using UnityEngine;

/** 
 * Stores the rooms of a player's house
 */
[System.Serializable]
public class House {
	
	public List<Room>			rooms;
	
	public House(){
		
		this.rooms = new List<Room>();
		
	}
	
	/// <summary>
	/// Ids are gathered room by room in placement order, and duplicates are kept.
	/// </summary>
	public List<string> GetAllFurnitures() {
		List<string> ahli = new List<string>();
		
		for (int i=0; i<rooms.Count; i++) {
		
			for (int f=0; f<rooms[i].roomObjects.Count; f++)
				ahli.Add(rooms[i].roomObjects[f].FurnitureId);			
		
		}
		
		return ahli;
		
	}
	
	/** 
	 * Set Default values 
	 */
	public void SetDefault() {
		
		// The loop runs once, so only floor 0 is created.
		for (int i=0; i<1; i++) {
			
			Room newRoom = new Room();
			
			newRoom.floor= i;
			
			string[] furnitureIdNames = {"BED", "POSTER", "TABLE", "ROUNDWINDOW", "SHELF"};
			int[] posxs = {150, 200, 800, 800, 550};
			int[] posys = {0, 250, 0, 250, 200};
			
			// The three arrays are read in parallel, so index 2 places "TABLE" at (800, 0).
			for (int u=0; u<5; u++) {
				RoomObjectPlacement roomObjectPlacement = new RoomObjectPlacement();
				
				roomObjectPlacement.FurnitureId = furnitureIdNames[u];
				roomObjectPlacement.posX = posxs[u];
				roomObjectPlacement.posY = posys[u];
				
				newRoom.roomObjects.Add(roomObjectPlacement);
			}
			
			rooms.Add(newRoom);			
		}
		
		
	}
	
}
