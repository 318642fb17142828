/*
 * Shows a ranking popup for the challenge mode. SetPopup picks the global tab and OnClickTab sends
 * a ranker-list request for the chosen tab; neither call shows the popup. OnSetList is what makes
 * it visible: it takes the input collider and rebuilds the list from a ranker list. OnClickExit
 * hides it, releases the collider and resets the info panel toggle.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlPopupInfinityRank : ILSCtrl
{
	public ILSCtrlList m_ctrlView;
	public ILSCtrlItemRankFriend m_prefab;
	public ILSCtrlTabButton[] m_btnTabs;
	public UILabel m_lblTitle;

	int m_iLeagueType = 0;
	int m_iCurrentMainTab;

	public void SetPopup()
	{
		m_iCurrentMainTab = (int)eChallengeRankTab.GLOBAL;
		OnClickTab(m_iCurrentMainTab);
	}

	public void OnClickTab(int idx)
	{
		m_iCurrentMainTab = idx;

		ILSSingleton<ILSWebServer>.inst.RequestWebServerChallengeRankerList((int)eChallengeRankType.BYRANK, idx);
	}

	public void OnSetList(CChallengeRankerList cChallengeRankerList)
	{
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);

		// Clears the rows from the previous tab so a new list replaces them instead of being
		// appended.
		m_ctrlView.DeleteAllItem();
		m_ctrlView.BeginAdd();
		for(int i = 0; i < cChallengeRankerList.nCount; i++)
		{
			CChallengeRanker cChallengeRanker = cChallengeRankerList.cChallengeRanker[i];
			
			GameObject goItem = m_ctrlView.Adding(m_prefab.gameObject);
			// Each row is named after its club name.
			goItem.name = cChallengeRanker.param[(int)eILSMSGChallengeRanker.ClubName];

			ILSCtrlItemRankFriend ctrlItem = goItem.gameObject.GetComponent<ILSCtrlItemRankFriend>();
			ctrlItem.SetData(cChallengeRanker);
		}
		m_ctrlView.EndAdd();
		
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}

	void OnClickExit()
	{
		ILSPanel.InitToggle((int)ePanel.Info);
		gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}
}
