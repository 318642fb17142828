/*
 * Runs card enhancement inside a player panel. SetTargetCard fills Scr1 and shows the SP price.
 * SetSourceCard then fills Scr2, builds Dest as a preview of the target one enhance level higher,
 * and enables Apply. Apply checks SP against a per-grade price table and asks for confirmation,
 * and the OK callback sends the enhance request. OnSuccessEnhance shows the result card and then
 * either resets for another pick or closes the parent panel. OnEnable resets the state, and
 * OnDisable re-activates the parent list items whose ids match the source and preview cards.
 */
using UnityEngine;
using System;

public class ILSCtrlPopupEnhance : ILSCtrl
{
	public GameObject m_srcControls;
	public ILSCtrlCard m_detailPlayerScr1;
	public ILSCtrlCard m_detailPlayerScr2;
	public ILSCtrlCard m_detailPlayerDest;
	
	public UIImageButton m_btnApply;
	
	public bool m_bReady;
	public UILabel m_lblPrice;
	public UILabel m_lblResult;
	
	
	#region GUI Interface
	protected override void OnEnable()
	{
		Reset();
	}

	void OnDisable()
	{
		Disable();
	}


	void OnClickApply()
	{
		// The SP cost is taken from m_enhanceSP at the source card's grade. Handle 102 is sent
		// with a null receiver, so pressing OK does not reach OnPopupOK.
		if(ILSSingleton<ILSClubManager>.inst.GetSP() < ILSGlobal.m_enhanceSP[m_detailPlayerScr2.GetGrade()])
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(102, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSP"));
			return;
		}
		
		bool bWarning = false;
		// When the source card is itself enhanced, a caution text is prefixed to the continue
		// prompt.
		if(m_detailPlayerScr2.GetReinforce() > 0)
		{
			bWarning = true;
		}
		string str = ILSSingleton<ILSDataManager>.inst.GetPopupMessage("continue");
		if(bWarning)
			str = string.Format("{0} {1}", ILSSingleton<ILSDataManager>.inst.GetPopupMessage("cautionEnchanced"), str);
		
		// Handle 0 with this gameObject as the receiver routes the OK press to OnPopupOK.
		ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, str);
	}
	
	void OnPopupOK(int handle)
	{
		// Only handle 0 sends the request. The warning popup raised in SetSourceCard uses handle 5
		// and falls through here.
		if(handle == 0)
		{
			int[] iSourceCardList = new int[5]{0, 0, 0, 0, 0};
			// A positive id is sent directly with an all-zero source list. Otherwise id 0 is sent
			// and one slot is marked by grade; for example, grade 3 sets iSourceCardList[2] = 1.
			if(m_detailPlayerScr2.GetID() > 0) // Club Card
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerEnhance(ILSPanelPlayer.GetTargetCard().GetID(), m_detailPlayerScr2.GetID(), iSourceCardList);
			} else {
				iSourceCardList[m_detailPlayerScr2.GetGrade() - 1] = 1;
				ILSSingleton<ILSWebServer>.inst.RequestWebServerEnhance(ILSPanelPlayer.GetTargetCard().GetID(), 0, iSourceCardList);
			}
		}
	}
		
	#endregion

	#region Public Method
	void Disable()
	{
		m_srcControls.gameObject.SetActive(false);
		m_bReady = false;
		
		m_detailPlayerScr2.gameObject.SetActive(false);
		m_detailPlayerDest.gameObject.SetActive(false);
		
		// The ids are read before Clear at the end, so the matching list items can still be found
		// and shown again.
		int idPlayer = m_detailPlayerScr2.GetID();
		// The parent must carry ILSPanelPlayer. A null list item is skipped.
		ILSPanelPlayer scr = gameObject.transform.parent.GetComponent<ILSPanelPlayer>();
		GameObject club_item = scr.m_ctrlView.GetListItem(idPlayer);
		if(club_item != null)
		{
			club_item.SetActive(true);
		}
		int idPlayerDest = m_detailPlayerDest.GetID();
		club_item = scr.m_ctrlView.GetListItem(idPlayerDest);
		if(club_item != null)
		{
			club_item.SetActive(true);
		}
		m_detailPlayerScr2.Clear();
	}

	void Reset()
	{
		m_srcControls.gameObject.SetActive(true);;

		m_detailPlayerScr2.gameObject.SetActive(false);
		m_detailPlayerDest.gameObject.SetActive(false);
		
		m_bReady = true;
		
		// Apply stays disabled until SetSourceCard supplies a source.
		m_btnApply.isEnabled = false;
		
		m_lblResult.gameObject.SetActive(false);
		m_lblResult.text = ILSSingleton<ILSDataManager>.inst.GetString("reinforce", "select");
		m_lblResult.gameObject.SetActive(true);
	}

	public void OnSuccessEnhance(CPlayer player)
	{
		ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("complete"));;
		ILSCtrlPopupCardGet scr = (ILSCtrlPopupCardGet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCardGet);
		scr.SetPopup(player, true, ILSPanelPlayer.eMode.Enhance);
		
		ILSPanelPlayer srcPanel = (ILSPanelPlayer)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Player);
		if(srcPanel)
		{
			// iMax counts the visible items left in the player list.
			int iMax = srcPanel.m_ctrlView.GetVisibleChildCount();
			m_detailPlayerScr1.SetPlayerData(eDisplayCardType.Detail, player);
			// bMax holds when grade minus reinforce is zero, for example grade 4 with reinforce 4.
			// In that case, or when no list items remain visible, the panel disables itself and
			// sends OnClickExit to its parent.
			bool bMax = (m_detailPlayerScr1.GetGrade() - m_detailPlayerScr1.GetReinforce() == 0) ? true : false;
			if(iMax > 0 && !bMax)
			{
				Reset();
			} else {
				Disable();
				gameObject.transform.parent.SendMessage("OnClickExit");
			}
		}
	}

	public void SetTargetCard(int index)
	{
		m_detailPlayerScr1.CopyPlayerData(eDisplayCardType.Detail, index);
		// The n0 format inserts group separators, so 12000 shows as 12,000.
		m_lblPrice.text = string.Format("{0:n0}", ILSGlobal.m_enhanceSP[m_detailPlayerScr1.GetGrade()]);
	}
	
	public void SetSourceCard(ref ILSCtrlCard scrCard)
	{
		// A positive id copies the card from the list by its index. Otherwise the card is built
		// from the temp player struct.
		if(scrCard.GetID() > 0) // Club card type
		{
			m_detailPlayerScr2.CopyPlayerData(eDisplayCardType.Detail, scrCard.GetIndex());
		} else {
			m_detailPlayerScr2.SetPlayerData(eDisplayCardType.Detail, scrCard.temp.playerStruct);
		}
		
		m_detailPlayerScr2.gameObject.SetActive(true);
		
		CPlayer cPlayer = ILSSingleton<ILSClubManager>.inst.GetPlayerbyPlayerID(m_detailPlayerScr1.GetID());
		// Param slot 13 holds the target's enhance level. The preview keeps its grade and uses
		// that level plus one.
		int enhanceLevel = Convert.ToInt32(cPlayer.param[13]);

		m_detailPlayerDest.SetPlayerData(eDisplayCardType.Detail, cPlayer);
		m_detailPlayerDest.SetVirtualPlayer(m_detailPlayerDest.GetGrade(), enhanceLevel + 1, eVirtualCardType.Normal);
		m_detailPlayerDest.gameObject.SetActive(true);
		
		m_btnApply.isEnabled = true; 
		
		m_lblResult.gameObject.SetActive(false);
		if(m_detailPlayerScr1.GetCardType() == eILSCardType.Hero)
		{
			m_lblResult.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("reinforce", "hero"));
		} else {
			// Normal cards show the remaining steps, grade minus reinforce; hero cards use a fixed
			// text.
			m_lblResult.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("reinforce", "normal"), m_detailPlayerScr1.GetGrade() - m_detailPlayerScr1.GetReinforce());
		}
		m_lblResult.gameObject.SetActive(true);
		
		// Warning popup handle 5 is not acted on by OnPopupOK.
		if(m_detailPlayerScr2.GetReinforce() > 0)
		{
			string str = ILSSingleton<ILSDataManager>.inst.GetPopupMessage("cautionEnchanced");
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(5, gameObject, ePopupType.Warning, str);
		}
	}
	#endregion
}
