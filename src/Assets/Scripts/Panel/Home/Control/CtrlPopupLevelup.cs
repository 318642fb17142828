/*
 * Shows what a club level-up changes, as "before ▶ after" labels for the level, the player card
 * limit, stamina and condition cooldown. The "before" values come from ILSClubManager and the
 * "after" values come from newClubInfo and the club level table. SetPopup must therefore run while
 * the manager still holds the old club, before it is replaced. The social level limit row is shown
 * only when that limit differs between the two levels.
 */
using UnityEngine;

/// <summary>
/// 구단 제한 인원 증가 안내창 CtrlPopup. 
/// <para>CtrlPopupLevelup</para>
/// </summary>
public class ILSCtrlPopupLevelup : ILSCtrl
{
    public UILabel m_lblLevel;
	public UILabel m_lblContent1;
	public UILabel m_lblContent2;
	public UILabel m_lblContent3;
	public UILabel m_lblContent4;
	public GameObject m_objSubContent;
	
	private void OnClickExit()
	{				
		transform.gameObject.SetActive(false);
	}

	public void SetPopup(CClubInfo newClubInfo)
	{
		int iClubLevelPre = ILSSingleton<ILSClubManager>.inst.GetClubLevel();
		// The new level is read from param[8] of the new club info.
		int iClubLevel = System.Convert.ToInt32(newClubInfo.param[8]);
		
		// 인원		
		int iClubCardUnitPre = ILSSingleton<ILSClubManager>.inst.GetClubPlayerCardMaxCount();
		// The new card limit is read from param[17].
		int iClubCardUnit = System.Convert.ToInt32(newClubInfo.param[17]);
		
		// 스테미너
		int iStaminaPre = System.Convert.ToInt32(ILSSingleton<ILSDataManager>.inst.GetClubLevel(iClubLevelPre).iStamina);
		int iStamina = System.Convert.ToInt32(ILSSingleton<ILSDataManager>.inst.GetClubLevel(iClubLevel).iStamina);
			
		// 컨디션 보호
		int iCondiCooltimePre = System.Convert.ToInt32(ILSSingleton<ILSDataManager>.inst.GetClubLevel(iClubLevelPre).iCondiCooltime);
		int iCondiCooltime = System.Convert.ToInt32(ILSSingleton<ILSDataManager>.inst.GetClubLevel(iClubLevel).iCondiCooltime);
		
		// Level
		m_lblLevel.text = string.Format("{0}", iClubLevel);
		// 인원		
		m_lblContent1.text = string.Format("{0} ▶ {1}", iClubCardUnitPre, iClubCardUnit);
		// 스테미너		
		m_lblContent2.text = string.Format("{0} ▶ {1}", iStaminaPre, iStamina);
		// 컨디션 보호		
		m_lblContent3.text = string.Format("{0}{2} ▶ {1}{3}", iCondiCooltimePre, iCondiCooltime, ILSSingleton<ILSDataManager>.inst.GetString("time", "sec"), ILSSingleton<ILSDataManager>.inst.GetString("time", "sec"));
		
		// The level table is read again for the social limit comparison.
		sDataClubLevel cDataPre = ILSSingleton<ILSDataManager>.inst.GetClubLevel(iClubLevelPre);
		sDataClubLevel cData = ILSSingleton<ILSDataManager>.inst.GetClubLevel(iClubLevel);	
		
		// If both levels have the same social limit, the extra row stays hidden.
		if(cDataPre.iSocialLevelLimit == cData.iSocialLevelLimit)
		{
			m_objSubContent.SetActive(false);
		}
		else
		{
			m_objSubContent.SetActive(true);
			m_lblContent4.text = string.Format("Lv.{0} ▶ Lv.{1}", cDataPre.iSocialLevelLimit, cData.iSocialLevelLimit);
		}

		// The popup is activated only after every label is filled.
		gameObject.SetActive(true);
	}	
}
