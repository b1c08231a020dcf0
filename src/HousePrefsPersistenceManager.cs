/// <summary>
/// Keeps the house (ApplicationManager.houseSaveData) in the saved prefs.
/// </summary>
public class HousePrefsPersistenceManager : Manager<HousePrefsPersistenceManager> {
	public bool SaveExists() {
		throw new System.NotImplementedException("skeleton");
	}

	public HouseSaveData Load() {
		throw new System.NotImplementedException("skeleton");
	}

	public void Save() {
		throw new System.NotImplementedException("skeleton");
	}
}
