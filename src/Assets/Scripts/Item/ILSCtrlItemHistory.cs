/*
 * Fills one season history row for either world ranking or the dream league. Both methods write
 * year and season from params 0 and 1 into the first label. SetDataRanking then writes points,
 * three plain values and the finish rank. SetDataDreamLeague writes three values, the finish rank,
 * and a league-and-group description.
 */
using UnityEngine;

public class ILSCtrlItemHistory : ILSCtrl 
{
	public UILabel[] m_lblLabels	= null;
	public UILabel m_lblDesc		= null;

	public void SetDataRanking(CWorldRankingSeasonHistory data)
	{
		m_lblLabels[0].text = string.Format("{0} {1} {2} {3}", data.param[0], ILSSingleton<ILSDataManager>.inst.GetString("label", "year"),
			data.param[1], ILSSingleton<ILSDataManager>.inst.GetString("label", "season"));
		// Points get a "P" suffix, so "120" shows as "120P".
		m_lblLabels[1].text = string.Format("{0}P", data.param[2]);
		m_lblLabels[2].text = data.param[3];
		m_lblLabels[3].text = data.param[4];
		m_lblLabels[4].text = data.param[5];
		m_lblLabels[5].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("tour", "finishrank"), data.param[6]);
		// The description gets the same raw param[6] value that the finish-rank label formats.
		// SetDataRanking needs six labels, while SetDataDreamLeague needs five.
		m_lblDesc.text		= data.param[6];
	}

	public void SetDataDreamLeague(CDreamLeagueSeasonHistory data)
	{
		m_lblLabels[0].text = string.Format("{0} {1} {2} {3}", data.param[0], ILSSingleton<ILSDataManager>.inst.GetString("label", "year"),
			data.param[1], ILSSingleton<ILSDataManager>.inst.GetString("label", "season"));
		m_lblLabels[1].text = data.param[4];
		m_lblLabels[2].text = data.param[5];
		m_lblLabels[3].text = data.param[6];
		m_lblLabels[4].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("tour", "finishrank"), data.param[7]);

		// League and group IDs come from params 2 and 3 and are used only for the description
		// text.
		int nLeagueID	= System.Convert.ToInt32(data.param[2]);  
		int nGroupID	= System.Convert.ToInt32(data.param[3]);
		m_lblDesc.text		= ILSSingleton<ILSDataManager>.inst.GetString("leaguename", nLeagueID) + " " + string.Format(ILSSingleton<ILSDataManager>.inst.GetString("dsleague", "group"), nGroupID);
	}
}
