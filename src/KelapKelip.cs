using UnityEngine;
using System.Collections;

/// <summary>
/// A stadium light: Kelap shows its flash for a moment, then hides it again.
/// </summary>
public class KelapKelip : MonoBehaviour {
	float flashTime = 0.15f;
	Renderer flash;

	void Awake() {
		flash = GetComponent<Renderer>();
		if (flash != null) flash.enabled = false;
	}

	public void Kelap() {
		StopAllCoroutines();
		StartCoroutine(DoKelap());
	}

	IEnumerator DoKelap() {
		if (flash != null) flash.enabled = true;
		yield return new WaitForSeconds(flashTime);
		if (flash != null) flash.enabled = false;
	}
}
