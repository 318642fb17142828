/*
 * Shows a goal or assist banner for a live player with name, minute, a picture tinted by position
 * and a club emblem. For the own team in ranked modes it also shows the player's season total.
 * SetGoalPlayer fills and activates the banner and arms a timer that Update counts down, hiding it
 * after 3.8 seconds unless m_isStataic keeps it up. ILSScorerSave is a plain record of a player, a
 * minute, a count and a goal flag.
 */
using UnityEngine;
using System;

public class ILSScorerSave
{
    public ILSLivePlayer m_player;
    public int m_min = 0;
    public int m_count = 0;
    public bool m_isGoaler = true;
}

public class ILSCtrlGoalPlayer : ILSCtrl
{
    public ILSCtrlEmblem m_ctrlEmblem;
    public UISprite m_sprPicture;
    public UISprite m_sprUniform;
    public UISprite m_sprUniformCover;
    public UILabel m_lblName;
    public UILabel m_lblTime;
    public UILabel m_lblDesc1;
    public GameObject m_objPictureRoot;

    /// <summary>
    /// When true, the display time is set to 0, so Update never hides the banner.
    /// </summary>
    public bool m_isStataic = false;

    private float m_displayTime;
    /// <summary>
    /// Counts down only while time remains and hides the object once the time drops below zero; a
    /// value of 0 means no timeout.
    /// </summary>
    protected override void Update()
    {
        if (m_displayTime > 0.0f)
        {
            m_displayTime -= Time.deltaTime;
            if (m_displayTime < 0.0f)
            {
                gameObject.SetActive(false);
            }
        }
    }

    public void SetGoalPlayer(bool isGoaler, ILSLivePlayer player, int min)
    {
        int nCustoomID = player.m_custumeId;
        int nPosition = (int)player.m_ePosition;

        m_lblName.text = player.m_szName;

        // The minute gets a leading apostrophe, e.g. 45 becomes '45.
        m_lblTime.text = string.Format("'{0}", min);

        m_lblDesc1.gameObject.SetActive(false);
        // The sprite is named by costume ID; if the atlas has no such sprite, isValid is false and
        // the whole picture is hidden.
        if (m_sprPicture != null)
        {
            m_sprPicture.spriteName = string.Format("{0}", nCustoomID);

            if (!m_sprPicture.isValid)
            {
                m_objPictureRoot.SetActive(false);
            }
            else
            {
                m_objPictureRoot.SetActive(true);

                m_sprUniform.color = ILSSingleton<ILSCardManager>.inst.m_PositionColor[nPosition];
                m_sprUniformCover.color = ILSSingleton<ILSCardManager>.inst.m_PositionColor[nPosition];
            }
        }

        // Team 0 is the own side: it gets the own emblem, and a season total line only in
        // WorldRanking and DreamLeague matches.
        if (player.m_iTeam == 0)
        {
            m_ctrlEmblem.SetEmblem(ILSSingleton<ILSClubManager>.inst.GetTeamEmblem());

            if (ILSLiveTeam.m_OpponentTeam.eMatchType == eILSMatchType.WorldRanking)
            {
                m_lblDesc1.gameObject.SetActive(true);
                CPlayer playerInfo = ILSSingleton<ILSClubManager>.inst.GetPlayerbyPlayerID(player.m_iPlayerID);
                if (isGoaler)
                {
                    // The season total is the stored count plus this match's, e.g. a param[80] of
                    // 12 with 2 goals shows 14; DreamLeague uses params 74 and 75 instead.
                    m_lblDesc1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("goalInfo", "season"), Convert.ToInt32(playerInfo.param[80]) + player.m_iGoals);
                }
                else
                {
                    m_lblDesc1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("assistInfo", "season"), Convert.ToInt32(playerInfo.param[81]) + player.m_iAssists);
                }
            }
            else if (ILSLiveTeam.m_OpponentTeam.eMatchType == eILSMatchType.DreamLeague)
            {
                m_lblDesc1.gameObject.SetActive(true);
                CPlayer playerInfo = ILSSingleton<ILSClubManager>.inst.GetPlayerbyPlayerID(player.m_iPlayerID);
                if (isGoaler)
                {
                    m_lblDesc1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("goalInfo", "season"), Convert.ToInt32(playerInfo.param[74]) + player.m_iGoals);
                }
                else
                {
                    m_lblDesc1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("assistInfo", "season"), Convert.ToInt32(playerInfo.param[75]) + player.m_iAssists);
                }
            }
        }
        else
        {
            // AMatch opponents use their club ID as the emblem background name; other opponents
            // use their emblem ID.
            if (ILSLiveTeam.m_OpponentTeam.eMatchType == eILSMatchType.AMatch)
            {
                m_ctrlEmblem.SetEmblemOther(eEmblemPart.BG, string.Format("{0}", ILSLiveTeam.m_OpponentTeam.iClubID), true);
            }
            else
            {
                m_ctrlEmblem.SetEmblem(ILSLiveTeam.m_OpponentTeam.iEmblem);
            }
        }

        gameObject.SetActive(true);
        // Each call restarts the timer.
        m_displayTime = m_isStataic ? 0f : 3.8f;
    }

}
