/*
 * Betting form for the bet mode chosen in the lobby. Each panel update shows the mode's title,
 * description and layout, and asks the server for the betting state unless a bet popup is still
 * open. OnReceiveBetting sets the bet button from the server flag and fills the match rows with
 * default toggle picks. OnClickBetting packs the toggles into up to eight integers and hands them
 * to the points-use popup. OnReceiveBettingComplete then locks the button. Update leaves the panel
 * through the back button in any frame where betting is disabled.
 */
using UnityEngine;
using System;

public class ILSPanelMatchTourBetting : ILSPanel {
	public ILSCtrlItemTourInfo	m_lblTourInfo;
	public UILabel		m_lblTitle;
	public UILabel		m_lblDesc;
	public UIImageButton	m_btnBetting;
	public UILabel			m_lblBetButton;

	public Transform[]	m_trmMode;
	public UIToggle[]	m_toggleBetRoundFinal;
	public ILSCtrlItemTourVS[]	m_ctrlVSFinal;
	public UIToggle[]	m_toggleBetRound4;
	public ILSCtrlItemTourVS[]	m_ctrlVSRound4;
	public UIToggle[]	m_toggleBetRound8;
	public ILSCtrlItemTourVS[]	m_ctrlVSRound8;
	public UIToggle[]	m_toggleBetRound16;
	public ILSCtrlItemTourVS[]	m_ctrlVSRound16;
	public UIToggle[]	m_toggleBetWin;
	public ILSCtrlItemTourVS[]	m_ctrlVSWin;
	public UIToggle[]	m_toggleBetQuinella;
	public ILSCtrlItemTourVS[]	m_ctrlVSQuinella;

	private bool	m_bBetEnable;
	/// <summary>
	/// Bit weights: toggle i in a group of eight adds 2^i. For example, toggles 0 and 1 on give 1+2
	/// = 3.
	/// </summary>
	private int[]	paramValue1 = { 1, 2, 4, 8, 16, 32, 64, 128 };
	/// <summary>
	/// True from OnClickBetting until the bet completes or the points-use popup is found closed on
	/// a later panel update.
	/// </summary>
	private bool	isBetting;

	/// <summary>
	/// Records ILSDataManager.m_curTourDesc at each panel update. This class only writes it.
	/// </summary>
	private int		oldTourDesc = -1;

