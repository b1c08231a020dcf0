/// <summary>
/// The saved house. A new one holds an empty House.
/// </summary>
[System.Serializable]
public class HouseSaveData {
	public House houseModel;

	public HouseSaveData() {
		houseModel = new House();
	}
}
