// Stands in for NGUI's tweens: UITweener moves its factor over its duration in Update, with
// Time.deltaTime; TweenColor turns the widget's colour from one colour to another.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Style style = Style.Once;
	public float duration = 1f;

	float m_fFactor = 0f;
	int m_iDirection = 1;

	void Update()
	{
		// This always uses scaled game time, whereas NGUI's tweener by default ignores the time
		// scale.
		m_fFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * m_iDirection;
		if (style == Style.Loop)
		{
			if (m_fFactor > 1f)
				m_fFactor -= (float)System.Math.Floor(m_fFactor);
		}
		else if (style == Style.PingPong)
		{
			// back and forth between 0 and 1
			if (m_fFactor > 1f)
			{
				m_fFactor = Mathf.Clamp01(2f - m_fFactor);
				m_iDirection = -1;
			}
			else if (m_fFactor < 0f)
			{
				m_fFactor = Mathf.Clamp01(-m_fFactor);
				m_iDirection = 1;
			}
		}
		else if (m_fFactor >= 1f)
		{
			// played once: it stops at the end
			m_fFactor = 1f;
			enabled = false;
		}
		OnUpdate(m_fFactor);
	}

	protected abstract void OnUpdate(float fFactor);
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float fFactor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.color = Color.Lerp(from, to, fFactor);
	}
}
