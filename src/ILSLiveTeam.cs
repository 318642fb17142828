using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data of the two teams of the live match (0: my team, 1: the opponent), made from the squads and clubs
/// and handed to the engine by ILSLiveManager.UpdateTeamData.
/// </summary>
public class ILSLiveTeam
{
    public const int TEAM_COUNT = 2;
    public const int PLAYER_COUNT = ILS_TEAM.PLAYER_COUNT;

    // eILSFormation slots: 0 GK, 1~25 the 5x5 field from DF (1~5) up to ST (21~25), 26~32 bench
    private const int FORMATION_SLOT_COUNT = 33;
    private const int STAT_COUNT = 8;               // CPlayer param[40~47], CMatchAddStats param[2~9]
    /// <summary>
    /// Condition forced on both teams in a Friendly match, in place of club param[29].
    /// </summary>
    private const int CONDITION_TITLE_MATCH = 45;
    /// <summary>
    /// 18 digits, each 1~5. Besides replacing a missing tactics string, it supplies the fallback
    /// for any single bad digit.
    /// </summary>
    private const string DEFAULT_TACTICS = "332522345233121321";

    /// <summary>
    /// Static and reused by every MakeTeam call. Initialize clears a team before it is rebuilt.
    /// </summary>
    public static STRUCT_TEAM[] m_pkTeamData = MakeEmptyTeams();
    public static cOpponentTeam m_OpponentTeam = new cOpponentTeam();

    // slot -> (x: eFmtHorizon 0~4, y: eFmtVertical 0 GK, 1 DF, 2 DMF, 3 MF, 4 AMF, 5 ST); bench (0, 0)
    public static Vector2[] m_iFormationCoordinates = MakeFormationCoordinates();

    private static STRUCT_TEAM[] MakeEmptyTeams()
    {
        STRUCT_TEAM[] pkTeam = new STRUCT_TEAM[TEAM_COUNT];
        for (int iTeam = 0; iTeam < TEAM_COUNT; ++iTeam)
        {
            pkTeam[iTeam].Initialize();
        }
        return pkTeam;
    }

    private static Vector2[] MakeFormationCoordinates()
    {
        Vector2[] kCoord = new Vector2[FORMATION_SLOT_COUNT];
        kCoord[0] = new Vector2(2, 0);
        for (int iSlot = 1; iSlot <= 25; ++iSlot)
        {
            // Slot 13 gives x = 12 % 5 = 2 and y = 12 / 5 + 1 = 3, so the centre of the MF line.
            kCoord[iSlot] = new Vector2((iSlot - 1) % 5, (iSlot - 1) / 5 + 1);
        }
        return kCoord;
    }

