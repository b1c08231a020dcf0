/// <summary>
/// Keeps the multiplayer data (ApplicationManager.multiplayerSaveData) in the saved prefs.
/// </summary>
public class MPrefsPersistenceManager : Manager<MPrefsPersistenceManager> {
	public bool SaveExists() {
		throw new System.NotImplementedException("skeleton");
	}

	public MultiplayerMatchSaveData Load() {
		throw new System.NotImplementedException("skeleton");
	}

	public void Save() {
		throw new System.NotImplementedException("skeleton");
	}
}
