/*
 * Shows the dividend results for the bet mode selected in the lobby. A panel update hides every
 * content block and requests dividends for the current tournament and mode, both 1-based.
 * OnReceiveDividend shows the block for the mode and adds one row per rate entry. Each row takes a
 * fixed-size slice of teams from the flat team list. The total of the first rate values is shown
 * as the description.
 */
using UnityEngine;
using System;
using ILoveSoccer;

public class ILSPanelMatchTourDivident : ILSPanel {
	public ILSCtrlItemTourInfo	m_lblTourInfo;
	public UILabel	m_lblTitle;
	public UILabel	m_lblDesc;
	public ILSCtrlList	m_listTeam;
	public ILSCtrlItemDividend[]	m_prefItem;
	public Transform[]	m_trmContents;

	//------------------------------------------------------------------------------
	protected override void		OnUpdatePanel()
	{
		int		curTourIdx = ILSPanelMatchTournament.mCurTourIdx;
		int		idx = (int)ILSPanelMatchTourLobby.m_eSelected;

		m_lblTourInfo.OnSetTourInfo( curTourIdx, ILSPanelMatchTournament.mTourList.cTournamentInfo[curTourIdx] );

		m_lblTitle.text = string.Format( "{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("betTypeName{0}", idx+1)) );
		m_lblTitle.color = ILSSingleton<ILSColorManager>.inst.m_TourBetColors[idx];

		for( int i = 0; i < m_trmContents.Length; ++i )
			m_trmContents[i].gameObject.SetActive(false);

        ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentDividend(curTourIdx + 1, idx + 1);
	}

	//------------------------------------------------------------------------------
	public void		OnReceiveDividend( CTournamentTeamList teamList, CTournamentDividendTeamList dividendTeamList, CTournamentDividendRateList dividendRateList )
	{
		int		curTourIdx = ILSPanelMatchTournament.mCurTourIdx;
		int		idx = (int)ILSPanelMatchTourLobby.m_eSelected;
		int		iTotalPoint = 0;
		// Cursor into dividendTeamList. It must advance by the mode's team count for every entry,
		// shown or skipped, to keep slices aligned.
		int		iteam = 0;
		int		count = 0;
		int		iTeamCount = 0;
		float	fCarryoverSum = 0f;
		int		iPerson = 0;

		m_trmContents[idx].gameObject.SetActive(true);

		m_listTeam.DeleteAllItem();
		m_listTeam.BeginAdd();

		for( int i = 0; i < dividendRateList.nCount; ++i ) 
		{
			CTournamentDividendRate data = dividendRateList.cTournamentDividendRate[i];
			int				d0 = System.Convert.ToInt32( data.param[0] );
			int				d1 = System.Convert.ToInt32( data.param[1] );

			// Teams per entry: final 2, round 4 4, round 8 4, round 16 8, win 1, quinella 2. For
			// quinella, entry 0 takes teams 0–1 and entry 1 takes teams 2–3.
			switch( (eBetMode)idx ) 
			{
				// An entry with a zero first value is skipped in this mode, but its team slice is
				// still consumed. Round 8 and win entries are always shown.
				case eBetMode.betScoreFinal:		iTeamCount = 2; if( d0==0 ) { iteam += iTeamCount; continue; } break;
				case eBetMode.betScoreRound4:		iTeamCount = 4; if( d0==0 ) { iteam += iTeamCount; continue; } break;
				case eBetMode.betWinRound8:			iTeamCount = 4; break;
				case eBetMode.betWinRound16:		iTeamCount = 8; if( d0==0 ) { iteam += iTeamCount; continue; } break;
				case eBetMode.betWin:				iTeamCount = 1; break;
				case eBetMode.betQuinella:			iTeamCount = 2; if( d0==0 ) { iteam += iTeamCount; continue; } break;
			}

			iTotalPoint += d0;
			fCarryoverSum += d1;
			if( d1 > 0 )
				iPerson += 1;

			switch( (eBetMode)idx ) 
			{
				case eBetMode.betQuinella:
				case eBetMode.betWin:
				case eBetMode.betWinRound16:
				case eBetMode.betWinRound8:
				case eBetMode.betScoreRound4:
				case eBetMode.betScoreFinal:
				{
					GameObject						newObject = m_listTeam.Adding( m_prefItem[idx].gameObject );
					newObject.name = string.Format( "{0}", i+1 );
					ILSCtrlItemDividend				ctrlObject = newObject.GetComponent<ILSCtrlItemDividend>();
					CTournamentDividendTeam[] cDividendTeamList = new CTournamentDividendTeam[iTeamCount];
					// Copies teams iteam..iteam+iTeamCount-1 into a per-row array.
					for( int n = iteam, r = 0; n < iteam+iTeamCount; ++n, ++r ) 
						cDividendTeamList[r] = dividendTeamList.cTournamentDividendTeam[n];

					iteam += iTeamCount;

					ctrlObject.SetDevidentTeam( (eBetMode)idx, teamList, cDividendTeamList, data );
					// The user's own bet row is renamed "0", unlike the other rows, which are
					// numbered from 1.
					if( ctrlObject.bMybet ) 
						newObject.name = string.Format( "{0}", 0 );
				}
				break;
			}
		}

		m_listTeam.EndAdd();
		ILSGridController.ArrangeGrid( m_listTeam.m_grid, true );

		m_lblDesc.text = ILSGlobal.CoinString(iTotalPoint);
	}
}
