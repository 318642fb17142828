// Stands in for NGUI's widgets: UIWidget, UILabel, UISprite and UIPanel. They keep their values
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
}
