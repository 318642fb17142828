/*
 * Fills one slot of a daily reward list. It builds the reward's display name from item data, sets
 * the day label and icon, and then picks a check mark or reward sprite by comparing the slot's day
 * with nDailyCount.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemDaily : ILSCtrl 
{
	public UILabel m_lblDay			= null;
	public UILabel m_lblName		= null;
	public UISprite m_sprIcon		= null;

	public UISprite m_sprCheckMark	= null;
	public UISprite m_sprReward		= null;

	protected bool m_bStartAlpha	= false;

	public void SetData(sDataDaily data, bool bIsReward, int nDailyCount)
	{
		sDataItem sItemData = ILSSingleton<ILSDataManager>.inst.GetItem(data.iReward);
		// An ID of 0 means the item lookup found nothing; the method returns and leaves the slot
		// as it was.
		if(sItemData.iID == 0)
			return;

		string szFullName = ILSSingleton<ILSDataManager>.inst.GetString("item", sItemData.szKeyName);
		// For reward IDs of 100 or more, the name comes first, followed by the sub name in
		// parentheses if there is one, and then "xN" only when the count is above 1; a count of 3
		// gives "Name\n(Sub)\nx3". Lower IDs put the count first, as in "5\nName".
		string szSubName = ILSSingleton<ILSDataManager>.inst.GetString("item", sItemData.szKeyDes1);
		// 메달
		if(data.iReward >= 100)
		{
			if(sItemData.szKeyDes1 != string.Empty)
			{
				if(data.iCount == 1)
					szFullName = string.Format("{0}\n({1})", szFullName, szSubName);
				else					
					szFullName = string.Format("{0}\n({1})\nx{2}", szFullName, szSubName, data.iCount);
			}
			else
			{
				if(data.iCount == 1)
					szFullName = string.Format("{0}", szFullName);
				else
					szFullName = string.Format("{0}\nx{1}", szFullName, data.iCount);
			}
		}
		// 캐쉬, 확률업
		else
		{
			szFullName = string.Format("{0}\n{1}", data.iCount, szFullName);
		}

		m_lblDay.text	= string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "days"), data.iID);		
		m_lblName.text	= szFullName;
		m_sprIcon.spriteName = string.Format("Icon_Item_{0}", sItemData.szKeyType);
		
		m_sprReward.gameObject.SetActive(false);
		
		// Days before nDailyCount are checked and later days are not. On the current day,
		// bIsReward shows the reward sprite in place of the check mark.
		if(data.iID > nDailyCount)
		{			
			m_sprCheckMark.alpha = 0.0f;
		}
		else if(data.iID == nDailyCount)
		{
			if(bIsReward)
			{
				m_sprCheckMark.alpha = 0.0f;
				m_sprReward.gameObject.SetActive(true);
			}
			else
			{				
				m_sprCheckMark.alpha = 1.0f;
			}				
		}
		else if(data.iID < nDailyCount)
		{
			m_sprCheckMark.alpha = 1.0f;
		}
	}
}
