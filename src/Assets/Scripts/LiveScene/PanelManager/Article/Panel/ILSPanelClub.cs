/*
 * Switches the club screen between four sub-controls (my info, history, inventory, illustrated)
 * and shows the help root only on the first. The first update opens either the tab chosen by
 * SetGuideEnter or tab 0, and later updates re-show the last tab.
 */
using UnityEngine;

public class ILSPanelClub : ILSPanel
{
	public ILSCtrlMyInfo m_ctrlMyInfo;
	public ILSCtrlHistory m_ctrlHistory;
	public ILSCtrlInventory m_ctrlInven;
	public ILSCtrlIllustrated m_ctrlIllust;
	public Transform m_helpRoot;

	private int m_iCurrentMainTab;

	protected int m_iCurCategory;
	protected bool m_bIsGuide;

	protected override void OnUpdatePanel()
	{
		if (m_bInit)
		{
			if (m_bIsGuide)
			{
				// Toggles are numbered from 1 while tabs start at 0, so category 2 selects toggle
				// 3.
				OnClickTab(m_iCurCategory);
				SetToggle(1, m_iCurCategory + 1);
			}
			else
			{
				OnClickTab(0);
				InitToggle();
			}

			// Clearing the flag makes later refreshes keep the tab the user last picked instead of
			// resetting.
			m_bInit = false;
		}
		else
			OnClickTab(m_iCurrentMainTab);
	}

	public void SetGuideEnter(int iCategory)
	{
		m_bIsGuide = true;
		m_iCurCategory = iCategory;
		ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.ClubManage);
	}

	public void OnClickTab(int idx)
	{
		m_iCurrentMainTab = idx;
		m_ctrlMyInfo.gameObject.SetActive(idx == 0);
		m_ctrlHistory.gameObject.SetActive(idx == 1);
		m_ctrlInven.gameObject.SetActive(idx == 2);
		m_ctrlIllust.gameObject.SetActive(idx == 3);

		// Only tabs 0 and 1 get the refresh flag set; tabs 2 and 3 are only shown.
		if (idx == 0)
			m_ctrlMyInfo.bUpdateCtrl = true;
		else if (idx == 1)
			m_ctrlHistory.bUpdateCtrl = true;
		else if (idx == 2)
		{
		}
		else if (idx == 3)
		{
		}

		m_helpRoot.gameObject.SetActive(idx == 0 ? true : false);
	}
}
