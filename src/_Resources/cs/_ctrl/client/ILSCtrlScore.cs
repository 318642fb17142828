/*
 * Fills the match scoreboard from a game state. It sets emblems and names for the player's club
 * and the current opponent, the two scores, the half and the clock.
 */
using UnityEngine;

public class ILSCtrlScore : ILSCtrl
{
	public ILSCtrlEmblem[] m_ctrlEmblem;
	public UILabel[] m_lblName;
	public UILabel[] m_lblScore;
	public UILabel m_lblTime1;
	public UILabel m_lblTime2;

	public void SetData(sGameState state)
	{		
        m_ctrlEmblem[(int)eILSTeam.Home].SetEmblem(ILSSingleton<ILSClubManager>.inst.GetTeamEmblem());

        // An AMatch opponent's emblem is built from its club id through SetEmblemOther. Other
        // opponents use their emblem index.
        if (ILSLiveTeam.m_OpponentTeam.eMatchType == eILSMatchType.AMatch)
        {
            m_ctrlEmblem[(int)eILSTeam.Away].SetEmblemOther(eEmblemPart.BG, string.Format("{0}", ILSLiveTeam.m_OpponentTeam.iClubID), true);
        }
        else
        {
            m_ctrlEmblem[(int)eILSTeam.Away].SetEmblem(ILSLiveTeam.m_OpponentTeam.iEmblem);
        }

        m_lblName[(int)eILSTeam.Home].text = ILSSingleton<ILSClubManager>.inst.GetClubName();
        m_lblName[(int)eILSTeam.Away].text = ILSLiveTeam.m_OpponentTeam.szName;
        // Each score label reads the other team's entry of state.iScore, so the home label shows
        // iScore[Away].
        m_lblScore[(int)eILSTeam.Home].text = string.Format("{0}", state.iScore[(int)eILSTeam.Away]);
        m_lblScore[(int)eILSTeam.Away].text = string.Format("{0}", state.iScore[(int)eILSTeam.Home]);
		
		m_lblTime1.text = string.Format("{0}", state.bSecondHalf == 0 ? ILSSingleton<ILSDataManager>.inst.GetString("match", "firsthalf") : ILSSingleton<ILSDataManager>.inst.GetString("match", "secondhalf") );
		// Minutes and seconds use two digits each, so 5 and 7 show as "05:07".
		m_lblTime2.text = string.Format("{0:D2}:{1:D2}", state.iMin, state.iSec);		
	}
}
