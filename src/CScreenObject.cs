using UnityEngine;
using System.Collections;

/// <summary>
/// Screen position and rotation of an object: x and y in world space, xlocal and ylocal relative to
/// its parent, rotation in degrees around z. Show makes it visible; with bAnimate it also replays
/// its animation (state 0) at animSpeed, and with seconds above 0 it hides again after that much
/// game time.
/// </summary>
public class CScreenObject : MonoBehaviour {
	float angle;

	public float x {
		get { return transform.position.x; }
		set { Vector3 p = transform.position; transform.position = new Vector3(value, p.y, p.z); }
	}

	public float y {
		get { return transform.position.y; }
		set { Vector3 p = transform.position; transform.position = new Vector3(p.x, value, p.z); }
	}

	public float xlocal {
		get { return transform.localPosition.x; }
		set { Vector3 p = transform.localPosition; transform.localPosition = new Vector3(value, p.y, p.z); }
	}

	public float ylocal {
		get { return transform.localPosition.y; }
		set { Vector3 p = transform.localPosition; transform.localPosition = new Vector3(p.x, value, p.z); }
	}

	public float rotation {
		get { return angle; }
		set { angle = value; transform.localRotation = Quaternion.Euler(0, 0, angle); }
	}

	public AnimationController animationController {
		get { return GetComponent<AnimationController>(); }
	}

	public void Show(float seconds = -1f, bool bAnimate = false, float animSpeed = 1f) {
		gameObject.SetActive(true);
		StopAllCoroutines();
		if (bAnimate && animationController != null)
			animationController.SetAnimState("0", false, null, animSpeed, false, false, true);
		if (seconds > 0) StartCoroutine(HideAfter(seconds));
	}

	IEnumerator HideAfter(float seconds) {
		yield return new WaitForSeconds(seconds);
		gameObject.SetActive(false);
	}
}
