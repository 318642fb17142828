/*
 * Shows a list of league reward rows, one for each entry in the data manager's world ranking list.
 * The rows are cloned from a hidden template between BeginAdd and EndAdd, and the grid is arranged
 * afterwards. SetPopup activates the popup and takes the input collider, and OnClickExit releases
 * it.
 */
using UnityEngine;

/// <summary>
/// 리그전 보상 정보 안내창 CtrlPopup. 
/// <para>CtrlPopupLeaugeReward</para>
/// </summary>
public class ILSCtrlPopupLeaugeReward : ILSCtrl
{	
	public ILSCtrlItemLeagueReward m_pfItem;
	public ILSCtrlList m_ctrlView;
	
	private void Awake()
	{
		// The template is hidden so that only the clones added in UpdateControl show.
		m_pfItem.gameObject.SetActive(false);
	}
	
	private void OnClickExit()
	{				
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	public void SetPopup(int myPoint)
	{
		gameObject.SetActive(true);
		
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
	}
	
	protected override void UpdateControl()
	{	
		m_ctrlView.DeleteAllItem();
		m_ctrlView.BeginAdd();

		for(int i = 0; i < ILSSingleton<ILSDataManager>.inst.m_listWorldRanking.Count; i++)
		{
			sDataWorldRanking cInfo = ILSSingleton<ILSDataManager>.inst.m_listWorldRanking[i];
			
			GameObject item = m_ctrlView.Adding(m_pfItem.gameObject);
			// Items are named by their list index, for example "0", "1" and so on.
			item.name = string.Format("{0}", i);			
			ILSCtrlItemLeagueReward ctrlReward = item.GetComponent<ILSCtrlItemLeagueReward>();		
			
			// Passes the title and the two reward keys of the ranking entry to the row.
			ctrlReward.SetData(cInfo.szTitle, cInfo.szKeyRewardGP, cInfo.szKeyRewardSP);
		}
		
		m_ctrlView.EndAdd();
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}
}