    #region Make
    /// <summary>
    /// Makes club, tactics and players of both teams. listPlayers: squads in order (11 starters, 7 bench).
    /// </summary>
    public static void MakeTeam(ref List<CPlayer>[] listPlayers, ref CClubInfo[] clubInfos, eILSMatchType eMatchType, int iLevel)
    {
        for (int iTeam = 0; iTeam < TEAM_COUNT; ++iTeam)
        {
            m_pkTeamData[iTeam].Initialize();

            List<CPlayer> listPlayer = listPlayers[iTeam];
            // Without a club, every club param reads 0, so both styles are 0 and no role players
            // are set.
            string[] clubParam = (clubInfos[iTeam] != null) ? clubInfos[iTeam].param : null;
            int iAttackStyle = ParamToInt(clubParam, 35);
            int iDefenseStyle = ParamToInt(clubParam, 36);

            m_pkTeamData[iTeam].kTactics.iAttackStyle = iAttackStyle;
            m_pkTeamData[iTeam].kTactics.iDefenseStyle = iDefenseStyle;

            for (int i = 0; i < PLAYER_COUNT; ++i)
            {
                CPlayer player = GetPlayer(listPlayer, i);

                ILS_PLAYER kPlayer = new ILS_PLAYER();
                kPlayer.iIndex = i;
                // -1 keeps an empty slot outside the formation range, so its position stays (0,
                // 0).
                kPlayer.iFormation = -1;
                if (player != null)
                {
                    kPlayer.iPlayerID = ParamToInt(player.param, 0);
                    kPlayer.iLicenseID = ParamToInt(player.param, 3);
                    kPlayer.iLevel = ParamToInt(player.param, 10);
                    kPlayer.iFormation = ParamToInt(player.param, 14);
                    kPlayer.iHeight = ParamToInt(player.param, 35);
                    kPlayer.iWeight = ParamToInt(player.param, 36);
                    kPlayer.iPosition = ParamToInt(player.param, 38);
                }
                m_pkTeamData[iTeam].krgPlayerList[i] = kPlayer;

                // position on the field, overlap one line back
                int x = 0;
                int y = 0;
                if (kPlayer.iFormation >= 0 && kPlayer.iFormation < FORMATION_SLOT_COUNT)
                {
                    x = (int)m_iFormationCoordinates[kPlayer.iFormation].x;
                    y = (int)m_iFormationCoordinates[kPlayer.iFormation].y;
                }
                // The engine identifies a player by his license ID. An empty slot gets -1.
                m_pkTeamData[iTeam].kTactics.krgPlayer[i].unique = (player != null) ? kPlayer.iLicenseID : -1;
                m_pkTeamData[iTeam].kTactics.krgPlayer[i].kPosition.byX = x;
                m_pkTeamData[iTeam].kTactics.krgPlayer[i].kPosition.byY = y;
                m_pkTeamData[iTeam].kTactics.krgPlayer[i].kOverlap.byX = x;
                // The overlap point is one line back from the position. A GK (y 0) keeps his own
                // line, and an ST (y 5) overlaps at y 4.
                m_pkTeamData[iTeam].kTactics.krgPlayer[i].kOverlap.byY = (y != 0) ? y - 1 : y;

                MakePersonalTactics(iAttackStyle, iDefenseStyle, ref player, ref m_pkTeamData[iTeam].kTactics.krgPlayer[i]);

                // A fresh buffer for each player, because MakePersonalSetPiece writes all six
                // bytes.
                byte[] data = new byte[6];
                MakePersonalSetPiece(ref data, (eFmtHorizon)x, (eFmtVertical)y);
                for (int k = 0; k < 6; k++)
                {
                    m_pkTeamData[iTeam].kTactics.krgPlayer[i].byrgPersonalSetPiece[k] = data[k];
                }
            }

            // role players (club param[37~45] player IDs, eILSRollPos order) by license; no role: 0
            int[] arrRoleID = new int[(int)eILSRollPos.Num];
            for (int j = 0; j < arrRoleID.Length; j++)
            {
                // A missing or empty role entry leaves that role at 0.
                if (clubParam == null || 37 + j >= clubParam.Length || string.IsNullOrEmpty(clubParam[37 + j]))
                {
                    continue;
                }

                int iRolePlayerID = ParamToInt(clubParam, 37 + j);
                for (int i = 0; i < PLAYER_COUNT; ++i)
                {
                    // The first squad member with the matching player ID wins, and his license ID
                    // is stored. With no match the role stays 0.
                    if (GetPlayer(listPlayer, i) != null && m_pkTeamData[iTeam].krgPlayerList[i].iPlayerID == iRolePlayerID)
                    {
                        arrRoleID[j] = m_pkTeamData[iTeam].krgPlayerList[i].iLicenseID;
                        break;
                    }
                }
            }
            m_pkTeamData[iTeam].kTactics.kSetPiece.iCaptain = arrRoleID[0];
            m_pkTeamData[iTeam].kTactics.kSetPiece.iTargeter = arrRoleID[1];
            m_pkTeamData[iTeam].kTactics.kSetPiece.iPlayMaker = arrRoleID[2];
            m_pkTeamData[iTeam].kTactics.kSetPiece.iThrowerLeft = arrRoleID[3];
            m_pkTeamData[iTeam].kTactics.kSetPiece.iThrowerRight = arrRoleID[4];
            m_pkTeamData[iTeam].kTactics.kSetPiece.iFreeKickerLeft = arrRoleID[5];
            m_pkTeamData[iTeam].kTactics.kSetPiece.iFreeKickerRight = arrRoleID[6];
            m_pkTeamData[iTeam].kTactics.kSetPiece.iCornerKickerLeft = arrRoleID[7];
            m_pkTeamData[iTeam].kTactics.kSetPiece.iCornerKickerRight = arrRoleID[8];
        }

        // MakeStat writes stats into the krgPlayerList entries filled above, so it has to run
        // after them.
        MakeStat(ref listPlayers, ref clubInfos, eMatchType, iLevel);
    }

