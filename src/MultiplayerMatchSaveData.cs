using System.Collections.Generic;

/// <summary>
/// The saved multiplayer data: the friends known from the server, one SaveGameData each.
/// </summary>
[System.Serializable]
public class MultiplayerMatchSaveData {
	public List<SaveGameData> friends;

	public MultiplayerMatchSaveData() {
		friends = new List<SaveGameData>();
	}
}
