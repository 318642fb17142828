/*
 * Shows two teams' figures on each side of a slider whose value is the home share of the total.
 */
using UnityEngine;

public class ILSCtrlStatisticSlider : ILSCtrl 
{
	public UISlider m_sliderBase;
	public UISprite m_sprOver;
	public UILabel[] m_lblStats;
    public UILabel[] m_lblCondition;

	public void SetStatistic(float homeStat, float awayStat, float homeCondi, float awayCondi)
	{
		m_lblStats[0].text = string.Format("{0:F1}", homeStat);
		m_lblStats[1].text = string.Format("{0:F1}", awayStat);
        // Positive condition values get a plus sign: 2 gives "+2.0" and -1 gives "-1.0".
        m_lblCondition[0].text = homeCondi <= 0.0f ? string.Format("{0:F1}", homeCondi) : string.Format("+{0:F1}", homeCondi);
        m_lblCondition[1].text = awayCondi <= 0.0f ? string.Format("{0:F1}", awayCondi) : string.Format("+{0:F1}", awayCondi);

        // Condition values are added to each side's stat. With home 60, away 40 and no condition,
        // the slider is set to 0.6.
        float totalStat = homeStat + awayStat + homeCondi + awayCondi;
		float ratio = 100.0f / totalStat;
		float homeRatio = (homeStat + homeCondi) * ratio;
		
		m_sliderBase.sliderValue = homeRatio * 0.01f;
	}
	
	public void SetReaultStatistic(int home, int away, bool bIsPercent )
	{
		m_lblStats[0].text = string.Format("{0}{1}", home, bIsPercent ? "%" : string.Empty);
		m_lblStats[1].text = string.Format("{0}{1}", away, bIsPercent ? "%" : string.Empty);

        // With both values at 0 the slider is centred. Otherwise home 3 and away 1 give 0.75.
        if (home+away == 0)
        {   
            m_sliderBase.sliderValue = 0.5f;
        }
        else
        {
            float ratio = 100.0f / (home + away);
            float homeRatio = home * ratio;

            m_sliderBase.sliderValue = homeRatio * 0.01f;
        }
	}

}
