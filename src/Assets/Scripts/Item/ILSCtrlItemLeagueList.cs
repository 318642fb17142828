/*
 * Sets up one selectable entry in a list of dream leagues or challenge groups; the two methods
 * differ only in where the title comes from. Each one gives the row's ILSCheckboxOption the index
 * and the ILSCheckbox on the grid root of whichever ILSCtrlList or ILSCtrlField checkRoot carries.
 * It then points the row's ILSButtonMessage at panelRoot with the same index. Finally it sets the
 * localized title, shown in FFA800 with the check sprite when the entry is the player's own.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemLeagueList : ILSCtrl 
{
	// 원하는 체크리스트에 체크
	public UISprite m_sprCheck		= null;
	
	public void SetData(sDataDreamLeague data, GameObject panelRoot, ILSCtrl checkRoot, int count, bool bIsMyDreamLeague)
	{
		ILSCheckboxOption ilsCheckboxOption	= base.gameObject.GetComponent<ILSCheckboxOption>();		
		if ( ilsCheckboxOption != null	&& checkRoot != null)
		{
			// count identifies the row to both the checkbox group and the button handler.
			ilsCheckboxOption.m_iID			= count;
			
			// ILSCtrlList is checked first, so it wins if both are present. With neither,
			// m_listRoot stays as it was.
			if (checkRoot.gameObject.GetComponent<ILSCtrlList>() != null)
			{
				ILSCtrlList ctrlListRoot	= checkRoot.gameObject.GetComponent<ILSCtrlList>();
				ilsCheckboxOption.m_listRoot	= ctrlListRoot.GetGridRoot().gameObject.GetComponent<ILSCheckbox>();
			}
			else if (checkRoot.gameObject.GetComponent<ILSCtrlField>() != null)
			{
				ILSCtrlField ctrlListRoot	= checkRoot.gameObject.GetComponent<ILSCtrlField>();
				ilsCheckboxOption.m_listRoot		= ctrlListRoot.GetGridRoot().gameObject.GetComponent<ILSCheckbox>();
			}
		}
		
		ILSButtonMessage btn				= base.gameObject.GetComponent<ILSButtonMessage>();
		
		if (btn != null)
		{
			btn.target			= panelRoot;
			btn.parameter		= count;
		}	
		
		string szLeagueName		= ILSSingleton<ILSDataManager>.inst.GetString("leaguename", data.szKeyLeagueName);
		
		
		// The row needs a child named "lblTitle" that carries a UILabel.
		base.transform.Find("lblTitle").gameObject.GetComponent<UILabel>().text		= bIsMyDreamLeague ? string.Format("[FFA800]{0}[-]", szLeagueName) : szLeagueName;
		
		// The row is activated here, in case it was hidden before being filled.
		base.gameObject.SetActive(true);
		
		m_sprCheck.alpha = bIsMyDreamLeague ? 1 : 0;
	}

	/// <summary>
	/// Uses the same wiring as SetData, but the title is the group name from the "group" string
	/// table and bIsMyArea decides the highlight.
	/// </summary>
	public void SetData_Challenge(sDataChallengeReward data, GameObject panelRoot, ILSCtrl checkRoot, int count, bool bIsMyArea)
	{
		ILSCheckboxOption ilsCheckboxOption	= base.gameObject.GetComponent<ILSCheckboxOption>();		
		if ( ilsCheckboxOption != null	&& checkRoot != null)
		{
			ilsCheckboxOption.m_iID			= count;
			
			if (checkRoot.gameObject.GetComponent<ILSCtrlList>() != null)
			{
				ILSCtrlList ctrlListRoot	= checkRoot.gameObject.GetComponent<ILSCtrlList>();
				ilsCheckboxOption.m_listRoot	= ctrlListRoot.GetGridRoot().gameObject.GetComponent<ILSCheckbox>();
			}
			else if (checkRoot.gameObject.GetComponent<ILSCtrlField>() != null)
			{
				ILSCtrlField ctrlListRoot	= checkRoot.gameObject.GetComponent<ILSCtrlField>();
				ilsCheckboxOption.m_listRoot		= ctrlListRoot.GetGridRoot().gameObject.GetComponent<ILSCheckbox>();
			}
		}
		
		ILSButtonMessage btn				= base.gameObject.GetComponent<ILSButtonMessage>();
		if (btn != null)
		{
			btn.target			= panelRoot;
			btn.parameter		= count;
		}		
		
		string szLeagueName		= ILSSingleton<ILSDataManager>.inst.GetString("group", data.szKeyGroupName);
		
		
		base.transform.Find("lblTitle").gameObject.GetComponent<UILabel>().text		= bIsMyArea ? string.Format("[FFA800]{0}[-]", szLeagueName) : szLeagueName;
		
		base.gameObject.SetActive(true);
		
		m_sprCheck.alpha = bIsMyArea ? 1 : 0;
	}
}
