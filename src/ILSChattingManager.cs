/*
 * Holds the chat history and a separate list of pop-up chat lines, both created in Awake.
 * InsertChatList appends and trims the history to the newest 100, while pop-up lines are only
 * trimmed when RemovePopupChatList is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class ILSChattingManager : ILSSingleton<ILSChattingManager> 
{
	protected List<CChat>	m_lstChatList;
	protected List<sChat>	m_lstPopupChatList;

	private void Awake()
	{
		m_lstChatList			= new List<CChat>();
		m_lstPopupChatList		= new List<sChat>();
	}

	public List<CChat> GetChatList()
	{
		return m_lstChatList;
	}

	public void RemoveAllChatList()
	{
		if (m_lstChatList.Count > 0){
			m_lstChatList.Clear();
		}
	}

	public void InsertChatList(CChatList cChatList)
	{
		if (m_lstChatList != null)
		{
			for (int i = 0; i < cChatList.nCount; i++)
			{
				m_lstChatList.Add(cChatList.cChat[i]);
			}

			// 저장 개수가 100개를 넘으면 처음부터 지움
			if (m_lstChatList.Count > 100){
				// For example, 95 stored plus 10 new gives 105, so the 5 oldest at the front are
				// dropped.
				int nRemoveCnt = m_lstChatList.Count - 100;
				m_lstChatList.RemoveRange(0, nRemoveCnt);
			}
		}
	}
	
	public List<sChat> GetPopupChatList()
	{
		return m_lstPopupChatList;
	}
	
	public void RemoveAllPopupChatList()
	{
		if (m_lstPopupChatList.Count > 0){
			m_lstPopupChatList.Clear();
		}
	}
	
	/// <summary>
	/// InsertPopupChatList never trims, so this must be called to keep the pop-up list at 100 or
	/// fewer.
	/// </summary>
	public void RemovePopupChatList()
	{
		// 저장 개수가 100개를 넘으면 처음부터 지움
		if (m_lstPopupChatList.Count > 100){
			int nRemoveCnt = m_lstPopupChatList.Count - 100;
			m_lstPopupChatList.RemoveRange(0, nRemoveCnt);
		}
	}

	public void InsertPopupChatList(string szText, Color32 color)
	{
		sChat cChatList		= new sChat();
		cChatList.szText	= szText;
		cChatList.cColor	= color;

		if (m_lstPopupChatList != null)
		{
			m_lstPopupChatList.Add(cChatList);
		}
	}
}