    /// <summary>
    /// Makes the clubs and the match stats of the players of both teams.
    /// My team (and a real opponent) takes the server's match stats (MatchAddStatsList: 0~17 mine, 18~35 the opponent),
    /// a team made by the client (arcade, A-match, AI challenge) its players' own stats; then the condition applies.
    /// </summary>
    public static void MakeStat(ref List<CPlayer>[] listPlayers, ref CClubInfo[] clubInfos, eILSMatchType eMatchType, int iLevel)
    {
        // Friendly counts as a title match and uses the fixed condition 45.
        bool bTitleMatch = (eMatchType == eILSMatchType.Friendly);
        bool bClientTeam = (eMatchType == eILSMatchType.Arcade || eMatchType == eILSMatchType.AMatch
            || (eMatchType == eILSMatchType.Challenge && m_OpponentTeam.isAI));
        CMatchAddStatsList cAddStatsList = m_OpponentTeam.cAddStatsList;

        for (int iTeam = 0; iTeam < TEAM_COUNT; ++iTeam)
        {
            string[] clubParam = (clubInfos[iTeam] != null) ? clubInfos[iTeam].param : null;
            int iCondition = bTitleMatch ? CONDITION_TITLE_MATCH : ParamToInt(clubParam, 29);
            int iConditionRate = ILSGlobal.CalcConditionPenalty(iCondition);
            // If CalcConditionPenalty returns -10, fRate is 0.9 and every stat drops by 10%.
            float fRate = 1f + iConditionRate / 100f;

            m_pkTeamData[iTeam].kClub.iClubID = ParamToInt(clubParam, 0);
            // Team 0 takes its club level from param[8]. The opponent always takes the iLevel
            // argument.
            m_pkTeamData[iTeam].kClub.iLevel = (iTeam == 0) ? ParamToInt(clubParam, 8) : iLevel;
            m_pkTeamData[iTeam].kClub.iCondition = iConditionRate;
            m_pkTeamData[iTeam].kClub.iMatchType = (int)eMatchType;

            for (int i = 0; i < PLAYER_COUNT; ++i)
            {
                CPlayer player = GetPlayer(listPlayers[iTeam], i);
                string[] statParam = (player != null) ? player.param : null;
                int iStatIndex = 40;

                // A client-made opponent never takes server stats. Team 0 takes them whenever the
                // list has an entry for the player.
                bool bAddStats = (iTeam == 0 || !bClientTeam) && cAddStatsList != null && cAddStatsList.cMatchAddStats != null;
                // The opponent's entries follow mine, so team 1 player 3 is at PLAYER_COUNT + 3.
                int iAddIndex = iTeam * PLAYER_COUNT + i;
                if (bAddStats && iAddIndex < cAddStatsList.cMatchAddStats.Length && cAddStatsList.cMatchAddStats[iAddIndex] != null)
                {
                    statParam = cAddStatsList.cMatchAddStats[iAddIndex].param;
                    // Server stats start at param[2] and a player's own stats at param[40]. Both
                    // hold eight values in the same order.
                    iStatIndex = 2;
                }

                float[] fStat = new float[STAT_COUNT];
                for (int n = 0; n < STAT_COUNT; ++n)
                {
                    // A missing or unparsable stat becomes 0 before the condition rate applies.
                    fStat[n] = ParamToFloat(statParam, iStatIndex + n) * fRate;
                }

                m_pkTeamData[iTeam].krgPlayerList[i].fAttack = fStat[0];
                m_pkTeamData[iTeam].krgPlayerList[i].fDefense = fStat[1];
                m_pkTeamData[iTeam].krgPlayerList[i].fDribble = fStat[2];
                m_pkTeamData[iTeam].krgPlayerList[i].fPass = fStat[3];
                m_pkTeamData[iTeam].krgPlayerList[i].fStr = fStat[4];
                m_pkTeamData[iTeam].krgPlayerList[i].fTech = fStat[5];
                m_pkTeamData[iTeam].krgPlayerList[i].fTeam = fStat[6];
                m_pkTeamData[iTeam].krgPlayerList[i].fGoalKeeper = fStat[7];
            }
        }
    }

