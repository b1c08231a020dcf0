// Stand-in for NGUI's widgets (UIRect, UIWidget, UIBasicSprite, UISprite, UI2DSprite, UILabel,
// UIPanel): they keep what is set on them; UILabel.text is what the player reads. Nothing is drawn.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public virtual float alpha { get; set; } = 1f;
}

public class UIWidget : UIRect
{
	public enum Pivot { Left, Center }

	public Color color { get; set; } = Color.white;
	public override float alpha { get => color.a; set { Color c = color; c.a = value; color = c; } }
	public int depth { get; set; }
	public int width { get; set; } = 100;
	public int height { get; set; } = 100;
	public Pivot pivot { get; set; } = Pivot.Center;
	public Vector2 localSize => new Vector2(width, height);

	// x, y: the rectangle's bottom-left corner in the parent's space.
	public void SetRect(float x, float y, float width, float height)
	{
		this.width = Mathf.RoundToInt(width);
		this.height = Mathf.RoundToInt(height);
		transform.localPosition = new Vector3(x + (pivot == Pivot.Center ? 0.5f * width : 0), y + 0.5f * height, transform.localPosition.z);
	}

	public void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
	}
}

public class UIBasicSprite : UIWidget
{
	public float fillAmount { get; set; } = 1f;
}

public class UISprite : UIBasicSprite
{
	public string spriteName { get; set; }
}

public class UI2DSprite : UIBasicSprite
{
	public Sprite sprite2D { get; set; }
}

public class UILabel : UIWidget
{
	string mText = "";
	public string text { get => mText; set => mText = value ?? ""; }
	// No font here, so no wrapping: the text as set.
	public string processedText => mText;
	public int fontSize { get; set; } = 16;
	public NGUIText.Alignment alignment { get; set; }
}

public class UIPanel : UIRect
{
	public int depth { get; set; }
}
