/*
 * Fills one betting dividend entry. It matches each dividend team to the tournament team list by
 * the ID in param[0] and passes the match to the unit control at the same index. It then shows the
 * ticket amount, the rate and whether this is the player's bet. In the two score bet modes, it
 * also writes a score range per team.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemDividend : ILSCtrl 
{
	public ILSCtrlItemDividendUnit[] m_ctrlUnit	= null;
	public UILabel m_lblTicket					= null;
	public UILabel m_lblRate					= null;
	public GameObject m_sprSelected				= null;
	public UILabel[] m_lblScore					= null;
	public bool	bMybet							= false;

	public void SetDevidentTeam(eBetMode betMode, CTournamentTeamList teamList, CTournamentDividendTeam[] dividendTeam, CTournamentDividendRate dividendRate)
	{
		// m_ctrlUnit needs at least as many entries as dividendTeam. A dividend team with no match
		// in the list leaves its unit unchanged.
		for(int i = 0 ; i < dividendTeam.Length ; ++i)
		{
			for(int j = 0 ; j < teamList.nCount ; ++j)
			{
				if(dividendTeam[i].param[0] == teamList.cTournamentTeam[j].param[0])
				{
					m_ctrlUnit[i].SetDividentUnit(teamList.cTournamentTeam[j]);
				}
			}
		}

		// The division is done on integers before the result becomes a float, so the fraction is
		// lost: 250 gives 2, not 2.5.
		float fTicketCount						= System.Convert.ToInt32(dividendRate.param[0]) / 100;
		int fDividendRate						= System.Convert.ToInt32(dividendRate.param[1]);

		m_lblTicket.text						= string.Format("{0:n0} PLC", fTicketCount);
		m_lblRate.text							= string.Format("{0:n0}%", fDividendRate);
		// Any value other than "0" counts as the player's own bet.
		bMybet									= (dividendRate.param[2] == "0") ? false : true;
		m_sprSelected.SetActive(bMybet);
		
		switch(betMode)
		{
			case eBetMode.betScoreRound4:
			case eBetMode.betScoreFinal:
			{
				for(int i = 0 ; i < dividendTeam.Length ; ++i)
				{					
					// Bet type values map in pairs to a score range: 1 or 2 gives "0~1", 4 or 8
					// gives "2~3", 16 or 32 gives "4~5", and every other value gives "6+".
					int iBetType = System.Convert.ToInt32(dividendTeam[i].param[1]);
					if(iBetType == 1 || iBetType == 2)
						m_lblScore[i].text = "0~1";
					else if(iBetType == 4 || iBetType == 8)
						m_lblScore[i].text = "2~3";
					else if(iBetType == 16 || iBetType == 32)
						m_lblScore[i].text = "4~5";
					else						
						m_lblScore[i].text = "6+";
				}
				break;
			}
			// These modes leave the m_lblScore labels unchanged.
			case eBetMode.betQuinella:
			case eBetMode.betWin:
			case eBetMode.betWinRound16:
			case eBetMode.betWinRound8:
			{
			break;
			}

		}
	}
}	
