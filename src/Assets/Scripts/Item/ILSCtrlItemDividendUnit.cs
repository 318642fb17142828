/*
 * Shows one tournament team inside a dividend entry: nation name, team name, a team colour from
 * ILSColorManager, and the emblem when an emblem control is assigned.
 */
using UnityEngine;

public class ILSCtrlItemDividendUnit : ILSCtrl 
{
	public ILSCtrlEmblem m_ctrlEmblem	= null;	
	public UILabel m_blblNation			= null;
	public UILabel m_blblName			= null;
	public UISprite m_sprTeamColor		= null;

	public void SetDividentUnit(CTournamentTeam team)
	{		
		string szNationCode = ILSGlobal.ParseClubNation(team.param[2]);
		m_blblNation.text = ILSSingleton<ILSDataManager>.inst.GetNationCode(szNationCode).szName;
		m_blblName.text = team.param[1];
		// A param[4] of "0" selects mTourTeamColors[0]; any other value selects index 1.
		bool bTeamType = (team.param[4] == "0") ? true : false;
		m_sprTeamColor.color = bTeamType ? ILSSingleton<ILSColorManager>.inst.mTourTeamColors[0] : ILSSingleton<ILSColorManager>.inst.mTourTeamColors[1] ;

		int fEmblemID						= System.Convert.ToInt32(team.param[3]);
		// The Unity object check skips the emblem when no control is assigned.
		if (m_ctrlEmblem)
		{
			m_ctrlEmblem.SetEmblem(fEmblemID);
		}
	}
}
