using UnityEngine;

/// <summary>
/// A minigame's fill bar at a screen position; fillValue runs from 0 (empty) to 1 (full).
/// </summary>
public class Fillbar : MonoBehaviour {
	public float x { get; set; }
	public float y { get; set; }
	public float fillValue { get; set; }
}
