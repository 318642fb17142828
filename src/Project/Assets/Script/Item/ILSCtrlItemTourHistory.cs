/*
 * Each time the object is enabled, two labels are refreshed with the club's tournament win counts,
 * using the timesWon format.
 */
using UnityEngine;

public class ILSCtrlItemTourHistory : ILSCtrl
{
	public UILabel	m_lbl512;
	public UILabel	m_lbl1024;

	protected override void OnEnable()
	{
		m_lbl512.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "timesWon"), ILSSingleton<ILSClubManager>.inst.GetTournament512WinCount());
		m_lbl1024.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "timesWon"), ILSSingleton<ILSClubManager>.inst.GetTournament1024WinCount());
	}
}
