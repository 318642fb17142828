/*
 * Fills one friend list row from the string params of a CFriend: emblem, name, nation, level,
 * description, and a relative last-connection text. It then gives every action button the friend
 * ID and shows the set of buttons that fits the friend state in param[6]. The nation, level,
 * description and last-connection labels are optional and null-checked; the emblem, state label
 * and buttons are used without checks. In the Complete state, it also shows the win/draw/lose
 * record, enables the trophy button from param[12], and sets m_bIsReMatch from param[10].
 */
using UnityEngine;
using ILoveSoccer;
using System;

public class ILSCtrlItemFriend : ILSCtrl 
{
	public ILSCtrlEmblem m_ctrlEmblem			= null;

	public UILabel m_lblLastConn 				= null;
	public UILabel m_lblNation 					= null;
	public UILabel m_lblClubName 				= null;	
	public UILabel m_lblClubLevel 				= null;
	public UILabel m_lblClubDesc				= null;

	public UILabel m_lblState 					= null;

	public ILSButtonMessage m_btnAdd			= null;
	public ILSButtonMessage m_btnDetail			= null;
	public ILSButtonMessage m_btnCancel			= null;	
	public ILSButtonMessage m_btnAccept			= null;
	public ILSButtonMessage m_btnReject			= null;
	public ILSButtonMessage m_btnTrophy			= null;
	public ILSButtonMessage m_btnMatch			= null;
	public bool m_bIsReMatch					= false;

