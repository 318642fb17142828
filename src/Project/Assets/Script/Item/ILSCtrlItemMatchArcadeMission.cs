/*
 * Fills one arcade mission row. The mission is looked up by id, its reward item name is resolved,
 * and a title is chosen from the tab and mission id. The reward button and reward label are set,
 * the title pivot is fixed for the reading direction, and the row is hidden once the mission is
 * complete.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemMatchArcadeMission : ILSCtrl
{
	public UILabel				m_lblTitle;
	public UILabel				m_lblReward;
	public ILSButtonMessage		m_btnReward;
	
	public void		SetMissionData(int curTab, int missionID, bool bEnable, bool bComplete)
	{
		sDataArcadeMission data = new sDataArcadeMission();
		// On a miss, TryGetValue overwrites data with the type's default value, so the instance
		// created above isn't kept.
		ILSSingleton<ILSDataManager>.inst.m_mapArcadeMission.TryGetValue(missionID, out data);

		sDataItem item		= ILSSingleton<ILSDataManager>.inst.GetItem(data.iReward);
		
		string szItemName	= ILSSingleton<ILSDataManager>.inst.GetString("item", item.szKeyName);

		// Tab 7 is handled apart from the others. Its reward button parameter is always 0 rather
		// than the mission id.
		if (curTab == 7)
		{
			if(missionID == 6)
			{
				// Event Step Mission #6
				string			szEvent			= ILSSingleton<ILSDataManager>.inst.GetString("label", "event");
				
				// Mission 6 on this tab formats its string with the event label and a fixed 30.
				m_lblTitle.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("arcademission", missionID), szEvent, 30);
			}
			else
			{
				// One Time Reward
				m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("arcademission", missionID);
			}

			if (m_btnReward)
			{
				m_btnReward.parameter = 0;

				m_btnReward.GetComponent<UIImageButton>().isEnabled = bEnable;
			}
		}
		else
		{
			if (m_lblTitle)
			{
                // On the other tabs, mission 5 gets 5. Mission 6 gets the 1-based step label and
                // that tab's entry in m_arcadeDifficultyReward, so curTab must index that array.
                // The rest use their plain string.
                if (missionID == 5)
                {
                    m_lblTitle.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("arcademission", missionID), 5);
                }
                else if (missionID == 6)
                {
                    string szStep = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "step"), curTab + 1);
                    m_lblTitle.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("arcademission", missionID), szStep, ILSGlobal.m_arcadeDifficultyReward[curTab]);
                }
                else
                {
				    m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("arcademission", data.iID);
                }
			}

			if (m_btnReward)
			{
				m_btnReward.parameter = data.iID;

				m_btnReward.GetComponent<UIImageButton>().isEnabled = bEnable;
			}
		}
		
		if (m_lblReward)
		{
			// A reward count above 1 is shown before the item name, for example "3 name".
			if (data.iRewardCount > 1)
			{
				m_lblReward.text = string.Format("{0} {1}", data.iRewardCount, szItemName);
			}
			else
			{
				m_lblReward.text = szItemName;
			}
		}

		// Align 문제로 정렬 다시...
		m_lblTitle.pivot = UIWidget.Pivot.Left;
		// The pivot is reset to Left on every call so that a reused row doesn't keep Right.
		// Right-aligned languages then switch it back and notify ILSLocalLabel.
		if (ILSDataManager.IsAlignRight())
		{
			m_lblTitle.pivot = UIWidget.Pivot.Right;
			
			m_lblTitle.gameObject.GetComponent<ILSLocalLabel>().UpdateAlignRight(true);
		}
		
		// The row stays visible only while the mission isn't complete.
		gameObject.SetActive((!bComplete) ? true : false);
	}	
}
