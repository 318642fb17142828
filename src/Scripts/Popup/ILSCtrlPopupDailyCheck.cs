/*
 * Shows the daily check-in popup and registers its collider. It fills one slot per daily entry,
 * passing the reward flag and count through to each slot, and hides any unused slots.
 */
using System.Collections.Generic;
using UnityEngine;

public class ILSCtrlPopupDailyCheck : ILSCtrl
{
	public UILabel m_lblTitle = null;
	public ILSCtrlItemDaily[] m_ctrlItemDaily = null;

	void OnClickExit()
	{
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider (gameObject);
	}

	public void SetPopup(bool bIsReward, int nDailyCount)
	{
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider (gameObject);

		List<sDataDaily> dDaily = new List<sDataDaily> ();
		dDaily = ILSSingleton<ILSDataManager>.inst.GetDailyList ();

		// The slot count is fixed at 20, so m_ctrlItemDaily needs at least 20 entries. With 15
		// daily entries, slots 15–19 are hidden; entries past the 20th are not shown.
		for (int i = 0; i < 20; ++i) 
		{
			if (i < dDaily.Count)
			{
				sDataDaily tmpDaily = dDaily [i];
				m_ctrlItemDaily [i].SetData (tmpDaily, bIsReward, nDailyCount);
				m_ctrlItemDaily [i].gameObject.SetActive (true);
			}
			else
			{
				m_ctrlItemDaily [i].gameObject.SetActive (false);
			}
		}
	}
}
