/// <summary>
/// The body (shirt) ids, also the IconSpriteName of the BAJU items: ShopItem takes the position of
/// a name here as the index into bajuIconsPrefab. KAOS_HITAM is the tutorial opponent's shirt.
/// </summary>
public enum BodyIds {
	KAOS_HITAM,
	KAOS_PUTIH,
	KAOS_MERAH,
	KAOS_BIRU,
	KAOS_HIJAU,
	KAOS_KUNING
}
