/// <summary>
/// The tournaments in the order they open: the local ones from KAMPUNG to NASIONAL, then the world
/// tour (the ids their TROPHY_ furniture carries). MULTIPLAYER comes last. The value is the index
/// of the tournament's slot in MatchManager.LatestKejuaraanId.
/// </summary>
public enum KejuaraanType {
	KAMPUNG,
	KOTA,
	DAERAH,
	NASIONAL,
	BRA,
	USA,
	RUS,
	GER,
	UK,
	IND,
	THA,
	JAP,
	MAY,
	INA,
	KOR,
	DEN,
	CHN,
	MULTIPLAYER
}
