using UnityEngine;

/// <summary>
/// The face of a head card (HeadUI): eyes and mouth for an expression, by gender (0 boy, 1 girl).
/// </summary>
public class FaceUI : MonoBehaviour {
	public int gender;

	public void SetEkspresi(string ekspresi) {
		throw new System.NotImplementedException("skeleton");
	}
}
