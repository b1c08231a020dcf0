using UnityEngine;

/// <summary>
/// The card of one match (the opponents and the result) on a tournament panel.
/// </summary>
public class MatchPanel : MonoBehaviour {
	public void SetMatch(Match match) {
		throw new System.NotImplementedException("skeleton");
	}
}