	//------------------------------------------------------------------------------
	protected override void		Update()
	{
		base.Update();

		// Checked every frame, so the panel closes as soon as betting becomes disabled.
		bool	bEnable = ILSSingleton<ILSDataManager>.inst.IsBetEnable();

		if( !bEnable )
		{
            ILSCtrlBackButton ctrl = (ILSCtrlBackButton)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.BackButton);
			ctrl.OnClickBack();
		}
	}

	//------------------------------------------------------------------------------
	protected override void		OnUpdatePanel()
	{
		int		curTourIdx = ILSPanelMatchTournament.mCurTourIdx;
		// The selected bet mode as an index. It picks the title, the colour and the active layout,
		// and it is sent 1-based as the bet type.
		int		idx = (int)ILSPanelMatchTourLobby.m_eSelected;

		m_lblTourInfo.OnSetTourInfo( curTourIdx, ILSPanelMatchTournament.mTourList.cTournamentInfo[curTourIdx] );

		m_lblTitle.text = string.Format( "{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("betTypeName{0}", idx+1)) );
		m_lblTitle.color = ILSSingleton<ILSColorManager>.inst.m_TourBetColors[idx];
		m_lblDesc.text = string.Format( "{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("betTypeDesc{0}", idx+1)) );
		// Only the layout whose index equals the mode stays active.
		for( int i = 0; i < m_trmMode.Length; ++i )
			m_trmMode[i].gameObject.SetActive( idx==i ? true : false );

		// The popup was closed without a completed bet, so the flag is cleared and a fresh request
		// follows.
		if( isBetting && !((ILSCtrlPopupPLCUse)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPLCUse)).gameObject.activeInHierarchy )
			isBetting = false;

		// Skipped while the popup is open, because OnReceiveBetting resets every toggle and would
		// wipe the picks being bet.
		if( !isBetting )
            ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentBetting( curTourIdx+1, idx+1 );

		oldTourDesc = ILSDataManager.m_curTourDesc;
	}

	//------------------------------------------------------------------------------
	void								OnToggleQuinella( int index )
	{
		// Keeps at most two quinella picks. When a third is set, the earlier pick closer to the
		// new one is turned off. For example, with 2 and 5 on and 6 clicked, 5 is cleared. With 0
		// clicked, 2 is cleared. A tie clears the lower index.
		int		iCount = 0;
		int[]	iSelected = new int[2];
		int		count = 0;

		for( int i = 0; i < m_toggleBetQuinella.Length; ++i ) 
		{
			if( m_toggleBetQuinella[i].value ) 
			{
				iCount += 1;
				if( index != i ) 
					iSelected[count++] = i;
			}
		}

		if( iCount > 2 ) 
		{
			bool	bInverse = false;
			int		distance1 = Mathf.Abs( iSelected[0] - index );
			int		distance2 = Mathf.Abs( iSelected[1] - index );

			if( distance1 > distance2 ) 
				bInverse = true;

			if( bInverse ) 
			{
				for( int i = m_toggleBetQuinella.Length-1; i >= 0; --i ) 
				{
					if( index != i && m_toggleBetQuinella[i].value ) 
					{
						m_toggleBetQuinella[i].value = false;
						break;
					}
				}
			}
			else	// normal order
			{
				for( int i = 0; i < m_toggleBetQuinella.Length; ++i ) 
				{
					if( index != i && m_toggleBetQuinella[i].value ) 
					{
						m_toggleBetQuinella[i].value = false;
						break;
					}
				}
			}
		}

		iCount = 0;
		for( int i = 0; i < m_toggleBetQuinella.Length; ++i ) 
		{
			if( m_toggleBetQuinella[i].value ) 
			{
				iCount += 1;
			}
		}

		// Betting needs the server's permission and exactly two picks.
		m_btnBetting.isEnabled = m_bBetEnable && iCount==2 ? true : false;
	}

	//------------------------------------------------------------------------------
	public void			OnReceiveBetting( CTournamentMatchResultList cList, CTournamentBetting betData )
	{
		// A server flag of 0 means no bet has been placed yet. Any other value shows the completed
		// label and disables the button.
		m_bBetEnable = System.Convert.ToInt32(betData.param[0]) == 0 ? true : false;
		if( m_bBetEnable )
		{
			m_btnBetting.isEnabled = true;
			m_lblBetButton.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "betting");
		}
		else
		{
			m_btnBetting.isEnabled = false;
			m_lblBetButton.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "betComp");
		}

		// Each result row i feeds view i of the active mode. The default-pick loop runs again for
		// every row with the same result.
		for( int i = 0; i < cList.nCount; ++i ) 
		{
			CTournamentMatchResult	data = cList.cTournamentMatchResult[i];

			switch( ILSPanelMatchTourLobby.m_eSelected ) 
			{
				case eBetMode.betScoreFinal:
					m_ctrlVSFinal[i].SetData( i, data );
					for( int b = 0; b < m_toggleBetRoundFinal.Length; ++b )
						m_toggleBetRoundFinal[b].value = b==0 || b==1 ? true : false;
					break;
				case eBetMode.betScoreRound4:
					m_ctrlVSRound4[i].SetData( i, data );
					for( int b = 0; b < m_toggleBetRound4.Length; ++b )
						m_toggleBetRound4[b].value = b==0 || b==1 || b==8 || b==9 ? true : false;
					break;
				case eBetMode.betWinRound8:
					m_ctrlVSRound8[i].SetData( i, data );
					for( int b = 0; b < m_toggleBetRound8.Length; ++b )
						m_toggleBetRound8[b].value = (b%2)==0 ? true : false;
					break;
				case eBetMode.betWinRound16:
					m_ctrlVSRound16[i].SetData( i, data );
					for( int b = 0; b < m_toggleBetRound16.Length; ++b )
						m_toggleBetRound16[b].value = (b%2)==0 ? true : false;
					break;
				case eBetMode.betWin:
					m_ctrlVSWin[i].SetData( i, data );
					for( int b = 0; b < m_toggleBetWin.Length; ++b )
						m_toggleBetWin[b].value = b==0 ? true : false;
					break;
				case eBetMode.betQuinella:
					m_ctrlVSQuinella[i].SetData( i, data );
					for( int b = 0; b < m_toggleBetQuinella.Length; ++b )
						m_toggleBetQuinella[b].value = b==0 || b==8 ? true : false;
					break;
			}
		}
	}

	//------------------------------------------------------------------------------
	void	OnClickBetting()
	{
        // Without a wallet, a confirm popup opens with handle 0, which OnPopupOK handles by
        // opening the wallet.
        if (ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress() == string.Empty)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("openWallet")); 
            return;
        }

		// Both values are sent 1-based.
		int		curTourIdx = ILSPanelMatchTournament.mCurTourIdx+1;
		int		idx = (int)ILSPanelMatchTourLobby.m_eSelected+1;
		int[]	paramValue = new int[8];

		for( int i = 0; i < paramValue.Length; ++i ) 
			paramValue[i] = 0;

		switch( ILSPanelMatchTourLobby.m_eSelected ) 
		{
			case eBetMode.betScoreFinal:
				// One value: every final toggle weighted by its paramValue1 bit.
				for( int n = 0; n < 1; ++n ) 
				{
					paramValue[n] = 0;
					for( int i = 0; i < m_toggleBetRoundFinal.Length; ++i ) 
						paramValue[n] += m_toggleBetRoundFinal[i].value ? paramValue1[i] : 0;
				}
				break;
			case eBetMode.betScoreRound4:
				// Two bitmasks of eight toggles each. For example, toggles 0, 1, 8 and 9 give {3,
				// 3, 0, ...}.
				for( int n = 0; n < 2; ++n ) 
				{
					paramValue[n] = 0;
					int	start = n * 8;
					int	end = start + 8;
					for( int i = start; i < end; ++i ) 
						paramValue[n] += m_toggleBetRound4[i].value ? paramValue1[i-start] : 0;
				}
				break;
			case eBetMode.betWinRound8:
				// Pairs: the even toggle adds 1 and the odd toggle adds 2, so a pair packs to 0
				// (none), 1 (first), 2 (second) or 3 (both). Round 8 fills four values; the modes
				// below fill eight.
				for( int n = 0; n < 4; ++n ) 
				{
					paramValue[n] = 0;
					int	start = n * 2;
					int	end = start + 2;
					for( int i = start; i < end; ++i ) 
						paramValue[n] += m_toggleBetRound8[i].value ? (i%2)==0 ? 1 : 2 : 0;
				}
				break;
			case eBetMode.betWinRound16:
				for( int n = 0; n < 8; ++n ) 
				{
					paramValue[n] = 0;
					int	start = n * 2;
					int	end = start + 2;
					for( int i = start; i < end; ++i ) 
						paramValue[n] += m_toggleBetRound16[i].value ? (i%2)==0 ? 1 : 2 : 0;
				}
				break;
			case eBetMode.betWin:
				for( int n = 0; n < 8; ++n ) 
				{
					paramValue[n] = 0;
					int	start = n * 2;
					int	end = start + 2;
					for( int i = start; i < end; ++i ) 
						paramValue[n] += m_toggleBetWin[i].value ? (i%2)==0 ? 1 : 2 : 0;
				}
				break;
			case eBetMode.betQuinella:
				for( int n = 0; n < 8; ++n ) 
				{
					paramValue[n] = 0;
					int	start = n * 2;
					int	end = start + 2;
					for( int i = start; i < end; ++i ) 
						paramValue[n] += m_toggleBetQuinella[i].value ? (i%2)==0 ? 1 : 2 : 0;
				}
				break;
		}

        ILSCtrlPopupPLCUse ctrlObject = (ILSCtrlPopupPLCUse)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPLCUse);
		// The popup receives the 1-based tournament, the bet type and the packed values; unused
		// slots stay 0.
		ctrlObject.SetPopupBetting( curTourIdx, idx, paramValue );

		// Holds off refresh requests until completion or until the popup is closed.
		isBetting = true;
	}

	void		OnPopupOK( int handle )
	{
		// Handle 0 is the no-wallet confirm. If there is still no wallet after opening it, the
		// wallet popup is shown.
		if( handle == 0 ) 
		{
			ILSSingleton<ILSGameHubManager>.inst.OpenPlayWallet();
			if (ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress() == string.Empty)
            {
                ILSCtrlPopupWallet ctrlObject = (ILSCtrlPopupWallet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWallet);
				if( ctrlObject ) 
					ctrlObject.SetPopup();
            }
		}
	}

	//------------------------------------------------------------------------------
	public void			OnReceiveBettingComplete( CTournamentBetting data )
	{
		// Locks betting and clears the pending flag, so the next panel update requests the state
		// again.
		m_btnBetting.isEnabled = false;
		m_lblBetButton.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "betComp");
		isBetting = false;
	}
}