	public void SetData(CFriend data)
	{
		m_ctrlEmblem.SetEmblem(System.Convert.ToInt32(data.param[8]));
		
		if (m_lblClubName != null)	
		{
			m_lblClubName.text = data.param[1];
		}
		// Copies the shown club name into the inherited m_szItemName.
		m_szItemName = m_lblClubName.text;
		
		string szNation = ILSGlobal.ParseClubNation(data.param[2]);							
		if (m_lblNation != null)	
		{
			m_lblNation.text = ILSSingleton<ILSDataManager>.inst.GetNationCode(szNation).szName;
		}
		
		if (m_lblClubLevel != null)	
		{
			m_lblClubLevel.text = string.Format("[030303]Lv.[-]{0}", data.param[3]);
		}

		if (m_lblClubDesc != null)	
		{
			m_lblClubDesc.text = data.param[4];
		}
		
		if (m_lblLastConn != null)	
		{
			// param[9] is treated as elapsed seconds and broken into minutes, hours and whole
			// days, with days capped at 3.
			int nLastConnTime =  System.Convert.ToInt32(data.param[9]);

			int nLastConnMin 	= nLastConnTime / 60;
			int nLastConnHour 	= nLastConnMin / 60;
			int nLastConnDay	= System.Math.Min(3, nLastConnHour / 24);
			
			// Each later check overrides the earlier ones, so the largest unit wins. Type 0 covers
			// 10 minutes or less, 1 is minutes, 2 is hours, 3 is one or two days and 4 is three or
			// more days. For example, 7500 s gives 125 min and 2 h, which selects "state2" with
			// the value 2.
			int nOldType 	= 0;
			int nCurrTime 	= 0;
			
			if(nLastConnMin > 10)
			{
				nOldType 	= 1;
				nCurrTime	= nLastConnMin;
			}					
			
			if(nLastConnHour > 0)
			{
				nOldType 	= 2;
				nCurrTime	= nLastConnHour;
			}
						
			if(nLastConnDay > 0)
			{
				nOldType 	= (nLastConnDay < 3) ? 3 : 4;
				nCurrTime	= nLastConnDay;
			}
						
			// The state0 text gets no format argument; the other states get the count.
			if(nOldType == 0)
				m_lblLastConn.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("friend", string.Format("state{0}", nOldType)));
			else
				m_lblLastConn.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("friend", string.Format("state{0}", nOldType)), nCurrTime);
		}
		
		// Every button gets the same friend ID; the state then decides which buttons are visible
		// and can be pressed.
		int nFriendID = System.Convert.ToInt32(data.param[0]);
		m_btnAdd.parameter			= nFriendID;
		m_btnDetail.parameter		= nFriendID;
		m_btnCancel.parameter		= nFriendID;
		m_btnAccept.parameter		= nFriendID;
		m_btnReject.parameter		= nFriendID;
		m_btnTrophy.parameter		= nFriendID;
		m_btnMatch.parameter		= nFriendID;
		
		// A state that matches none of the four branches leaves the state label and button
		// visibility as they were.
		eILSFriendState eState = (eILSFriendState) System.Convert.ToInt32(data.param[6]);
		if(eState ==  eILSFriendState.Complete)
		{
			int nWin	= System.Convert.ToInt32(data.param[14]);
			int nDraw	= System.Convert.ToInt32(data.param[15]);
			int nLose	= System.Convert.ToInt32(data.param[16]);
			
			m_lblState.text	= string.Format(ILSSingleton<ILSDataManager>.inst.GetString("league", "result"), nWin, nDraw, nLose);		
			m_btnAdd.gameObject.SetActive(false);
			m_btnDetail.gameObject.SetActive(true);
			m_btnCancel.gameObject.SetActive(false);
			m_btnAccept.gameObject.SetActive(false);
			m_btnReject.gameObject.SetActive(false);
			m_btnTrophy.gameObject.SetActive(true);
			m_btnMatch.gameObject.SetActive(true);
			
			UIImageButton trophyBtn 		= m_btnTrophy.GetComponent<UIImageButton>();
			
			// The trophy button is enabled only when param[12] is 1.
			if (System.Convert.ToInt32(data.param[12]) == 1)
			{
				trophyBtn.isEnabled = true;
			}
			else
			{
				trophyBtn.isEnabled = false;
			}

			UIImageButton matchBtn 		= m_btnMatch.GetComponent<UIImageButton>();
			// When param[10] is 1, the match button's "lblState" child is hidden and m_bIsReMatch
			// is false; any other value shows the child and sets m_bIsReMatch to true.
			if (System.Convert.ToInt32(data.param[10]) == 1)
			{
				matchBtn.transform.Find("lblState").gameObject.SetActive(false);	
				m_bIsReMatch = false;
			}
			else
			{
				matchBtn.transform.Find("lblState").gameObject.SetActive(true);	
				m_bIsReMatch = true;
			}
		}
		else if(eState == eILSFriendState.Request)
		{
			// A pending request shows red request text and offers Cancel and Detail.
			m_lblState.text	= string.Format("[ee1c3a]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("friend", "request"));		
			m_btnAdd.gameObject.SetActive(false);
			m_btnDetail.gameObject.SetActive(true);
			m_btnCancel.gameObject.SetActive(true);
			m_btnAccept.gameObject.SetActive(false);
			m_btnReject.gameObject.SetActive(false);
			m_btnTrophy.gameObject.SetActive(false);
			m_btnMatch.gameObject.SetActive(false);
		}
		else if(eState == eILSFriendState.Ready)
		{
			// Ready offers Add and Detail with an empty state label.
			m_lblState.text	= string.Empty;		
			m_btnAdd.gameObject.SetActive(true);
			m_btnDetail.gameObject.SetActive(true);
			m_btnCancel.gameObject.SetActive(false);
			m_btnAccept.gameObject.SetActive(false);
			m_btnReject.gameObject.SetActive(false);
			m_btnTrophy.gameObject.SetActive(false);
			m_btnMatch.gameObject.SetActive(false);
		}
		else if(eState == eILSFriendState.Receive)
		{
			// A received request shows its message from param[7] and offers Accept, Reject and
			// Detail.
			string szMessage	= data.param[7];
			
			m_lblState.text		= szMessage;		
			m_btnAdd.gameObject.SetActive(false);
			m_btnDetail.gameObject.SetActive(true);
			m_btnCancel.gameObject.SetActive(false);
			m_btnAccept.gameObject.SetActive(true);
			m_btnReject.gameObject.SetActive(true);
			m_btnTrophy.gameObject.SetActive(false);
			m_btnMatch.gameObject.SetActive(false);
		}
	}	
}
