/// <summary>
/// Keeps the player's save (ApplicationManager.saveGameData) across runs.
/// </summary>
public class PersistenceManager : Manager<PersistenceManager> {
	public bool SaveGameExists() {
		throw new System.NotImplementedException("skeleton");
	}

	public SaveGameData Load() {
		throw new System.NotImplementedException("skeleton");
	}

	public void Save() {
		throw new System.NotImplementedException("skeleton");
	}
}
