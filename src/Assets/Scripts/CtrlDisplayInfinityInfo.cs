/*
 * Fills the challenge summary from server string params: the clubs rank, the cleared/challenged
 * record and global and clubs rankings with trend arrows. It also toggles the new-season banner
 * against the shortcut and passes the new-season flag to the club manager as the challenge lock.
 */
using UnityEngine;

public class ILSCtrlDisplayInfinityInfo : ILSCtrl
{
    //----< variables >----
    public UILabel			m_lblRank;
    public UILabel			m_lblRecord;
    public UILabel			m_lblRanking;
    public Transform		m_newSeason;
    public Transform		m_btnShotcut;

    //----< functions >----------------
    public void SetData(CHomeChallengeInfo info)
    {
        bool	bNewSeason		= System.Convert.ToInt32(info.param[2])==0?false:true;
        int		iClear			= System.Convert.ToInt32(info.param[6]);
        int		iChallenge		= System.Convert.ToInt32(info.param[7]);
        int		iGlobalRank		= System.Convert.ToInt32(info.param[4]);
        int		iClubsRank		= System.Convert.ToInt32(info.param[5]);
        int		iPreGlobalRank	= System.Convert.ToInt32(info.param[8]);
        int		iPreClubsRank	= System.Convert.ToInt32(info.param[9]);

        // A previous rank of 0 counts as 100000, so any current rank at or below that shows the up
        // arrow.
        if(iPreGlobalRank == 0)		iPreGlobalRank	= 100000;
        if(iPreClubsRank == 0)		iPreClubsRank	= 100000;

        m_lblRank.text			= iClubsRank==0?"-":info.param[5];
        m_lblRecord.text		= string.Format("[FFA800]{0}[-]/[00a2ff]{1}[-]", iClear, iChallenge);
        // A higher number than before means a worse rank and shows the blue down arrow; equal or
        // better shows the red up arrow. For example, 120 against a previous 100 shows ▼120.
        m_lblRanking.text		= string.Format("{2}{0}/{3}{1} ", iGlobalRank, iClubsRank, 
            iGlobalRank>iPreGlobalRank?"[00c0ff]▼[-]":"[f13d3d]▲[-]", iClubsRank>iPreClubsRank?"[00c0ff]▼[-]":"[f13d3d]▲[-]");
        m_newSeason.gameObject.SetActive(bNewSeason?true:false);
        m_btnShotcut.gameObject.SetActive(bNewSeason?false:true);

        ILSSingleton<ILSClubManager>.inst.SetChallengeLock(bNewSeason);
    }
}
