/*
 * Fills one tournament match-result row from a CTournamentMatchResult. Home team fields come from
 * params 2 to 6 and away fields from 8 to 12, with round data at 13 and 14. The result text
 * depends on the bet mode: score modes show score brackets, win modes show which side won, and
 * results of 0 for both sides show a dash.
 */
using UnityEngine;
using ILoveSoccer;
public class ILSCtrlItemAdjustmentResult : ILSCtrl {


    public ILSCtrlItemDividendUnit[] m_ctrlTeam;
    
    public UILabel m_lblGame;
    public UILabel m_lblScore;
    public UILabel m_lblResult;

    /// <summary>
    /// Ordinal suffixes indexed by round, with any round above 3 using th. For example, round 2
    /// gives 2nd and round 5 gives 5th.
    /// </summary>
    private string[] roundName = { "th", "st", "nd", "rd" };
    /// <summary>
    /// Score brackets indexed by a one-based result code. For example, code 3 shows 4~5.
    /// </summary>
    private string[] scoreName = { "0~1", "2~3", "4~5", "6+" };

    public void SetAdjustmentResult(CTournamentMatchResult result, int betMode)
    {
        string nation = ILSGlobal.ParseClubNation(result.param[3]);
        m_ctrlTeam[0].m_blblNation.text = ILSSingleton<ILSDataManager>.inst.GetNationCode(nation).szName;
        m_ctrlTeam[0].m_blblName.text = result.param[2];
        m_ctrlTeam[0].m_sprTeamColor.color = ILSSingleton<ILSColorManager>.inst.mTourTeamColors[0];
        int nEmblem = System.Convert.ToInt32(result.param[4]);
        m_ctrlTeam[0].m_ctrlEmblem.SetEmblem(nEmblem);

        nation = ILSGlobal.ParseClubNation(result.param[9]);
        m_ctrlTeam[1].m_blblNation.text = ILSSingleton<ILSDataManager>.inst.GetNationCode(nation).szName;
        m_ctrlTeam[1].m_blblName.text = result.param[8];
        m_ctrlTeam[1].m_sprTeamColor.color = ILSSingleton<ILSColorManager>.inst.mTourTeamColors[1];
        nEmblem = System.Convert.ToInt32(result.param[10]);
        m_ctrlTeam[1].m_ctrlEmblem.SetEmblem(nEmblem);

        int homeScore = System.Convert.ToInt32(result.param[5]);
        int awayScore = System.Convert.ToInt32(result.param[11]);

        int nTotalRound = System.Convert.ToInt32(result.param[13]);
        // A total of 2 is labelled Final. Otherwise, a total of 16 with round 1 gives 16R 1st.
        if (nTotalRound == 2)
        {
            m_lblGame.text = string.Format("Final");
        }
        else
        {
            int round = System.Convert.ToInt32(result.param[14]);
            int roundIdx = round > 3 ? 0 : round;
            m_lblGame.text = string.Format("{0}R {1}{2}", nTotalRound, round, roundName[roundIdx]);
        }
        m_lblScore.text = string.Format("{0} : {1}", homeScore, awayScore);

        int homeResult = System.Convert.ToInt32(result.param[6]);
        int awayResult = System.Convert.ToInt32(result.param[12]);
        if (homeResult == 0 && awayResult == 0)
        {
            m_lblResult.text = "-";
            return;
        }

        // Other bet modes leave the label as it was. So do win modes when neither result is 1.
        switch ((eBetMode)betMode)
        {
            case eBetMode.betScoreRound4:
            case eBetMode.betScoreFinal:
                m_lblResult.text = string.Format("{0} : {1}", scoreName[homeResult - 1], scoreName[awayResult - 1]);
                break;
            case eBetMode.betQuinella:
            case eBetMode.betWin:
            case eBetMode.betWinRound16:
            case eBetMode.betWinRound8:
                if (homeResult == 1)
                {
                    m_lblResult.text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", "home"));
                }
                else if(awayResult == 1)
                {
                    m_lblResult.text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", "away"));
                }
                break;
        }
    }
}
