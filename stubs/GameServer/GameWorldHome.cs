// Stand-in for the game server: the world's part of Home, options and the tutorial: the gates
// from the server's settings, the daily check's rewards, the turn of the season with its results, the recovery
// items, the coupons and the tutorial missions.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public class Coupon
	{
		public int m_iItemID;		// the Item table's id, sent by mail
		public int m_iCount;
	}

	public partial class Account
	{
		public string m_szFCMID = string.Empty;
		public bool m_bPush = true;
	}

	public partial class Club
	{
		public int m_iSeason;				// year * 100 + round of the season the club last played in
		public string[] m_arrWorldRankingNewSeason;	// last season's results (eILSMSG*NewSeason rows)
		public string[] m_arrDreamLeagueNewSeason;
		public string[] m_arrChallengeNewSeason;
		public List<string> m_listCoupon = new List<string>();	// coupons used
	}

	// codes a club may use once each
	public Dictionary<string, Coupon> m_mapCoupon = new Dictionary<string, Coupon> {
		{ "WELCOME", new Coupon { m_iItemID = 1, m_iCount = 5000 } }, { "GOLDENBALL", new Coupon { m_iItemID = 2, m_iCount = 50 } } };
	Dictionary<int, int[]> m_mapDailyReward;	// day: item, count
	List<int> m_listTutorialMission;			// the Mission table's tutorial missions (5000~)

	// the gates as the server's settings say: ILS_SERVER_CHECK=1 (maintenance), ILS_SERVER_VERSION (lowest version let in);
	// the events, ended at the start with ILS_SERVER_EVENT_ENDED=1
	public void ReadSettings()
	{
		m_bServerCheck = Environment.GetEnvironmentVariable("ILS_SERVER_CHECK") == "1";
		StartEvents(Environment.GetEnvironmentVariable("ILS_SERVER_EVENT_ENDED") == "1");
		string szVersion = Environment.GetEnvironmentVariable("ILS_SERVER_VERSION");
		if (!string.IsNullOrEmpty(szVersion))
			m_iVersion = int.Parse(szVersion);
	}

	// the reward of the club's day of the daily check (Reward_Daily), paid as it is checked
	public void PayDaily(Club club)
	{
		if (m_mapDailyReward == null)
		{
			m_mapDailyReward = new Dictionary<int, int[]>();
			ReadTable("Reward_Daily", csv => m_mapDailyReward[csv.GetFieldToInt(0)] = new int[] { csv.GetFieldToInt(2), csv.GetFieldToInt(3) });
		}
		int[] arrReward;
		if (m_mapDailyReward.TryGetValue(club.m_iDailyCount, out arrReward))
			Give(club, arrReward[0], arrReward[1]);
	}

	public static int Season() { return SeasonYear() * 100 + SeasonRound(); }

	// a new season began since the club last played: last season's results are kept for the result popups
	// of the modes it played, their alarms set, and the season's records start again; a club new to the dream league enters it
	public void CheckSeason(Club club)
	{
		if (club.m_iSeason == Season())
			return;
		if (club.m_iSeason != 0)
		{
			string szYear = (club.m_iSeason / 100).ToString(), szRound = (club.m_iSeason % 100).ToString();
			if (club.m_bWorldRankingJoin)
			{
				int iRank = WorldRankingRank(club);
				club.m_arrWorldRankingNewSeason = new string[] { szYear, szRound, club.m_iWorldRankingPoint.ToString(), iRank.ToString() };
				club.m_arrLastSeasonRank[(int)eILSMSGLastSeasonRankInfo.WorldRankingRank - 1] = iRank;
				club.m_arrAlarm[(int)eILSMSGMyClubAlarm.WorldRankingNewSeason] = 1;
			}
			if (club.m_iLeagueID != 0)
			{
				int iRank = LeagueRank(club);
				club.m_arrDreamLeagueNewSeason = new string[] { szYear, szRound, club.m_iLeagueID.ToString(), club.m_iLeagueGroup.ToString(), iRank.ToString() };
				club.m_arrLastSeasonRank[(int)eILSMSGLastSeasonRankInfo.DreamLeagueRank - 1] = iRank;
				club.m_arrAlarm[(int)eILSMSGMyClubAlarm.DreamLeagueNewSeason] = 1;
			}
			else
			{
				// the first season turn: the club enters the rookie league, in the group of the world's clubs
				EnsureRivals();
				club.m_iLeagueID = club.m_iLeagueGroup = 1;
			}
			if (club.m_iChallengeArea != 0)
			{
				int iRank = ChallengeRank(club, true), iTotalRank = ChallengeRank(club, false);
				club.m_arrChallengeNewSeason = new string[] { szYear, szRound, club.m_iChallengeArea.ToString(), club.m_iChallengeCount.ToString(),
					iRank.ToString(), iTotalRank.ToString(), club.m_iChallengeMax.ToString(), iRank.ToString(), iTotalRank.ToString() };
				club.m_arrLastSeasonRank[(int)eILSMSGLastSeasonRankInfo.ChallengeRank - 1] = iRank;
				club.m_arrLastSeasonRank[(int)eILSMSGLastSeasonRankInfo.ChallengeTotalRank - 1] = iTotalRank;
				club.m_arrAlarm[(int)eILSMSGMyClubAlarm.ChallengeNewSeason] = 1;
			}
			club.m_arrLeague = new int[3];
			club.m_arrWorldRanking = new int[3];
			club.m_arrLeagueGoal = new int[2];
			club.m_arrWorldRankingGoal = new int[2];
			club.m_mapLeagueResult.Clear();
			club.m_iWorldRankingPrevPoint = club.m_iWorldRankingPoint;
			club.m_iChallengeCount = club.m_iChallengeMax = 0;
		}
		club.m_iSeason = Season();
	}

	// a recovery item fills the points up; false: none left or already full
	public bool UseMatchPoints(Club club)
	{
		int iCool, iConditionCool;
		Refill(club, out iCool, out iConditionCool);
		int iMax = GetClubLevel(club.m_iLevel).iStamina;
		if (club.m_iMatchPointItem <= 0 || club.m_iMatchPoint >= iMax)
			return false;
		club.m_iMatchPointItem--;
		club.m_iMatchPoint = iMax;
		return true;
	}

	public bool UseConditions(Club club)
	{
		int iMatchCool, iCool;
		Refill(club, out iMatchCool, out iCool);
		if (club.m_iConditionItem <= 0 || club.m_iCondition >= CONDITION_MAX)
			return false;
		club.m_iConditionItem--;
		club.m_iCondition = CONDITION_MAX;
		return true;
	}

	public List<int> TutorialMissions()
	{
		if (m_listTutorialMission == null)
		{
			m_listTutorialMission = new List<int>();
			ReadTable("Mission", csv => { if (csv.GetFieldToInt(0) / 1000 == 5) m_listTutorialMission.Add(csv.GetFieldToInt(0)); });
		}
		return m_listTutorialMission;
	}
}
