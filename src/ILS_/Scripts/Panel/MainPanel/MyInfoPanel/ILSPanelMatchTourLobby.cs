/*
 * Lobby for one tournament and bet mode. A panel update shows the tournament info, marks which
 * modes match the current round and reapplies the selected mode. For that mode it enables the
 * dividend button from the round, and it requests the betting state and carryover as they apply.
 * The other buttons switch to the betting, dividend or adjustment panels or open the VS popup. The
 * static m_eSelected is read by those panels.
 */
using UnityEngine;

public class ILSPanelMatchTourLobby : ILSPanel {
	public ILSCtrlItemTourInfo	m_ctrlTourInfo;

	public UILabel	m_lblCurBetDesc;
	public UILabel	m_lblCurBetInfo;
	public Transform	m_trmDetail;
	public UILabel	m_lblCurBetCarryover;
	public static int	mSelectedTeam;

	public UIImageButton	m_btnBetting;
	public UILabel			m_lblBetButton;
	public UIImageButton	m_btnDivident;
	public UISprite[]		m_sprCheck;

	private bool	bTourOpen;
	private bool	bTourClose;

	/// <summary>
	/// Selected bet mode, shared statically and used 0-based as an index. It is sent to the server
	/// 1-based.
	/// </summary>
	public static eBetMode	m_eSelected = default(eBetMode);

	private bool	bBetButtonEnable;

	//------------------------------------------------------------------------------
	protected override void		OnUpdatePanel()
	{
		int		curTourIdx = ILSPanelMatchTournament.mCurTourIdx;

		m_ctrlTourInfo.OnSetTourInfo( curTourIdx, ILSPanelMatchTournament.mTourList.cTournamentInfo[curTourIdx] );

		// Compared against the tour info's open value: 2 is treated as open and 3 as closed.
		bTourOpen = m_ctrlTourInfo.open == 2 ? true : false;
		bTourClose = m_ctrlTourInfo.open == 3 ? true : false;

		// Check marks: the first three modes are marked at round 16, and the others at rounds 8, 4
		// and 2.
		m_sprCheck[0].gameObject.SetActive( bTourOpen && m_ctrlTourInfo.round == 16 ? true : false );
		m_sprCheck[1].gameObject.SetActive( bTourOpen && m_ctrlTourInfo.round == 16 ? true : false );
		m_sprCheck[2].gameObject.SetActive( bTourOpen && m_ctrlTourInfo.round == 16 ? true : false );
		m_sprCheck[3].gameObject.SetActive( bTourOpen && m_ctrlTourInfo.round ==  8 ? true : false );
		m_sprCheck[4].gameObject.SetActive( bTourOpen && m_ctrlTourInfo.round ==  4 ? true : false );
		m_sprCheck[5].gameObject.SetActive( bTourOpen && m_ctrlTourInfo.round ==  2 ? true : false );

		// Toggle group 7 uses 1-based indexes. The selected mode is then applied as if it had been
		// clicked.
		ILSPanel.SetToggle( 7, (int)m_eSelected+1 );
		OnClickBetMenu( (int)m_eSelected );
	}

