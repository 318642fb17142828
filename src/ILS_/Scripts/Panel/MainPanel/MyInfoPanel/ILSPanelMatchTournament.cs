/*
 * List of tournaments with a join flow. Info is requested once, and OnSetInfo builds or refreshes
 * one row per tournament, publishing the list and the selection in statics read by the other
 * tournament panels. The first click on a row selects it; a second click opens the lobby. Joining
 * checks SP, asks for confirmation, checks match points (at least 10) and may offer an item before
 * sending the join request.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSPanelMatchTournament : ILSPanel {
	public ILSCtrlList	m_ctrlView;
	public ILSCtrlItemTourInfo	m_prefItem;
	public UIImageButton	m_btnApplication;
	public UIImageButton	m_btnViewVS16;

	/// <summary>
	/// Only passed to the reward popup in this class.
	/// </summary>
	private int			m_myJoin = -1;
	private int			m_myRank = 0;
	/// <summary>
	/// -1 means no row is selected.
	/// </summary>
	private int			m_iSelected = -1;

	public static int	mCurTourIdx = 0;
	public static CTournamentInfoList	mTourList = null;

	//------------------------------------------------------------------------------
	protected override void		OnUpdatePanel()
	{
		// The base m_bInit flag limits the info request to the first panel update.
		if( m_bInit )
		{
            ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentInfo();
			m_bInit = false;
		}
	}

	//------------------------------------------------------------------------------
	void		OnClickReward()
	{
        ILSCtrlPopupTourReward ctrlObject = (ILSCtrlPopupTourReward)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTourReward);
		ctrlObject.SetPopup( m_iSelected + 1, m_myJoin, m_myRank );
	}

	//------------------------------------------------------------------------------
	void		OnClickJoin()
	{
		// The SP cost table is indexed with the 1-based tournament number.
		if( ILSSingleton<ILSClubManager>.inst.GetSP() < ILSGlobal.m_tournamentSP[m_iSelected+1] )
		{
            ILSSingleton<ILSCtrlManager>.inst.ActivePopup(102, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSP")); 
			return;
		}

        // Handle 0 leads into the match-point check in OnPopupOK.
        ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, string.Format( ILSSingleton<ILSDataManager>.inst.GetPopupMessage("startMatch"), 10, 0 ) ); 
	}

	void		OnPopupOK( int handle )
	{
		// Handle 0 joins once match points reach 10, or else offers the item (handle 1) or shows
		// an error. Handle 1 uses match points. Handle 3 joins directly.
		bool	bRequest = false;

		if( handle == 0 ) 
		{
			if( ILSSingleton<ILSClubManager>.inst.GetClubMatchPoint() < 10 ) 
			{
				string	strDesc = string.Format("[30b7e3]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("item", "40005"));
				if( ILSSingleton<ILSClubManager>.inst.GetClubMatchPointCount() > 0 ) 
				{
                    ILSSingleton<ILSCtrlManager>.inst.ActivePopup(1, gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("usingItem"), strDesc));
				}
				else
				{
                    ILSSingleton<ILSCtrlManager>.inst.ActivePopup(103, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughMP")); 
				}
			}
			else
			{
				bRequest = true;
			}
		}
		else if( handle == 1 ) 
		{
            ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingMatchPoints();
		}
		else if( handle == 3 )
			bRequest = true;

		if( bRequest ) 
            ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentJoin(m_iSelected + 1);
	}

	//------------------------------------------------------------------------------
	public void		OnSuccessJoin( int iResult )
	{
        ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("complete"));
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentInfo();
	}

	//------------------------------------------------------------------------------
	public void			OnSetInfo( CTournamentInfoList cTourList )
	{
		mTourList = cTourList;
		bool	bModified = false;

		// Existing rows are reused and only missing rows are added. Every row's info is refreshed.
		for( int i = 0; i < cTourList.nCount; ++i ) 
		{
			GameObject ctrlItem = m_ctrlView.GetListItem( i );
			if( ctrlItem == null ) 
			{
				ctrlItem = m_ctrlView.AddItem( m_prefItem.gameObject );
				ctrlItem.name = string.Format( "{0}", i );
				ctrlItem.gameObject.SetActive(true);
				ctrlItem.GetComponent<ILSButtonMessage>().parameter = i;
				bModified = true;
			}

			ILSCtrlItemTourInfo		ctrlObject = ctrlItem.GetComponent<ILSCtrlItemTourInfo>();
			ctrlObject.OnSetTourInfo( i, cTourList.cTournamentInfo[i] );
		}

		// When rows were added, toggles are reset and the first tournament is selected.
		if( bModified ) 
		{
			InitToggle();
			OnClickTab( 0 );
            ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
		}
		else
		{
			// Clearing m_iSelected makes OnClickTab refresh the same row instead of treating it as
			// a second click.
			int		cur = m_iSelected;
			m_iSelected = -1;
			OnClickTab( cur );
		}
	}

	//------------------------------------------------------------------------------
	private void	OnClickTab( int index )
	{
		// Clicking the already selected row opens the lobby instead.
		if( m_iSelected != index ) 
		{
			GameObject	ctrlItem = m_ctrlView.GetListItem(index);

			if( ctrlItem != null ) 
			{
				ILSCtrlItemTourInfo	ctrlInfo = ctrlItem.GetComponent<ILSCtrlItemTourInfo>();
				m_btnApplication.isEnabled = ctrlInfo.open==1 && ctrlInfo.join==0 ? true : false;
				// VS is enabled when the tournament is closed or the round is between 1 and 16.
				m_btnViewVS16.isEnabled = ctrlInfo.open==3 || 0<ctrlInfo.round && ctrlInfo.round<=16 ? true : false;
				ctrlInfo.m_btnLobby.gameObject.SetActive(true);
			}

			// The previously selected row's lobby button is hidden.
			ctrlItem = m_ctrlView.GetListItem( m_iSelected );

			if( ctrlItem != null ) 
			{
				ILSCtrlItemTourInfo	ctrlInfo = ctrlItem.GetComponent<ILSCtrlItemTourInfo>();
				ctrlInfo.m_btnLobby.gameObject.SetActive(false);
			}

			m_iSelected = index;
			// Publishes the selection for the lobby, betting, dividend and adjustment panels.
			mCurTourIdx = m_iSelected;
		}
		else
		{
			OnClickLobby();
		}
	}

	//------------------------------------------------------------------------------
	void	OnClickLobby()
	{
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchTourLobby);
	}

	//------------------------------------------------------------------------------
	private void	OnClickVS()
	{
        ILSCtrlPopupTourVS ctrlObject = (ILSCtrlPopupTourVS)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTourVS);
		ctrlObject.SetPopup( mCurTourIdx );
	}
}
