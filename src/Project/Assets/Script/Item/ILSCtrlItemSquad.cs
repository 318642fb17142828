/*
 * Fills one squad slot with its 1-based number, adding a "select" suffix for entries. Both its own
 * button and the delete button receive the slot order as their parameter.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemSquad : ILSCtrl
{
	// Components
	public UILabel					m_lblName;
	public ILSButtonMessage			m_trmDelete;
	
	public void SetData(int order, bool isEntries)
	{
		if(isEntries)
		{
			m_lblName.text = string.Format("{0} ({1})", order + 1,  ILSSingleton<ILSDataManager>.inst.GetString("label", "select"));
		}
		else
		{
			m_lblName.text = string.Format("{0}", order + 1);			
		}		

		ILSButtonMessage btnMessage	= gameObject.GetComponent<ILSButtonMessage>();
		btnMessage.parameter		= order;	
		
		m_trmDelete.parameter		= order;
		
		// Entries hide the delete button, and their toggle, if present, is switched on.
		m_trmDelete.gameObject.SetActive(!isEntries);		
		
		if (isEntries)
		{
			UIToggle toggle = gameObject.GetComponent<UIToggle>();
			if (toggle)
			{
				toggle.value = true;
			}
		}
	}
}
