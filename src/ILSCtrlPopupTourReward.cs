/*
 * Lists the reward tiers for one tournament. SetPopup stores the tournament type and the player's
 * join and rank values, and sets the title by the type's parity. UpdateControl rebuilds the list
 * from m_listTour, keeping only entries of the matching kind and passing each of them the same
 * values.
 */
using UnityEngine;

public class ILSCtrlPopupTourReward : ILSCtrl
{
	public ILSCtrlItemTourReward m_pfItem;
	public ILSCtrlList m_ctrlView;
	public UILabel m_lblTitle;

	int m_type;
	int m_myJoin;
	int m_myRank;
	
	void Awake()
	{
		m_pfItem.gameObject.SetActive(false);
	}

	void OnClickExit()
	{
		this.gameObject.SetActive(false);
		
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	public void SetPopup(int type, int myJoin, int myRank)
	{
		this.gameObject.SetActive(true);
		
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
		
		m_type = type;
		m_myJoin = myJoin;
		m_myRank = myRank;		

		// 유로리그 챔피언스리그 구분
		// 리그는 홀수
		if (type % 2 == 1)	{ m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "euroleague"); }
		// 챔피언십은 짝수
		else				{ m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "championleague"); }
	}

	protected override void UpdateControl()
	{
		m_ctrlView.DeleteAllItem();

		m_ctrlView.BeginAdd();
		for(int i = 0; i < ILSSingleton<ILSDataManager>.inst.m_listTour.Count; i++)
		{
            // Odd types keep entries with iType 1 and even types keep iType 2. For example, type 3
            // keeps iType 1 and passes 1 as m_type%2, while type 4 keeps iType 2 and passes 0.
            if (ILSSingleton<ILSDataManager>.inst.m_listTour[i].iType != ((m_type % 2) == 1 ? 1 : 2))
                continue;

			GameObject newItem = m_ctrlView.Adding(m_pfItem.gameObject);
			newItem.name = string.Format("{0}", i);
			newItem.SetActive(true);

			ILSCtrlItemTourReward pItem = newItem.GetComponent<ILSCtrlItemTourReward>();
			pItem.SetData(ILSSingleton<ILSDataManager>.inst.m_listTour[i], m_type%2, m_myJoin, m_myRank);
		}
		m_ctrlView.EndAdd();

		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}
}
