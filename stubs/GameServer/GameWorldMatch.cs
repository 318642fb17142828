// Stand-in for the game server: the world's part of the single-player matches and the live match:
// arcade progress and stage missions, the A-match stages, the match a club plays (its cost, result, experience
// and reward boxes), from the Arcade, ArcadeMission, AMatch_Coach, ClubLevel and PlayerLevel tables.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int ARCADE_STEPS = 8;				// 7 steps and the event
	public const int ARCADE_STAGES = 50;			// stages a step
	public const int ARCADE_MISSIONS = 5;
	public const int MATCH_REWARD_BOXES = 3;
	public const int MATCH_REWARD_PICKS = 2;		// the second costs GP
	public const int MATCH_REWARD_GP = 10;
	public const int AMATCH_WIN_GP = 5;
	public const int AMATCH_POINT = 10;				// match and condition points of an A-match

	// the match a club plays, from MatchStart to its reward
	public class Match
	{
		public int m_iID;
		public eILSMatchType m_eType;
		public int m_iOpponent;			// arcade stage, nation, club
		public bool m_bResult;			// the result is in
		public int m_iMyScore;
		public int m_iOppScore;
		public int m_iClubExp;
		public int m_iPlayerExp;
		public bool m_bClubExpGiven;
		public bool m_bPlayerExpGiven;
		public List<int> m_listPlayed = new List<int>();	// the players who played (none told: the starters)
		public DateTime m_dtStart;
		public int[] m_arrRewardItem;	// the boxes: Item table ids and counts
		public int[] m_arrRewardCount;
		public int m_iPicks;
	}

	public partial class Club
	{
		public int[] m_arrArcade = new int[ARCADE_STEPS * ARCADE_STAGES];			// a won stage: its missions cleared, at least 1
		public Dictionary<int, int[]> m_mapArcadeMission = new Dictionary<int, int[]>();	// stage: clear, complete of each mission
		public Dictionary<int, int> m_mapATeam = new Dictionary<int, int>();			// nation: stage reached
		public int m_iATeamWin;
		public Match m_match;
		public int[] m_arrRecord = new int[3];		// all matches: win, draw, lose
	}

	int m_iNextMatch = 1;
	Dictionary<int, int> m_mapArcadeLevel;		// stage id: opponent level
	List<int[]> m_listArcadeMission;			// iID, iScore, iPossetion, iShooting, iPassSuccessRate, iReward, iRewardCount
	List<int> m_listNation;
	Dictionary<int, int[]> m_mapPlayerLevel;	// level: exp of a general, of a hero card

	void ReadMatchTables()
	{
		if (m_mapArcadeLevel != null)
			return;
		m_mapArcadeLevel = new Dictionary<int, int>();
		ReadTable("Arcade", csv => m_mapArcadeLevel[csv.GetFieldToInt(0)] = csv.GetFieldToInt(2));
		m_listArcadeMission = new List<int[]>();
		ReadTable("ArcadeMission", csv => m_listArcadeMission.Add(new int[] { csv.GetFieldToInt(0), csv.GetFieldToInt(2), csv.GetFieldToInt(3),
			csv.GetFieldToInt(4), csv.GetFieldToInt(5), csv.GetFieldToInt(6), csv.GetFieldToInt(7) }));
		m_listNation = new List<int>();
		ReadTable("AMatch_Coach", csv => m_listNation.Add(csv.GetFieldToInt(0)));
		m_mapPlayerLevel = new Dictionary<int, int[]>();
		ReadTable("PlayerLevel", csv => m_mapPlayerLevel[csv.GetFieldToInt(0)] = new int[] { csv.GetFieldToInt(1), csv.GetFieldToInt(2) });
	}

	#region Arcade
	// the stage ids in the order the client lists them: 1000~1049, 2000~2049 ... 8000~8049
	public List<int> ArcadeStages()
	{
		ReadMatchTables();
		List<int> list = new List<int>(m_mapArcadeLevel.Keys);
		list.Sort();
		return list;
	}

	public static int ArcadeIndex(int iStage) { return (iStage / 1000 - 1) * ARCADE_STAGES + iStage % 1000; }

	// a stage may be played when it is won already or every stage before it in its step is
	public bool IsArcadeOpen(Club club, int iStage)
	{
		ReadMatchTables();
		if (!m_mapArcadeLevel.ContainsKey(iStage))
			return false;
		int iFirst = ArcadeIndex(iStage) - iStage % 1000;
		for (int i = iFirst; i < ArcadeIndex(iStage); i++)
		{
			if (club.m_arrArcade[i] == 0)
				return false;
		}
		return true;
	}

	public int ArcadeLevel(int iStage)
	{
		ReadMatchTables();
		int iLevel;
		return m_mapArcadeLevel.TryGetValue(iStage, out iLevel) ? iLevel : 1;
	}

	public int[] ArcadeMissions(Club club, int iStage)
	{
		int[] arr;
		if (!club.m_mapArcadeMission.TryGetValue(iStage, out arr))
		{
			arr = new int[ARCADE_MISSIONS * 2 + 2];		// clear, complete of each; the all-clear and the step's rewards given
			club.m_mapArcadeMission[iStage] = arr;
		}
		return arr;
	}

	// the missions the match cleared (the client's check of the result), kept on a won stage, whose progress they are
	public void ClearArcadeMissions(Club club, int iStage, int[] arrResult)
	{
		int[] arr = ArcadeMissions(club, iStage);
		int iCleared = 0;
		for (int i = 0; i < ARCADE_MISSIONS; i++)
		{
			if (i < arrResult.Length && arrResult[i] == 1)
				arr[i * 2] = 1;
			iCleared += arr[i * 2];
		}
		club.m_arrArcade[ArcadeIndex(iStage)] = Math.Max(1, iCleared);
	}

	// the reward of a cleared mission goes by mail; then that of all five, then that of the step's last stage.
	// Gives 1, 2 or 3 as the client's Param (what was paid); 0: the mission isn't cleared, -1: already paid
	public int CompleteArcadeMission(Club club, int iStage, int iMission)
	{
		ReadMatchTables();
		int[] arr = ArcadeMissions(club, iStage);
		if (iMission < 0 || iMission >= ARCADE_MISSIONS || arr[iMission * 2] == 0)
			return 0;
		if (arr[iMission * 2 + 1] == 1)
			return -1;
		arr[iMission * 2 + 1] = 1;
		MailMissionReward(club, iMission, 1);
		for (int i = 0; i < ARCADE_MISSIONS; i++)
		{
			if (arr[i * 2 + 1] == 0)
				return 1;
		}
		arr[ARCADE_MISSIONS * 2] = 1;
		MailMissionReward(club, 5, 1);
		if (iStage % 1000 != ARCADE_STAGES - 1)
			return 2;
		for (int i = iStage - iStage % 1000; i < iStage; i++)
		{
			if (ArcadeMissions(club, i)[ARCADE_MISSIONS * 2] == 0)
				return 2;
		}
		arr[ARCADE_MISSIONS * 2 + 1] = 1;
		MailMissionReward(club, 6, 1);
		return 3;
	}

	void MailMissionReward(Club club, int iMission, int iCount)
	{
		foreach (int[] m in m_listArcadeMission)
		{
			if (m[0] == iMission)
				SendMail(club, "Arcade", "104", m[5], m[6] * iCount, 0);	// String.csv mail 104
		}
	}
	#endregion

	#region A-match
	// the nations to play (the event team only while its event runs) and the stage reached against each
	public List<int> ATeamNations()
	{
		ReadMatchTables();
		List<int> list = new List<int>();
		foreach (int iNation in m_listNation)
		{
			if (iNation != 99 || SecondsLeft(m_dtATeamEventEnd) > 0)
				list.Add(iNation);
		}
		return list;
	}

	public int ATeamLevel(Club club, int iNation)
	{
		int iLevel;
		return club.m_mapATeam.TryGetValue(iNation, out iLevel) ? iLevel : 1;
	}
	#endregion

	#region Match
	// the match and condition points a match costs
	public int MatchPointCost(eILSMatchType eType, int iOpponent)
	{
		if (eType == eILSMatchType.Arcade)
			return iOpponent / 1000 - 1 < ARCADE_STEPS - 1 ? 5 + iOpponent / 1000 - 1 : 5;
		if (eType == eILSMatchType.AMatch || eType == eILSMatchType.WorldRanking || eType == eILSMatchType.DreamLeague)
			return AMATCH_POINT;
		return eType == eILSMatchType.Challenge ? 7 : 5;
	}

	public int ConditionCost(eILSMatchType eType)
	{
		return (eType == eILSMatchType.Arcade || eType == eILSMatchType.Friendly || eType == eILSMatchType.Tournament) ? 5 : AMATCH_POINT;
	}

	// a new match of the club; null when its match points are too few. The condition goes down as far as it can.
	public Match StartMatch(Club club, eILSMatchType eType, int iOpponent)
	{
		int iCool, iCondCool;
		Refill(club, out iCool, out iCondCool);
		int iCost = eType == eILSMatchType.Friendly ? FriendMatchCost(club, iOpponent) : MatchPointCost(eType, iOpponent);
		if (club.m_iMatchPoint < iCost)
			return null;
		if (club.m_iMatchPoint >= GetClubLevel(club.m_iLevel).iStamina)
			club.m_dtMatchPoint = Now();
		if (club.m_iCondition >= CONDITION_MAX)
			club.m_dtCondition = Now();
		club.m_iMatchPoint -= iCost;
		club.m_iCondition = Math.Max(0, club.m_iCondition - ConditionCost(eType));
		Match match = new Match();
		match.m_iID = m_iNextMatch++;
		match.m_eType = eType;
		match.m_iOpponent = iOpponent;
		match.m_dtStart = Now();
		club.m_match = match;
		return match;
	}

	// the result of the club's match: its record, arcade progress, A-match stage and the experience it earns
	public void EndMatch(Club club, int iMyScore, int iOppScore)
	{
		Match match = club.m_match;
		if (match.m_bResult)
			return;
		match.m_bResult = true;
		AddMatchMissions(club, iMyScore > iOppScore);
		match.m_iMyScore = iMyScore;
		match.m_iOppScore = iOppScore;
		int iOutcome = iMyScore > iOppScore ? 0 : (iMyScore == iOppScore ? 1 : 2);
		club.m_arrRecord[iOutcome]++;
		if (iOutcome == 0 && match.m_eType == eILSMatchType.Arcade)
			club.m_arrArcade[ArcadeIndex(match.m_iOpponent)] = Math.Max(1, club.m_arrArcade[ArcadeIndex(match.m_iOpponent)]);
		if (iOutcome == 0 && match.m_eType == eILSMatchType.AMatch)
		{
			club.m_mapATeam[match.m_iOpponent] = ATeamLevel(club, match.m_iOpponent) + 1;
			club.m_iATeamWin++;
			club.m_iGP += AMATCH_WIN_GP;
		}
		if (match.m_eType == eILSMatchType.WorldRanking)
			EndWorldRankingMatch(club, GetClub(match.m_iOpponent), iMyScore, iOppScore);
		if (match.m_eType == eILSMatchType.DreamLeague)
			EndLeagueMatch(club, GetClub(match.m_iOpponent), iMyScore, iOppScore);
		if (match.m_eType == eILSMatchType.Challenge)
			EndChallengeMatch(club, iMyScore, iOppScore);
		if (match.m_eType == eILSMatchType.Friendly)
			EndFriendMatch(club, GetClub(match.m_iOpponent), iMyScore, iOppScore);
		int[] arrClubExp = { 40, 25, 15 };
		int[] arrPlayerExp = { 12, 8, 5 };
		match.m_iClubExp = arrClubExp[iOutcome];
		match.m_iPlayerExp = arrPlayerExp[iOutcome];
		if (iOutcome == 0)
			MakeRewards(club, match);
	}

	// the club's experience and level
	public void GiveClubExp(Club club)
	{
		Match match = club.m_match;
		if (match.m_bClubExpGiven)
			return;
		match.m_bClubExpGiven = true;
		club.m_iExp += match.m_iClubExp;
		while (GetClubLevel(club.m_iLevel + 1).iLevel != 0 && club.m_iExp >= GetClubLevel(club.m_iLevel).iEXP)
		{
			club.m_iExp -= GetClubLevel(club.m_iLevel).iEXP;
			club.m_iLevel++;
		}
	}

	// the experience and level of the players who played
	public void GivePlayerExp(Club club)
	{
		Match match = club.m_match;
		if (match.m_bPlayerExpGiven)
			return;
		match.m_bPlayerExpGiven = true;
		foreach (Player player in club.m_listPlayer)
		{
			bool bPlayed = match.m_listPlayed.Count > 0 ? match.m_listPlayed.Contains(player.m_iID) : player.m_iFormation < (int)eILSFormation.Sub0;
			if (bPlayed)
				AddPlayerExp(player, match.m_iPlayerExp);
		}
	}

	public void AddPlayerExp(Player player, int iExp)
	{
		ReadMatchTables();
		player.m_iLevelExp += iExp;
		int[] arrNeed;
		while (player.m_iLevel < player.m_data.iLevel && m_mapPlayerLevel.TryGetValue(player.m_iLevel + 1, out arrNeed)
			&& player.m_iLevelExp >= arrNeed[player.m_data.iType == (int)eILSCardType.Hero ? 1 : 0])
		{
			player.m_iLevelExp -= arrNeed[player.m_data.iType == (int)eILSCardType.Hero ? 1 : 0];
			player.m_iLevel++;
		}
	}

	// the three boxes of a won match: SP by the opponent's level, match points, condition points or GP (or event items)
	void MakeRewards(Club club, Match match)
	{
		Random rand = new Random(match.m_iID * 7919 + club.m_iID);
		int iLevel = match.m_eType == eILSMatchType.Arcade ? ArcadeLevel(match.m_iOpponent) : club.m_iLevel;
		match.m_arrRewardItem = new int[MATCH_REWARD_BOXES];
		match.m_arrRewardCount = new int[MATCH_REWARD_BOXES];
		for (int i = 0; i < MATCH_REWARD_BOXES; i++)
		{
			int iKind = rand.Next(4);
			match.m_arrRewardItem[i] = new int[] { 1, 3, 4, 2 }[iKind];
			match.m_arrRewardCount[i] = new int[] { 100 + iLevel * 20 + rand.Next(5) * 10, 5, 10, 1 + rand.Next(3) }[iKind];
		}
		if (EventFlag() == 1)		// while the item event runs, one box holds event items
		{
			int iBox = rand.Next(MATCH_REWARD_BOXES);
			match.m_arrRewardItem[iBox] = EVENT_ITEM;
			match.m_arrRewardCount[iBox] = EVENT_MATCH_ITEMS;
		}
	}

	// a box picked: 0 paid, 1 a lost or drawn match, 2 no picks left, 3 too little GP for the second
	public int PickReward(Club club, int iBox, out int iItem, out int iCount)
	{
		Match match = club.m_match;
		iItem = iCount = 0;
		if (match == null || !match.m_bResult || match.m_arrRewardItem == null)
			return 1;
		if (match.m_iPicks >= MATCH_REWARD_PICKS || iBox < 0 || iBox >= MATCH_REWARD_BOXES)
			return 2;
		if (match.m_iPicks == 1)
		{
			if (club.m_iGP < MATCH_REWARD_GP)
				return 3;
			club.m_iGP -= MATCH_REWARD_GP;
		}
		match.m_iPicks++;
		iItem = match.m_arrRewardItem[iBox];
		iCount = match.m_arrRewardCount[iBox];
		Give(club, iItem, iCount);
		return 0;
	}
	#endregion
}
