/*
 * Shows the challenge reward tables as a title list plus a reward list. SetPopup only records the
 * joined group and raises bUpdated; the next UpdateControl call rebuilds the titles once and
 * clears the flag. While rebuilding, the title whose group matches the joined group is checked and
 * scrolled to, and OnClickTitle fills the right-hand list with that entry's seven reward rows.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlPopupInfinityReward : ILSCtrl 
{
	public ILSCtrlList m_ctrlViewTitle;
	public ILSCtrlList m_ctrlViewReward;
	public ILSCtrlItemLeagueList m_pfItemList;
	public ILSCtrlItemLeagueReward m_pfItemReward;

	int m_iJoinGroup;
	bool bUpdated;
	int curSelected;

	void Awake()
	{
		// The prefabs act as templates for Adding, so they are hidden to keep them off screen.
		m_pfItemList.gameObject.SetActive(false);
		m_pfItemReward.gameObject.SetActive(false);
	}

	void OnClickExit()
	{
		gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	public void SetPopup(int iJoinGroup)
	{
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);

		m_iJoinGroup = iJoinGroup;
		bUpdated = true;
	}

	protected override void UpdateControl()
	{
		// Rebuilding is skipped until SetPopup sets the flag again, so the lists are built once
		// per opening.
		if (!bUpdated)
			return;
		bUpdated = false;

		m_ctrlViewTitle.DeleteAllItem();
		m_ctrlViewTitle.BeginAdd();
		
		GameObject goChecked = null;
		
		for(int i = 0; i < ILSSingleton<ILSDataManager>.inst.m_listChallengeReward.Count; i++)
		{
			int group = ILSSingleton<ILSDataManager>.inst.m_listChallengeReward[i].iGroup;
			
			GameObject goItem = m_ctrlViewTitle.Adding(m_pfItemList.gameObject);
			ILSCtrlItemLeagueList item = goItem.GetComponent<ILSCtrlItemLeagueList>();
			// The last argument tells the item whether it is the player's own group.
			item.SetData_Challenge(ILSSingleton<ILSDataManager>.inst.m_listChallengeReward[i], gameObject, m_ctrlViewTitle, i, group == m_iJoinGroup);
			item.name = string.Format("{0}", i);

			if (group == m_iJoinGroup)
			{
				// The rewards are filled before the toggle is checked, so the matching group's
				// rewards show without a click.
				OnClickTitle(i);

				UIToggle tgl = goItem.GetComponent<UIToggle>();
				if (tgl)
				{
					tgl.isChecked = true;
				}

				goChecked = item.gameObject;
				m_ctrlViewTitle.m_checkbox.kSelected = goChecked;
				m_ctrlViewTitle.m_checkbox.kSelected.GetComponent<ILSCheckboxOption>().OnActivateCheckMark();
			}
		}
		m_ctrlViewTitle.EndAdd();
		// goChecked stays null when no group matches.
		ILSGridController.ArrangeAndPositioningGrid(m_ctrlViewTitle, goChecked, 0.3f);
	}

	void OnClickTitle(int idx)
	{
		curSelected = idx;

		m_ctrlViewReward.DeleteAllItem();
		m_ctrlViewReward.BeginAdd();

		sDataChallengeReward data = ILSSingleton<ILSDataManager>.inst.m_listChallengeReward[idx];

		// Every reward entry gets seven rows, and item.SetData_Challenge reads slot i of the data.
		for(int i = 0; i < 7; i++)
		{
			GameObject goItem = m_ctrlViewReward.Adding(m_pfItemReward.gameObject);
			goItem.name = string.Format("{0}", i);
			ILSCtrlItemLeagueReward item = goItem.GetComponent<ILSCtrlItemLeagueReward>();
			item.SetData_Challenge(data, i);
		}
		m_ctrlViewReward.EndAdd();
		ILSGridController.ArrangeGrid(m_ctrlViewReward.m_grid, true);
	}
}