	private void	OnClickBetMenu( int idx )
	{
		int		curTourIdx = ILSPanelMatchTournament.mCurTourIdx;

		m_eSelected = (eBetMode)idx;

		m_lblCurBetDesc.text = string.Format( "{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("betGameDesc{0}", idx+1)) );
		m_lblCurBetDesc.gameObject.SetActive(false);
		m_lblCurBetDesc.gameObject.SetActive(true);
		m_trmDetail.gameObject.SetActive(false);

		// Stays disabled until OnReceiveBetting enables it.
		m_btnBetting.isEnabled = false;
		bool	bEnd = false;

		// Per mode, betting is allowed only in its own round and the dividend once the round has
		// reached it. bEnd marks an earlier round. For example, the round-8 mode at round 16 has
		// betting off, dividend off and bEnd true, which gives the waiting label.
		switch( m_eSelected ) 
		{
			case eBetMode.betQuinella:
				bBetButtonEnable = bTourOpen && m_ctrlTourInfo.round==16 ? true : false;
				m_btnDivident.isEnabled = bTourOpen && m_ctrlTourInfo.round<=16 ? true : false;
				bEnd = m_ctrlTourInfo.round > 16 ? true : false;
				break;
			case eBetMode.betWin:
				bBetButtonEnable = bTourOpen && m_ctrlTourInfo.round==16 ? true : false;
				m_btnDivident.isEnabled = bTourOpen && m_ctrlTourInfo.round<=16 ? true : false;
				bEnd = m_ctrlTourInfo.round > 16 ? true : false;
				break;
			case eBetMode.betWinRound16:
				bBetButtonEnable = bTourOpen && m_ctrlTourInfo.round==16 ? true : false;
				m_btnDivident.isEnabled = bTourOpen && m_ctrlTourInfo.round<=16 ? true : false;
				bEnd = m_ctrlTourInfo.round > 16 ? true : false;
				break;
			case eBetMode.betWinRound8:
				bBetButtonEnable = bTourOpen && m_ctrlTourInfo.round==8 ? true : false;
				m_btnDivident.isEnabled = bTourOpen && m_ctrlTourInfo.round<=8 ? true : false;
				bEnd = m_ctrlTourInfo.round > 8 ? true : false;
				break;
			case eBetMode.betScoreRound4:
				bBetButtonEnable = bTourOpen && m_ctrlTourInfo.round==4 ? true : false;
				m_btnDivident.isEnabled = bTourOpen && m_ctrlTourInfo.round<=4 ? true : false;
				bEnd = m_ctrlTourInfo.round > 4 ? true : false;
				break;
			case eBetMode.betScoreFinal:
				bBetButtonEnable = bTourOpen && m_ctrlTourInfo.round==2 ? true : false;
				m_btnDivident.isEnabled = bTourOpen && m_ctrlTourInfo.round<=2 ? true : false;
				bEnd = m_ctrlTourInfo.round > 2 ? true : false;
				break;
		}

		//----------------------------------------------------------------------
		if( !bTourOpen )
		{
			m_lblCurBetInfo.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "betDisable");
			return;
		}

		// The global bet switch must also allow betting before the state is requested.
		bBetButtonEnable = ILSSingleton<ILSDataManager>.inst.IsBetEnable() && bBetButtonEnable ;
		if( bBetButtonEnable ) 
            ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentBetting(curTourIdx + 1, idx + 1);
		else if( bEnd ) 
		{
			m_lblCurBetInfo.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "betWating");
		}
		else
		{
			m_lblCurBetInfo.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "betEnd");
		}

		// Carryover is requested only when dividends are viewable. The detail block appears on
		// reply.
		if( m_btnDivident.isEnabled ) 
            ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentCarryover(curTourIdx + 1, idx + 1);
	}

	//------------------------------------------------------------------------------
	public void			OnReceiveBetting( CTournamentMatchResultList cList, CTournamentBetting betData )
	{
		// A server flag of 0 means no bet has been placed yet, so the button and labels offer
		// betting. Otherwise they show completion.
		bool	bEnable = System.Convert.ToInt32(betData.param[0]) == 0 ? true : false;
		m_btnBetting.isEnabled = bEnable;
		if( bEnable )
		{
			m_btnBetting.isEnabled = true;
			m_lblBetButton.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "betting");
			m_lblCurBetInfo.text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", "betEnable"));
		}
		else
		{
			m_btnBetting.isEnabled = false;
			m_lblBetButton.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "betComp");
			m_lblCurBetInfo.text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", "betComplete"));
		}
	}

	//------------------------------------------------------------------------------
	public void		OnReceiveCarryover( int amount )
	{
		this.m_trmDetail.gameObject.SetActive(true);
		m_lblCurBetCarryover.text = ILSGlobal.CoinString(amount);
	}

	//------------------------------------------------------------------------------
	private void	OnClickVS()
	{
        ILSCtrlPopupTourVS ctrlObject = (ILSCtrlPopupTourVS)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTourVS);
		ctrlObject.SetPopup( ILSPanelMatchTournament.mCurTourIdx );
	}

	//------------------------------------------------------------------------------
	private void	OnClickBetting()
	{
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchTourBetting);
	}

	//------------------------------------------------------------------------------
	private void	OnClickDivident()
	{
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchTourDividend);
	}

	//------------------------------------------------------------------------------
	private void	OnClickAdjustment()
	{
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchTourAdjustment);
	}
}
