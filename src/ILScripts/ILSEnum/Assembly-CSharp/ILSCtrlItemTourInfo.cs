/*
 * Fills one tournament row from a CTournamentInfo whose param strings are read by fixed position.
 * The row index picks the title and time texts, trophy sprite, colours and cost. The parsed open,
 * join, round and rank values pick the status and opponent texts and whether the bracket button
 * shows. Optional labels are null-checked through Unity's object-to-bool conversion, so a prefab
 * may leave them out. When this row is the data manager's current tournament and open is 2,
 * StartCoolTime redraws a countdown each frame and, at zero, asks the web server for tournament
 * info again.
 */
using System.Collections;

using UnityEngine;

public class ILSCtrlItemTourInfo : ILSCtrl
{
    public UILabel m_lblTourTitle;
    public UILabel m_lblState;
    public UILabel m_lblSeason;
    public UILabel m_lblTime;
    public UILabel m_lblTimer;
    public UILabel m_lblCost;
    public UISprite[] m_sprTropy;
    public UISprite m_sprTitleBG;
    public UILabel m_lblAwayInfo;
    public UILabel m_lblAwayName;
    public UIImageButton m_btnViewVS16;
    public UIImageButton m_btnLobby;

    /// <summary>
    /// open, join, round and rank come from param positions 2, 3, 4 and 8 and stay on the row after
    /// each call.
    /// </summary>
    public int open;

    public int join;

    public int round;

    public int rank;

    /// <summary>
    /// index + 1 forms the tourName and tourTime keys, index % 2 picks trophy, name colour and
    /// cost, and the raw index reads mTourBGColors, which must have that entry. Example: index 2
    /// reads tourName3, shows the first trophy and costs 2,000.
    /// </summary>
    public void OnSetTourInfo(int index, CTournamentInfo tourInfo)
    {
        m_lblTourTitle.text = 
            string.Format(
                ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("tourName{0}", index + 1)));

        // These defaults (time2 state, blank away labels) are what open 0 leaves on screen.
        if (m_lblState)
        {
            m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("tour", "time2");
        }

        if (m_lblAwayInfo)
        {
            m_lblAwayInfo.text = string.Empty;
        }

        if (m_lblAwayName)
        {
            m_lblAwayName.text = string.Empty;
        }

        var season_count = System.Convert.ToInt32(tourInfo.param[0]);
        var season_number = System.Convert.ToInt32(tourInfo.param[1]);
        open = System.Convert.ToInt32(tourInfo.param[2]);
        join = System.Convert.ToInt32(tourInfo.param[3]);
        round = System.Convert.ToInt32(tourInfo.param[4]);
        rank = System.Convert.ToInt32(tourInfo.param[8]);
        var entryFee = System.Convert.ToInt32(tourInfo.param[5]);
        var awayClubName = tourInfo.param[6];
        var winnerRank = System.Convert.ToInt32(tourInfo.param[9]);
        var winnerClubName = tourInfo.param[10];

        m_sprTropy[0].gameObject.SetActive((index % 2) == 0 ? true : false);
        m_sprTropy[1].gameObject.SetActive((index % 2) == 0 ? false : true);
        m_sprTitleBG.color = ILSSingleton<ILSColorManager>.inst.mTourBGColors[index];
        m_lblTourTitle.color = ILSSingleton<ILSColorManager>.inst.mTourNameColors[index % 2];

        if (m_btnViewVS16)
        {
            // Shown once the tournament is finished (open 3) or while round is 1 through 16.
            m_btnViewVS16.gameObject.SetActive(((open == 3) || ((round > 0) && (round <= 16))) ? true : false);
        }

        if (m_btnLobby)
        {
            m_btnLobby.gameObject.SetActive(false);
        }

