/*
 * Shows a popup with the dream leagues in one list and, for the selected league, five reward rows
 * in a second list. SetPopup shows the popup, registers its collider, stores the player's league
 * ID and raises a flag. The next UpdateControl call then rebuilds the league list. For the league
 * whose ID matches, it fills the rewards through OnClickTitle, checks that row and scrolls the
 * grid to it. OnClickExit hides the popup and releases the collider.
 */
using ILoveSoccer;
using UnityEngine;

public class ILSCtrlPopupDSLeaugeReward : ILSCtrl
{
	public ILSCtrlList m_ctrlViewTitle = null;
	public ILSCtrlList m_ctrlViewReward = null;

	public ILSCtrlItemLeagueList m_pfItemList = null;
	public ILSCtrlItemLeagueReward m_pfItemReward = null;

	private int			m_myLeagueID = 0;
	bool   bUpdated = false;
	private int curSelected = 0;

	void Awake()
	{
		// The two prefab items serve only as templates passed to Adding, so the templates
		// themselves are kept hidden.
		m_pfItemList.gameObject.SetActive(false);
		m_pfItemReward.gameObject.SetActive(false);
	}

	void OnClickExit()
	{
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	public void SetPopup(int myLeagueID)
	{
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);

		// 발표시키기 위해 업데이트함수에서 하도록 함
		m_myLeagueID		= myLeagueID;
		bUpdated			= true;
	}

	protected override void UpdateControl()
	{
		if(bUpdated == false)
			return;
		
		// The flag is cleared first, so each SetPopup call leads to exactly one rebuild.
		bUpdated = false;
		m_ctrlViewTitle.DeleteAllItem();
		m_ctrlViewTitle.BeginAdd();
		GameObject objSelected = null;
		for(int i=0; i<ILSSingleton<ILSDataManager>.inst.m_listDreamLeague.Count; i++)
		{			
			// key name은 리그아이디라서
			int ID = System.Convert.ToInt32(ILSSingleton<ILSDataManager>.inst.m_listDreamLeague[i].szKeyLeagueName);

			// Item
			GameObject objItemList = m_ctrlViewTitle.Adding(m_pfItemList.gameObject);
			ILSCtrlItemLeagueList ctrlItemList = objItemList.GetComponent<ILSCtrlItemLeagueList>();
			// The last argument is true only for the row of the player's own league.
			ctrlItemList.SetData(ILSSingleton<ILSDataManager>.inst.m_listDreamLeague[i], gameObject, m_ctrlViewTitle, i,	
					(ID==m_myLeagueID)	);

            // Each row is named after its index in the list, e.g. "3".
            objItemList.name = string.Format("{0}", i);

			// If no league ID matches, the reward list is not refilled here and objSelected stays
			// null when the grid is positioned.
			if(ID==m_myLeagueID)
			{
				OnClickTitle(i);

                // grid리스트 업뎃하면서 이미 checkbox컨트롤에 관여해서 한번 더 set한거
                UIToggle toggle = objItemList.GetComponent<UIToggle>();
                if (toggle)
                {
                    toggle.isChecked = true;
                }

                objSelected = ctrlItemList.gameObject;
				// Sets this row as the checkbox group's selection and shows its check mark.
				m_ctrlViewTitle.m_checkbox.kSelected = objSelected;
				m_ctrlViewTitle.m_checkbox.kSelected.GetComponent<ILSCheckboxOption>().OnActivateCheckMark();
			}
		}		
		m_ctrlViewTitle.EndAdd();

		// 선택된 놈 위치로 이동
		ILSGridController.ArrangeAndPositioningGrid(m_ctrlViewTitle, objSelected, 0.3f);
	}

	void OnClickTitle(int idx)
	{
		curSelected = idx;
		m_ctrlViewReward.DeleteAllItem();
		m_ctrlViewReward.BeginAdd();

		sDataDreamLeague  dDreamLeague = ILSSingleton<ILSDataManager>.inst.m_listDreamLeague[idx];

		// There are always five reward tiers, read in reverse: i=0 reads index 4 and i=4 reads
		// index 0. The rank and reward arrays therefore need at least five entries.
		for(int i=0; i<5; i++)
		{
			GameObject objItemReward = m_ctrlViewReward.Adding(m_pfItemReward.gameObject);
            objItemReward.name = string.Format("{0}", i);

            string keyrank	= ILSSingleton<ILSDataManager>.inst.GetString("dsleague", ILSGlobal.m_dreamleaguerankReward	[4-i]);
			string keyGp	= dDreamLeague.szKeyRewardGP[4-i];
			string keySp	= dDreamLeague.szKeyRewardSP[4-i];

			ILSCtrlItemLeagueReward ctrlItemReward = objItemReward.GetComponent<ILSCtrlItemLeagueReward>();
			ctrlItemReward.SetData(keyrank, keyGp, keySp);
		}		
		m_ctrlViewReward.EndAdd();

		// The reward grid is arranged after EndAdd, once all five rows exist.
		ILSGridController.ArrangeGrid(m_ctrlViewReward.m_grid, true);
	}
}
