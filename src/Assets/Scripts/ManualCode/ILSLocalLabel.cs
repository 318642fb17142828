using UnityEngine;

// a UILabel in the current language: its text from the string table (when a key is set),
// the language's font, and a right pivot for right-to-left languages
public class ILSLocalLabel : ILSLocal
{
	public string m_szCategory = string.Empty;
	public string m_szKey = string.Empty;		// empty: the text is set by code

	private UILabel m_lblLabel;
	private UIWidget.Pivot m_ePivot;

	protected override void Awake()
	{
		base.Awake();
		m_lblLabel = gameObject.GetComponent<UILabel>();
		if (m_lblLabel != null)
		{
			m_ePivot = m_lblLabel.pivot;
		}
	}

	void Start()
	{
		UpdateLocal();
	}

	public override void UpdateLocal()
	{
		if (m_lblLabel == null)
		{
			return;
		}

		if (!string.IsNullOrEmpty(m_szKey))
		{
			m_lblLabel.text = ILSSingleton<ILSDataManager>.inst.GetString(m_szCategory, m_szKey);
		}
		UpdateAlignRight(true);
	}

	// bPivot: also turn the pivot to the right for a right-to-left language (back to its own otherwise)
	public void UpdateAlignRight(bool bPivot)
	{
		if (m_lblLabel == null)
		{
			return;
		}

		Font[] arrFont = ILSSingleton<ILSDataManager>.inst.mNormalFont;
		if (arrFont != null && arrFont.Length > 1)
		{
			m_lblLabel.trueTypeFont = ILSDataManager.GetLocalFont();
		}

		if (bPivot)
		{
			m_lblLabel.pivot = ILSDataManager.IsAlignRight() ? UIWidget.Pivot.Right : m_ePivot;
		}
	}
}
