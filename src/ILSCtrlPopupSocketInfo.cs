/*
 * Shows and acts on the enhancement state of one socket. SetSocketInfo opens the popup and caches
 * the player, socket type and slot. It also sets the cost, effect text and progress icon from the
 * ILSGlobal tables. The enhance and remove buttons ask for confirmation, and OnPopupOK then sends
 * the matching web request by handle.
 */
using UnityEngine;

public class ILSCtrlPopupSocketInfo : ILSCtrl
{
	public UIImageButton m_btnSocketEnhance;
	public UILabel m_lblCost;
	public UILabel m_lblEffects;
	public ILSCtrlProgressIcon m_ctrlSokectIcon;

	int m_iSocket		= -1;
	int m_iPlayerID		= -1;
	int m_iSocketIndex	= -1;

	eILSSocketType	m_eType;
	
	public void SetSocketInfo(eILSSocketType eType, int iPlayerID, int iPlayerGrade, int iSocket, int iSocketIndex, int iCardType)
	{
		this.gameObject.SetActive(true);

		m_eType = eType;
		m_iPlayerID = iPlayerID;
		m_iSocket = iSocket;
		m_iSocketIndex = iSocketIndex;

		m_lblCost.text = "MAX";
		m_btnSocketEnhance.isEnabled = false;

		// Below the grade's maximum, the button is enabled and the cost is the table entry for the
		// next level, so socket 2 under a maximum of 5 shows m_socketEnchanceSP[3]. Otherwise the
		// button stays disabled and the label reads MAX.
		if( iSocket < ILSGlobal.m_socketEnchanceMAX[iPlayerGrade] ) 
		{ 			
			m_btnSocketEnhance.isEnabled = true;
			m_lblCost.text = string.Format("{0:n0}SP", ILSGlobal.m_socketEnchanceSP[iSocket + 1] ); 
		}

		float fBonus = ILSGlobal.SocketBounus(iCardType);

		// The effect text gets the socket count, the per-socket bonus and their product, so 3
		// sockets at 1.5 give 4.5; General cards use their own string key.
		if( iCardType == (int)eILSCardType.General ) m_lblEffects.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "socketEffects"), iSocket, fBonus, iSocket * fBonus);
		else m_lblEffects.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "socketEffects_Hero"), iSocket, fBonus, iSocket * fBonus);

		m_ctrlSokectIcon.SetProgress(ILSGlobal.m_socketEnchanceMAX[iPlayerGrade], iSocket);
	}

	private void OnClickSocketEnhance()
	{
		// Reads index m_iSocket + 1, which relies on SetSocketInfo having disabled the button once
		// the maximum is reached.
		int iNeedSP = ILSGlobal.m_socketEnchanceSP[m_iSocket + 1];

		if( ILSSingleton<ILSClubManager>.inst.GetSP() >= iNeedSP ) 
		{ ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, this.gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("socketEnchance"), iNeedSP ) ); }
		else 
		{ ILSSingleton<ILSCtrlManager>.inst.ActivePopup(102, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSP"));  }
	}

	private void OnClickSocketRemove()
	{
		int nDefCost = 50;
		
		ILSSingleton<ILSCtrlManager>.inst.ActivePopup(1, this.gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("socketRemove"), nDefCost));
	}

	void OnPopupOK(int handle)
	{
		if( 0 == handle) { ILSSingleton<ILSWebServer>.inst.RequestWebServerSocketEnhance(m_iPlayerID, (int)m_eType, m_iSocketIndex); }
		else if( 1 == handle) { ILSSingleton<ILSWebServer>.inst.RequestWebServerSocketRemove(m_iPlayerID, (int)m_eType, m_iSocketIndex);     OnClickExit(); }
	}

	public void OnClickExit()
	{
		this.gameObject.SetActive(false);
	}
}
