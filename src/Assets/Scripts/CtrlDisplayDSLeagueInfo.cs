/*
 * Fills the dream league summary from a server record whose fields are strings in param, indexed 0
 * through 10. It shows the rank, the matches left out of 8 with the W/D/L record, and either a
 * new-season banner or a shortcut button. It then pushes the lock and not-yet flags to the club
 * manager.
 */
using UnityEngine;

public class ILSCtrlDisplayDSLeagueInfo : ILSCtrl
{
    //----< variables >----
    public UILabel			m_lblTitle;
    public UILabel			m_lblRank;
    public UILabel			m_lblMatchCount;
    public Transform		m_newSeason;
    public Transform		m_btnShotcut;

    //----< functions >----------------
    public void SetData(CHomeDreamLeagueInfo info)
    {
        // Each field goes through Convert.ToInt32, so a non-numeric string throws FormatException.
        int		iSeasonID		= System.Convert.ToInt32(info.param[0]);
        int		iGroupID		= System.Convert.ToInt32(info.param[1]);
        bool	bNewSeason		= System.Convert.ToInt32(info.param[2])==0?false:true;
        int		iLeagueID		= System.Convert.ToInt32(info.param[3]);
        int		iWorldRanking	= System.Convert.ToInt32(info.param[4]);
        int		iRank			= System.Convert.ToInt32(info.param[5]);
        int		iRecordW		= System.Convert.ToInt32(info.param[6]);
        int		iRecordD		= System.Convert.ToInt32(info.param[7]);
        int		iRecordL		= System.Convert.ToInt32(info.param[8]);
        int		iMatchCount		= System.Convert.ToInt32(info.param[9]);
        int		iWin			= System.Convert.ToInt32(info.param[10]);

        // A season has 8 matches, and the remainder is clamped at 0. For example, 3 played shows
        // "5/8", and 10 played shows "0/8".
        int		iRemainMatch	= 8 - iMatchCount;
        if(iRemainMatch < 0)
            iRemainMatch		= 0;
        m_lblTitle.text			= ILSSingleton<ILSDataManager>.inst.GetString("leaguename", iLeagueID);
        // A rank of 0 shows "-"; otherwise the raw string from param[5] is displayed.
        m_lblRank.text			= iRank==0?"-":info.param[5];
        // The localized "league/result" string is a format taking wins, draws and losses in that
        // order.
        m_lblMatchCount.text	= string.Format("[FFA800]{0}[-]/{1} ({2})", iRemainMatch, 8, 
            string.Format(ILSSingleton<ILSDataManager>.inst.GetString("league", "result"), iRecordW, iRecordD, iRecordL));
        // A new season shows the banner and hides the shortcut, and otherwise the reverse.
        m_newSeason.gameObject.SetActive(bNewSeason?true:false);
        m_btnShotcut.gameObject.SetActive(bNewSeason?false:true);

        // A league ID of 0 marks the dream league as not yet joined.
        ILSSingleton<ILSClubManager>.inst.SetDreamLeagueLock(bNewSeason);
        ILSSingleton<ILSClubManager>.inst.SetDreamLeagueNotYet(iLeagueID==0?true:false);
    }
}
