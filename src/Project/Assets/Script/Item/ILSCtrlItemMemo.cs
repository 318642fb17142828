/*
 * Fills one memo row from a CMemo. param[3] becomes the content and param[2] the sender, which is
 * ordered around a dash by reading direction. The shared Get and Delete buttons are redirected to
 * the memo handlers and given param[0] as their parameter.
 */
using System;
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemMemo : ILSCtrl
{
	// Components
	public UILabel	m_lblContent1;
	public UILabel	m_lblContent2;

	public ILSButtonMessage			m_btnGet;
	public ILSButtonMessage			m_btnDel;
	
	public string					m_szSendName;
	
	public void SetMemoData(CMemo data)
	{
		int iMemoID			= System.Convert.ToInt32(data.param[0]);
		m_szSendName		= data.param[2];

		// 메일 내용
		m_lblContent1.text	= data.param[3];

		if (ILSDataManager.IsAlignRight())
		{
			m_lblContent2.text = string.Format("[FF602b]{0}[-] [999999]-[-]", m_szSendName);
		}
		else
		{
			m_lblContent2.text = string.Format("[999999]-[-] [FF602b]{0}[-]", m_szSendName);
		}	
		
		// Memos use category 3, and their display name is the sender.
		m_category = 3;
		
		m_szItemName = m_szSendName;
		
		// The buttons' function names are replaced so that the same buttons send memo messages
		// instead of mail ones.
		m_btnGet.functionName = "OnClickMemoGet";
		m_btnDel.functionName = "OnClickMemoDel";

		if( m_btnGet != null )
		{
			m_btnGet.parameter = System.Convert.ToInt32(data.param[0]);
		}

		if( m_btnDel != null )
		{
			m_btnDel.parameter = System.Convert.ToInt32(data.param[0]);
		}
	}
}
