/*
 * Sets up one manual list entry. Its checkbox option is linked to the owning list's grid checkbox,
 * and its click message is pointed at the panel root. The title is filled in for the current
 * language, and then the entry is activated.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemManual : MonoBehaviour
{
	public void SetData(sDataManual data, GameObject panelRoot, ILSCtrl checkRoot, int count)
	{
		ILSCheckboxOption chkOption = gameObject.GetComponent<ILSCheckboxOption>();
		// The checkbox wiring is skipped when either the option component or checkRoot is missing.
		// count becomes the option's id.
		if( chkOption != null && checkRoot != null )
		{
			chkOption.m_iID = count;
		
			// ILSCtrlList is checked before ILSCtrlField. If neither is present, m_listRoot is
			// left as it was.
			if( checkRoot.gameObject.GetComponent<ILSCtrlList>() != null )
			{
				ILSCtrlList ctrl = checkRoot.gameObject.GetComponent<ILSCtrlList>();
				chkOption.m_listRoot = ctrl.GetGridRoot().gameObject.GetComponent<ILSCheckbox>();
			}
			else if( checkRoot.gameObject.GetComponent<ILSCtrlField>() != null )
			{
				ILSCtrlField ctrl = checkRoot.gameObject.GetComponent<ILSCtrlField>();
				chkOption.m_listRoot = ctrl.GetGridRoot().gameObject.GetComponent<ILSCheckbox>();
			}
		}
			
		UIButtonMessage btnMessage = gameObject.GetComponent<UIButtonMessage>();
		if( btnMessage != null )
		{
			btnMessage.target = panelRoot;
		}			
			
		// The localized titles are indexed by the current language's enum value.
		string szTitle = data.szString[(int)ILSDataManager.GetCurrentLang()];
		// Transform.Find returns null when there is no child named lblTitle, and the chained
		// .gameObject would then throw.
		transform.Find("lblTitle").gameObject.GetComponent<UILabel>().text = szTitle;		
		 
		gameObject.SetActive(true);
	}	
}
