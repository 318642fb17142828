/*
 * Shows a tournament's per-season settlement as six list rows. Each panel update asks the server
 * for the current tournament's adjustment with season 0. The first reply after that update sets
 * the highest selectable season. OnClickSelectSeason then requests a neighbouring season, kept
 * within 1 and that maximum. OnReceiveAdjustmentResult passes result data on to the adjustment
 * popup, together with the season shown and the static bet mode.
 */
using UnityEngine;
using System;
using ILoveSoccer;

public class ILSPanelMatchTourAdjustment : ILSPanel {
	public ILSCtrlItemTourInfo	m_lblTourInfo;
	public ILSCtrlList	m_listTeam;
	public ILSCtrlItemAdjustment	m_prefItem;

	public UILabel	m_lblSeason;
	public UIImageButton[]	m_btnSelectSeason;
	private int		mCurSeason;
	private int		mMaxSeason;
	/// <summary>
	/// True means the next reply sets mMaxSeason. It is set again on every panel update, so the
	/// maximum always comes from the first reply after an update.
	/// </summary>
	private bool	bFinal = true;

	/// <summary>
	/// Only read in this class, when result data is forwarded to the popup.
	/// </summary>
	public static int	selectedBetMode = 0;

	//------------------------------------------------------------------------------
	protected override void		OnUpdatePanel()
	{
		int		curTourIdx = ILSPanelMatchTournament.mCurTourIdx;

		m_lblTourInfo.OnSetTourInfo( curTourIdx, ILSPanelMatchTournament.mTourList.cTournamentInfo[curTourIdx] );

        // The tournament index is sent 1-based. The season argument is 0, and the season that
        // comes back becomes mMaxSeason through bFinal.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentAdjustment(0, curTourIdx+1);
		bFinal = true;
	}

	//------------------------------------------------------------------------------
	public void OnReceiveAdjustment( CTournamentAdjustment cTournamentAdjustment )
	{
		int		curTourIdx = ILSPanelMatchTournament.mCurTourIdx;

		// Reply layout: param[0] holds the season and param[1..6] hold six scores, one per row in
		// order.
		int		iSeason = System.Convert.ToInt32(cTournamentAdjustment.param[0]);
		int[]	scoreHome = new int[6];

		for( int i = 0; i < 6; ++i )
			scoreHome[i] = System.Convert.ToInt32( cTournamentAdjustment.param[1+i] );

		m_listTeam.DeleteAllItem();
		m_listTeam.BeginAdd();

		for( int i = 0; i < 6; ++i )
		{
			GameObject newObject = m_listTeam.Adding( m_prefItem.gameObject );
			newObject.name = string.Format( "{0}", i );
			ILSCtrlItemAdjustment	ctrlObject = newObject.GetComponent<ILSCtrlItemAdjustment>();
			ctrlObject.SetAdjustment( iSeason, scoreHome[i], i );
		}

		m_listTeam.EndAdd();
		ILSGridController.ArrangeGrid( m_listTeam.m_grid, true );

		mCurSeason = iSeason;
		if( bFinal )
		{
			mMaxSeason = iSeason;
			bFinal = false;
		}

		m_lblSeason.text = string.Format("{0}", mCurSeason );
		// Previous is enabled above season 1 and next below the maximum. For example, with max 5
		// and current 5, previous is on and next is off.
		m_btnSelectSeason[0].isEnabled = mCurSeason > 1 ? true : false;
		m_btnSelectSeason[1].isEnabled = mCurSeason < mMaxSeason ? true : false;
	}

	public void OnReceiveAdjustmentResult( CTournamentMatchResultList list, CTournamentAdjustmentResult data )
	{
        ILSCtrpPopupAdjustment      ctrlObject = (ILSCtrpPopupAdjustment)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAdjustment);
		if( ctrlObject ) 
			ctrlObject.SetPopup( list, data, mCurSeason, selectedBetMode );
	}

	//------------------------------------------------------------------------------
	public void		OnClickSelectSeason( int season )
	{
		int			curTourIdx = ILSPanelMatchTournament.mCurTourIdx;
		int			iSeason = 0;

		if( season == 0 ) // 이전 시즌.
		{
			// Clamped at 1: from season 1 this gives 0, which becomes 1, so season 1 is requested
			// again.
			iSeason = mCurSeason - 1;
			iSeason = iSeason>0 ? iSeason : 1;
		}
		else	// 다음 시즌.
		{
			iSeason = mCurSeason + 1;
			iSeason = iSeason<mMaxSeason ? iSeason : mMaxSeason;
		}

        // The buttons are set again by OnReceiveAdjustment once the requested season arrives.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentAdjustment(iSeason, curTourIdx + 1);
		m_btnSelectSeason[0].isEnabled = mCurSeason > 1 ? true : false;
		m_btnSelectSeason[1].isEnabled = mCurSeason < mMaxSeason ? true : false;
	}
}
