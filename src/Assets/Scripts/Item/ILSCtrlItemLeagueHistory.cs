/*
 * Shows one past league match: opponent name, score, a rating change and the start time converted
 * by ILSGlobal.ConvertToReaminingTime.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemLeagueHistory : ILSCtrl 
{	
	public UILabel m_lblTargetName		= null;
	public UILabel m_lblScore			= null;
	
	public UILabel m_lblResult			= null;
	public UILabel m_lblStartTime		= null;

	public void SetData(CMatchHistory data)
	{
		m_lblTargetName.text		= data.param[1];
 
		int nMyScore				= System.Convert.ToInt32(data.param[2]);
		int nTargetScore			= System.Convert.ToInt32(data.param[3]);

		m_lblScore.text = string.Format("{0} : {1}", nMyScore, nTargetScore);
		// A score of 0 against 15 or more is replaced by the localized give-up text.
		if (nMyScore == 0 && nTargetScore >= 15)
			m_lblScore.text = ILSSingleton<ILSDataManager>.inst.GetString("match", "giveup");

		// The rating change is fixed, not taken from data: a draw shows a red ▲5, a loss a blue ▼5
		// and a win a red ▲10. A give-up counts as a loss.
		string szEloScore			= string.Format("[f13d3d]▲{0}[-]", 5);
		if (nMyScore < nTargetScore)
			szEloScore				= string.Format("[00c0ff]▼{0}[-]", 5);			
		if (nMyScore > nTargetScore)
			szEloScore				= string.Format("[f13d3d]▲{0}[-]", 10);					
		
		m_lblResult.text			= string.Format("{0}", szEloScore);

		string szStartTime			= data.param[4];		
		m_lblStartTime.text = ILSGlobal.ConvertToReaminingTime(szStartTime);
	}
}
