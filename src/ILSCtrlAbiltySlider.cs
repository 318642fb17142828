/*
 * Shows an ability as two overlaid sliders: the base value and the value after a change, with the
 * change sprite tinted by direction.
 */
using UnityEngine;

public class ILSCtrlAbiltySlider : ILSCtrl
{
 	public UISlider		m_sliderBase;
	public UISlider		m_sliderChange;
	
	public UISprite		m_sprChange;
	
	public UILabel		m_lblContent1;
	public UILabel		m_lblContent2;
	public UILabel		m_lblContent3;
	
	/// <summary>
	/// For a negative change, the base bar shows the lowered value and the change bar the original
	/// one, tinted blue. For a positive change, the base bar shows the original and the change bar
	/// the raised value, tinted orange. For example, base 50, change -10, max 100 gives 0.4 and
	/// 0.5.
	/// </summary>
	public void SetValue(int baseValue, int changeValue, int iMaxAblity, bool bUseColor = true)
	{
		if(changeValue < 0)
		{
			m_sliderChange.gameObject.SetActive(true);
			if(bUseColor)	m_sprChange.color = new Color(0.0f, 0.45f, 1.0f);
			m_sliderBase.value = (float)(baseValue + changeValue) / (float)(iMaxAblity);
			m_sliderChange.value = (float)baseValue / (float)(iMaxAblity);
		}
		else if(changeValue > 0)
		{
			m_sliderChange.gameObject.SetActive(true);
			if(bUseColor)	m_sprChange.color = new Color(1.0f, 0.27f, 0.0f);
			m_sliderBase.value = (float)baseValue / (float)(iMaxAblity);
			m_sliderChange.value = (float)(baseValue + changeValue) / (float)(iMaxAblity);
		}
		else
		{
			m_sliderChange.gameObject.SetActive(false);
			m_sliderBase.value = (float)baseValue / (float)(iMaxAblity);
		}
	}
}
