/*
 * Drives a back button and title bar that follow which panel is showing. UpdateBackButton runs on
 * each panel change: it records the previous panel in a history list, resets that list on Home,
 * and sets the title text. Back pops the last recorded panel and asks the panel manager to show
 * it. OnClickBack goes back at once, asks the Squad or Player panel first, or offers to quit from
 * Home. Popup answers come back through OnPopupOK and OnPopupCancel.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class ILSCtrlBackButton : ILSCtrl
{
	public	GameObject	m_btnBack;
	public	GameObject	m_rootTitle;
	public	UILabel		m_lblTitle;

	/// <summary>
	/// Stack of panels to return to; index 0 holds Home after creation or reset.
	/// </summary>
	protected List<eILSPanel> m_listHistory;
	/// <summary>
	/// Panel passed to the last UpdateBackButton call, i.e. the one on screen; it is pushed on the
	/// next change and selects the OnClickBack branch.
	/// </summary>
	protected eILSPanel		m_eOldPanel		= eILSPanel.None;

	public bool		m_bActive		= true;
	/// <summary>
	/// One-shot flag, restored to true at the end of every update.
	/// </summary>
	bool			m_bPushHistory	= true;

	/// <summary>
	/// User define functions.
	/// </summary>
	public	void	UpdateBackButton( eILSPanel eCurPanel )
	{
		// Created lazily and seeded with Home, so Back always has an entry to index.
		if (m_listHistory == null)
		{
			m_listHistory = new List<eILSPanel>();
			m_listHistory.Add(eILSPanel.Home);
		}

		m_bActive = true;

		// Home or any lower value drops all history.
		if (eCurPanel <= eILSPanel.Home)
		{
			// Clear the history
			m_listHistory.Clear();
			m_listHistory.Add(eILSPanel.Home);
			m_bActive = false;
		}
		else
		{
			if (eCurPanel == eILSPanel.LivePrevious || eCurPanel == eILSPanel.Live)
				m_bActive = false;
			else if (eCurPanel >= eILSPanel.SharpshooterConfirm && eCurPanel <= eILSPanel.SharpshooterResult)
			{
				// Entering any Sharpshooter panel leaves the panel just left out of the history.
				m_bPushHistory = false;
				m_bActive = false;
			}

			// Live panels are never recorded. Example: Home → Squad → Player gives [Home, Squad],
			// since Home itself is not pushed.
			if (m_bPushHistory && m_eOldPanel > eILSPanel.Home && m_eOldPanel != eILSPanel.LivePrevious && m_eOldPanel != eILSPanel.Live)
				m_listHistory.Add(m_eOldPanel);
		}

		m_btnBack.SetActive(eCurPanel == eILSPanel.Home ? false : true);
		m_rootTitle.SetActive(eCurPanel == eILSPanel.Home ? false : true);
		// Title is looked up by the panel's enum value.
		m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("panel", (int)eCurPanel);
		m_lblTitle.gameObject.GetComponent<ILSLocalLabel>().UpdateLocal();

		m_bPushHistory = true;
		m_eOldPanel = eCurPanel;
	}

	protected void Back()
	{
		// Index of the most recent entry.
		int nListCount = m_listHistory.Count - 1;

		// Update current panel
		ILSSingleton<ILSPanelManager>.inst.SetCurPanel(m_listHistory[nListCount]);

		// !0 Remove last panel from history.
		if (m_listHistory.Count > 1)
			m_listHistory.RemoveAt(nListCount);

		// Stops the next update from pushing the panel being left, which would make Back loop
		// between two panels.
		m_bPushHistory = false;
	}

	/// <summary>
	/// /* Event functions */
	/// </summary>
	public	void	OnClickBack()
	{
		// From Home, back means quitting after a confirm popup.
		if (m_eOldPanel == eILSPanel.Home)
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup((int)ePopupHandle.ExitGame, this.gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("endGameOK"));
		else if (m_eOldPanel == eILSPanel.Squad)
		{
			ILSPanelSquad panelSquad = (ILSPanelSquad)ILSSingleton<ILSPanelManager>.inst.GetPanel(m_eOldPanel);
			// Back continues only if the squad edit check passes; unsaved lineup changes ask
			// whether to save first.
			if (panelSquad.OnClickEditComplete(0))
			{
				if (ILSCardManager.m_bChangedLineup)
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup((int)ePopupHandle.SquadConfirm, this.gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("saveOK"));
				else
					Back();
			}
		}
		else if (m_eOldPanel == eILSPanel.Player)
		{
			ILSPanelPlayer panelPlayer = (ILSPanelPlayer)ILSSingleton<ILSPanelManager>.inst.GetPanel(m_eOldPanel);
			// A true result means the player panel handled the click itself.
			if (!panelPlayer.OnClickExit())
				Back();
		}
		else
			Back();
	}

	/// <summary>
	/// The handle tells which popup was answered.
	/// </summary>
	void OnPopupOK( int handle )
	{
		if (handle == (int)ePopupHandle.ExitGame)
			Application.Quit();
		else if (handle == (int)ePopupHandle.SquadConfirm)
		{
			ILSPanelSquad panelSquad = (ILSPanelSquad)ILSSingleton<ILSPanelManager>.inst.GetPanel(m_eOldPanel);
			panelSquad.OnClickSaveSquadAll();
			Back();
		}
	}

	void OnPopupCancel( int handle )
	{
		if (handle == (int)ePopupHandle.ExitGame)
		{
		}
		else if (handle == (int)ePopupHandle.SquadConfirm)
		{
			// Cancel discards the lineup edit: the change flag is cleared and the player list is
			// marked dirty before going back.
			ILSCardManager.m_bChangedLineup = false; 
			ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.SetDirty();
			Back();
		}
	}
}
