/// <summary>
/// Names the achievements; ALL_SPECIALS is its only member, with value 0.
/// </summary>
public enum Achievements {
	ALL_SPECIALS
}
