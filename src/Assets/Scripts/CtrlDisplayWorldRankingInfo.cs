/*
 * Fills the world ranking summary from server string params. It shows the rank, the matches left
 * out of 15 and the points with their change from the previous value. It also toggles the
 * new-season banner against the shortcut and passes the new-season flag to the club manager as the
 * world ranking lock.
 */
using UnityEngine;

public class ILSCtrlDisplayWorldRankingInfo : ILSCtrl
{
    //----< variables >----
    public UILabel			m_lblRank;
    public UILabel			m_lblPoint;
    public UILabel			m_lblMatchCount;
    public Transform		m_newSeason;
    public Transform		m_btnShotcut;

    //----< functions >----------------
    public void SetData(CHomeWorldRankingInfo info)
    {
        int		iSeasonID		= System.Convert.ToInt32(info.param[0]);
        int		iGroupID		= System.Convert.ToInt32(info.param[1]);
        bool	bNewSeason		= System.Convert.ToInt32(info.param[2])==0?false:true;
        int		iPoint			= System.Convert.ToInt32(info.param[4]);
        int		iRank			= System.Convert.ToInt32(info.param[5]);
        int		iGameCount		= System.Convert.ToInt32(info.param[9]);
        int		iPrePoint		= System.Convert.ToInt32(info.param[10]);
        // A season has 15 games, and the remainder is clamped at 0.
        int		iRemainMatch	= 15 - iGameCount;
        if(iRemainMatch < 0)
            iRemainMatch		= 0;
        // A previous score of 0 counts as 1000, which serves as the baseline.
        if(iPrePoint == 0)		iPrePoint	= 1000;
        int		tmp	= iPoint-iPrePoint;
        m_lblRank.text			= iRank==0?"-":info.param[5];
        m_lblMatchCount.text	= string.Format("[FFA800]{0}[-]/{1}", iRemainMatch, 15);
        // A gain of 40 shows "▲40P", and a loss of 20 shows "▼-20P" with the sign kept. No change
        // shows "▲0P".
        m_lblPoint.text			= string.Format("[00a2ff]{0}P[-] ({1}{2}P)", iPoint, tmp<0?"[00c0ff]▼[-]":"[f13d3d]▲[-]", tmp);
        m_newSeason.gameObject.SetActive(bNewSeason?true:false);
        m_btnShotcut.gameObject.SetActive(bNewSeason?false:true);

        ILSSingleton<ILSClubManager>.inst.SetWorldRankingLock(bNewSeason);
    }
}
