// Stands in for NGUI's widgets: UIWidget, UILabel, UISprite, UIPanel and UITexture. They keep their values
// (text, sprite, colour, alpha); nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] Color m_color = Color.white;
	[SerializeField] Pivot m_ePivot = Pivot.Center;

	public Color color
	{
		get { return m_color; }
		set { m_color = value; }
	}

	// the alpha of the widget's colour
	public float alpha
	{
		get { return m_color.a; }
		set { m_color.a = value; }
	}

	public Pivot pivot
	{
		get { return m_ePivot; }
		set { m_ePivot = value; }
	}
}

public class UILabel : UIWidget
{
	[SerializeField] string m_szText = "";

	// never null: an empty text reads as ""
	public string text
	{
		get { return m_szText; }
		set { m_szText = value ?? ""; }
	}

	public Font trueTypeFont;
}

public class UISprite : UIWidget
{
	[SerializeField] string m_szSpriteName = "";

	public string spriteName
	{
		get { return m_szSpriteName; }
		set { m_szSpriteName = value ?? ""; }
	}

	// no atlas is loaded: every named sprite counts as present
	public bool isValid
	{
		get { return !string.IsNullOrEmpty(m_szSpriteName); }
	}
}

public class UIPanel : MonoBehaviour
{
	[SerializeField] float m_fAlpha = 1f;

	public float alpha
	{
		get { return m_fAlpha; }
		set { m_fAlpha = Mathf.Clamp01(value); }
	}

	// the size of the panel's clipped view; the whole screen when it does not clip
	[SerializeField] Vector2 m_vViewSize = new Vector2(Screen.width, Screen.height);

	public Vector2 GetViewSize()
	{
		return m_vViewSize;
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
