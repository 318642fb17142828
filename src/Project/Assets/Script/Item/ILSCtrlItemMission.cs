/*
 * Fills one mission row with its title, reward text, current and needed counts, and icon. The
 * reward button is hidden once the mission is complete and is enabled only when the current count
 * reaches the needed count.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemMission : ILSCtrl
{
	public UILabel 				m_lblTitle;
	public UILabel 				m_lblReward;
	public UILabel				m_lblCur;
	public UILabel				m_lblNeed;
	public UISprite				m_sprType;
	
	public ILSButtonMessage		m_btnReward;

	public void SetData(sDataMission data, int iCount, bool bComplete)
	{
		// When szDesc2 is present, it fills the placeholder in the localized title.
		if (data.szDesc2 == string.Empty)
		{
			m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("mission", data.szDesc1);
		}
		else
		{
			m_lblTitle.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("mission", data.szDesc1), data.szDesc2);
		}

		m_lblReward.text	= ILSGlobal.RewardItemString(data.iReward, data.iRewardCount);
		m_lblCur.text		= string.Format("{0:n0}", iCount);
		m_lblNeed.text		= string.Format("/{0:n0}", data.iCount);
		m_sprType.spriteName = data.szIconName;

		bool	bEnable = false;
		
		// For example, a need of 10 with a current count of 12 enables the button. A completed
		// mission hides the button whatever the counts are.
		if (!bComplete)
		{
			if (data.iCount <= iCount)
			{
				bEnable = true;
			}
			
			m_btnReward.gameObject.SetActive(true);
		}
		else
		{
			m_btnReward.gameObject.SetActive(false);
		}

		m_btnReward.parameter = data.iID;
		m_btnReward.GetComponent<UIImageButton>().isEnabled = bEnable;
    }
}
