/// <summary>
/// A point of a precomputed flight path.
/// </summary>
public class CPosition {
	public float x;
	public float y;
}
