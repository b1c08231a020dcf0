// Stand-in for NGUI's controls and layout: UISlider and UIInput (their value setters run onChange),
// UIGrid (lays out its active children in a row), UIScrollView (moves its content, reports its
// bounds), UIDragScrollView (the project's snap settings, kept), NGUIText and NGUITools.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue = 1f;
	public float value
	{
		get => mValue;
		set { float v = Mathf.Clamp01(value); if (v == mValue) return; mValue = v; EventDelegate.Execute(onChange); }
	}
}

public class UIInput : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public Color defaultColor { get; set; } = Color.white;
	string mValue = "";

	UILabel Label => GetComponent<UILabel>();

	public string value
	{
		get => mValue;
		set
		{
			value ??= "";
			if (value == mValue) return;
			mValue = value;
			if (Label) Label.text = value;
			EventDelegate.Execute(onChange);
		}
	}

	// The project's addition: the label's current colour becomes the input's default colour.
	public void ChangeDefaultColor() { if (Label) defaultColor = Label.color; }
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
			if (child.gameObject.activeSelf) child.localPosition = new Vector3(cellWidth * i++, 0, child.localPosition.z);
	}
}

public class UIScrollView : MonoBehaviour
{
	Vector3 home;
	bool homeSet;

	void Awake() => Home();
	void Home() { if (!homeSet) { home = transform.localPosition; homeSet = true; } }

	public void MoveRelative(Vector3 relative) { Home(); transform.localPosition += relative; }
	public void ResetPosition() { Home(); transform.localPosition = home; }

	// The area the content's widgets cover, in the scroll view's space.
	public Bounds bounds
	{
		get
		{
			Bounds? b = null;
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>().Where(w => w.gameObject != gameObject))
			{
				Vector3 c = w.transform.position - transform.position;
				var wb = new Bounds(c, new Vector3(w.width, w.height));
				if (b == null) b = wb;
				else { Bounds x = b.Value; x.Encapsulate(wb); b = x; }
			}
			return b ?? new Bounds(Vector3.zero, Vector3.zero);
		}
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
	public bool bAutoSnap;
	public bool bSnapHorz;
	public int snapMax;
	public int snapValue;
}

public static class NGUIText
{
	public enum Alignment { Center }
}

public static class NGUITools
{
	public static void DestroyChildren(Transform t)
	{
		while (t.childCount != 0)
		{
			Transform child = t.GetChild(0);
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}
}