    /// <summary>
    /// Personal instructions of a player from his 18-digit tactics (CPlayer param[15], 1~5 each).
    /// Without his own, the default tactics with posture and draw range from the team's attack and defense style (0~4).
    /// </summary>
    public static void MakePersonalTactics(int iAttackStyle, int iDefenseStyle, ref CPlayer player, ref STRUCT_PLAYER_INSTRUCTION kInstruction)
    {
        if (kInstruction.byrgPersonalInstruction == null)
        {
            kInstruction.byrgPersonalInstruction = new int[18];
        }

        // With no player, or a tactics string that is not exactly 18 characters, the default
        // tactics are used.
        string szTactics = (player != null) ? player.param[15] : null;
        bool bOwnTactics = (szTactics != null && szTactics.Length == 18);
        if (!bOwnTactics)
        {
            szTactics = DEFAULT_TACTICS;
        }

        for (int i = 0; i < 18; ++i)
        {
            int iValue = szTactics[i] - '0';
            if (iValue < 1 || iValue > 5)
            {
                // A '0' becomes 1. Any other digit outside 1~5, or a non-digit, takes the
                // default's digit at the same place.
                iValue = (iValue == 0) ? 1 : DEFAULT_TACTICS[i] - '0';
            }
            kInstruction.byrgPersonalInstruction[i] = iValue;
        }

        if (!bOwnTactics)
        {
            // Only for the default tactics: style 0~4 becomes instruction 1~5, clamped into 1~5.
            kInstruction.byrgPersonalInstruction[0] = System.Math.Min(5, System.Math.Max(1, iAttackStyle + 1));
            kInstruction.byrgPersonalInstruction[1] = System.Math.Min(5, System.Math.Max(1, iDefenseStyle + 1));
        }
    }

    /// <summary>
    /// Part of a player in the six set pieces (corner, free kick, throw-in; left and right) by his place on the field:
    /// 0 stays back, 1 supports outside the box, 2 goes into the box.
    /// </summary>
    public static void MakePersonalSetPiece(ref byte[] data, eFmtHorizon eHorizon, eFmtVertical eVertical)
    {
        int x = (int)eHorizon;      // 0~4 left to right
        int y = (int)eVertical;     // 0 GK, 1 DF, 2 DMF, 3 MF, 4 AMF, 5 ST
        // Columns 1~3 are central and 0 and 4 are wide.
        bool bCenter = (x >= 1 && x <= 3);

        // corner left, right
        byte byCorner = 0;
        // AMF, ST and central DF go into the box (2). DMF and MF support (1). GK and wide DF stay
        // back (0). For example, x 2, y 1 gives 2.
        if (y >= 4 || (y == 1 && bCenter))
            byCorner = 2;
        else if (y >= 2)
            byCorner = 1;
        data[0] = byCorner;
        data[1] = byCorner;

        // free kick left, right
        byte byFreeKick = 0;
        // AMF and ST go into the box, MF supports, everyone else stays back.
        if (y >= 4)
            byFreeKick = 2;
        else if (y == 3)
            byFreeKick = 1;
        data[2] = byFreeKick;
        data[3] = byFreeKick;

        // throw-in left, right: the players of that side come to help
        data[4] = (byte)((y >= 2 && x <= 1) ? 1 : 0);
        data[5] = (byte)((y >= 2 && x >= 3) ? 1 : 0);
    }
    #endregion

    private static CPlayer GetPlayer(List<CPlayer> listPlayer, int i)
    {
        // An index past the list end reads as an empty slot (null).
        return (listPlayer != null && i < listPlayer.Count) ? listPlayer[i] : null;
    }

    private static int ParamToInt(string[] param, int iIndex)
    {
        int iValue = 0;
        if (param != null && iIndex < param.Length)
        {
            // int.TryParse sets iValue to 0 on failure, so bad text reads as 0.
            int.TryParse(param[iIndex], out iValue);
        }
        return iValue;
    }

    private static float ParamToFloat(string[] param, int iIndex)
    {
        float fValue = 0f;
        if (param != null && iIndex < param.Length)
        {
            float.TryParse(param[iIndex], out fValue);
        }
        return fValue;
    }
}
