/*
 * Lists event rankers. SetPopup receives the list from the event popup's rank response, clears old
 * rows, adds one row per ranker named by its param[2] value, lays out the grid, and claims the
 * collider that OnClickExit releases.
 */
using UnityEngine;
using ILoveSoccer;


public class ILSCtrlPopupEventMyRank : ILSCtrl
{
	public ILSCtrlList m_ctrlView;
	public ILSCtrlItemRankFriend m_prefab;

	public ILSCtrlPopupEventMyRank ()
	{
	}

	public void SetPopup (CEventRankerList cEventRankerList)
	{
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);
		
		m_ctrlView.DeleteAllItem();
		m_ctrlView.BeginAdd();

		for (int i = 0; i < cEventRankerList.nCount; i++)
		{
			CEventRanker evtRanker = cEventRankerList.cEventRanker[i];
			GameObject item = m_ctrlView.Adding(m_prefab.gameObject);
			item.name = evtRanker.param[2];
				
			ILSCtrlItemRankFriend ctrlItem = item.gameObject.GetComponent<ILSCtrlItemRankFriend>();
			ctrlItem.SetData(evtRanker);
		}

		m_ctrlView.EndAdd();
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}
	
	void OnClickExit ()
	{
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}
}
