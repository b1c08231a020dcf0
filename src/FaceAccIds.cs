/// <summary>
/// The face accessory ids, also the IconSpriteName of the FACE_ACC items: HeadUI and ShopItem take
/// the position of a name here as the index into their face accessory prefabs. No accessory is the
/// empty id, which is never parsed.
/// </summary>
public enum FaceAccIds {
	KACAMATA,
	KACAMATA_HITAM,
	KUMIS,
	JENGGOT,
	PLESTER
}
