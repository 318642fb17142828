/*
 * Shows one received memo and lets the user reply to it or delete it. SetPopup reads the memo id,
 * sender club id, sender name and body from param slots 0 to 3. Reply hands the stored sender id
 * and name to the send popup. Delete passes the memo id to the memo list popup. Both then close
 * this popup.
 */
using UnityEngine;
using System;

public class ILSCtrlPopupEMailRead : ILSCtrl 
{
	public UILabel m_lblSendName;
	public UILabel m_lblContents;

	int m_sendClubID;
	int m_memoID;
	
	void OnClickExit()
	{
		gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}
	
	public void SetPopup(CMemoDetail cMemoDetail)
	{
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
		
		// The id slots are parsed with Convert.ToInt32, which throws on text that is not numeric.
		m_memoID = Convert.ToInt32(cMemoDetail.param[0]);
		m_sendClubID = Convert.ToInt32(cMemoDetail.param[1]);
		m_lblSendName.text = cMemoDetail.param[2];
		m_lblContents.text = cMemoDetail.param[3];
	}
	
	void OnClickReply()
	{
		ILSCtrlPopupEMail scr = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupMemoSend) as ILSCtrlPopupEMail;
		// The send popup is opened before this popup hides and releases its own collider.
		scr.SetPopup(m_sendClubID, m_lblSendName.text);
		OnClickExit();
	}
	
	void OnClickDelete()
	{
		ILSCtrlPopupMemo scr = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupMemoList) as ILSCtrlPopupMemo;
		scr.OnClickMemoDel(m_memoID);
		OnClickExit();
	}
}