        if (m_lblTime)
        {
            m_lblTime.text = string.Format(
                "{0}",
                ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("tourTime{0}", index + 1)));
        }

        if (m_lblCost)
        {
            // Cost depends only on parity: even rows 2,000, odd rows 5,000, with culture-specific
            // separators.
            m_lblCost.text = string.Format("{0:n0}", (index % 2) == 0 ? 2000 : 5000);
        }

        if (m_lblSeason)
        {
            m_lblSeason.text = string.Format(
                "{0} {1}",
                season_count,
                ILSSingleton<ILSDataManager>.inst.GetString("label", "season"));
        }

        ILSSingleton<ILSDataManager>.inst.GetTourNextSchedule();
        // Only the row matching m_curTourIndex with open 2 counts down. Stopping by name first
        // keeps a repeated call from running two countdowns.
        if (m_lblTimer && (ILSDataManager.m_curTourIndex == index) && (open == 2))
        {
            StopCoroutine("StartCoolTime");
            StartCoroutine("StartCoolTime");
        }

        if ((open == 3) && (winnerClubName != string.Empty) && m_lblAwayName)
        {
            m_lblAwayName.text = string.Format(
                "{0} [ffc600]{1}[-]",
                ILSSingleton<ILSDataManager>.inst.GetString("label", "winner"),
                winnerClubName);
        }

        // open 3 is the finished state, 1 registration and 2 a running round; 0 keeps the
        // defaults.
        if (open != 0)
        {
            if (open == 3)
            {
                if (m_lblState)
                {
                    m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("tour", "finish");
                }

                if ((join == 1) && m_lblAwayInfo)
                {
                    m_lblAwayInfo.text = string.Format(
                        ILSSingleton<ILSDataManager>.inst.GetString("tour", "finishrank"),
                        rank);
                }
            }
            else
            {
                if (m_lblState)
                {
                    // open 2 overwrites this just below, so register1 stays only for open values
                    // other than 1, 2 and 3.
                    m_lblState.text = 
                        open == 1 ? 
                            (join == 1  
                                ? ILSSingleton<ILSDataManager>.inst.GetString("tour", "register2") 
                                : ILSSingleton<ILSDataManager>.inst.GetString("tour", "register0")) 
                            : ILSSingleton<ILSDataManager>.inst.GetString("tour", "register1");
                }

                if (open == 2)
                {
                    // Above round 2 the round0 text gets the number, e.g. round 8 fills in 8;
                    // lower rounds use the fixed round1 text.
                    if (round > 2)
                    {
                        if (m_lblState)
                        {
                            m_lblState.text = string.Format(
                                ILSSingleton<ILSDataManager>.inst.GetString("tour", "round0"),
                                round);
                        }
                    }
                    else
                    {
                        if (m_lblState)
                        {
                            m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("tour", "round1");
                        }
                    }

                    // Joined with rank 0 shows the opponent in the info label; a non-zero rank
                    // shows it there and moves the opponent, if named, to the name label.
                    if (join == 1)
                    {
                        if (rank == 0)
                        {
                            if (m_lblAwayInfo)
                            {
                                m_lblAwayInfo.text = string.Format(
                                    ILSSingleton<ILSDataManager>.inst.GetString("tour", "matchclub"),
                                    awayClubName);
                            }
                        }
                        else
                        {
                            if (m_lblAwayInfo)
                            {
                                m_lblAwayInfo.text = string.Format(
                                    ILSSingleton<ILSDataManager>.inst.GetString("tour", "eliminatedrank"), 
                                    rank);
                            }

                            if ((awayClubName != string.Empty) && m_lblAwayName)
                            {
                                m_lblAwayName.text = string.Format(
                                    ILSSingleton<ILSDataManager>.inst.GetString("tour", "matchclub"),
                                    awayClubName);
                            }
                        }
                    }
                }
            }
        }
    }

    private void OnClickVS()
    {
        var ctrlPopupTourVS = (ILSCtrlPopupTourVS)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTourVS);
        ctrlPopupTourVS.SetPopup(ILSPanelMatchTournament.mCurTourIdx);
    }

    /// <summary>
    /// Counts down against Time.time, so frame rate doesn't matter: 90 read at Time.time 10 gives
    /// 60 at Time.time 40. At zero the loop ends after this frame, schedule and tournament info are
    /// requested again and the label keeps its last text. A first read of 0 ends at once.
    /// </summary>
    public IEnumerator StartCoolTime()
    {
        var remainTime = ILSSingleton<ILSDataManager>.inst.GetTourNextSchedule();
        var updateTime = Time.time;

        while (remainTime > 0)
        {
            var remain = System.Math.Max(0, (remainTime + updateTime) - Time.time);
            if (remain <= 0)
            {
                remainTime = 0;
                ILSSingleton<ILSDataManager>.inst.GetTourNextSchedule();
                ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentInfo();
            }
            else
            {
                m_lblTimer.text = string.Format(
                    "{0} {1}",
                    ILSSingleton<ILSDataManager>.inst.GetString("tourTimeDesc", ILSDataManager.m_curTourDesc),
                    ILSGlobal.TimeStringSimpleMore((int)remain));
            }

            yield return null;
        }
    }
}
