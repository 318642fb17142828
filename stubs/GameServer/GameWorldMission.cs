// Stand-in for the game server: the missions (Mission table) of each club, their progress and their rewards.
// Daily missions start again each day; an achievement series (its ids by the hundred: 2100, 2101...) is claimed
// step by step; a tutorial mission is cleared (progress 1) by the tutorial.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int MISSION_DAILY = 0, MISSION_TUTORIAL = 4;	// groups (eILSMSGMissionGroup): a mission's id / 1000 - 1
	public const string MISSION_MAIL = "102";					// the mail title of a mission reward
	public const int MISSION_MATCH = 1001, MISSION_WIN = 1002, MISSION_SHOP = 1003, MISSION_TROPHY = 1004;	// daily: what counts them
	public const int MISSION_WINS = 2100, MISSION_CHALLENGE = 3100, MISSION_EVENT = 4100;					// series

	public partial class Club
	{
		public Dictionary<int, int> m_mapMission = new Dictionary<int, int>();		// progress by daily or tutorial id, or by series
		public Dictionary<int, int> m_mapMissionDone = new Dictionary<int, int>();	// claimed: by daily or tutorial id, or the series' last
		public DateTime m_dtMission;
	}

	List<sDataMission> m_listMission;

	// the Mission table, in its order
	public List<sDataMission> Missions()
	{
		if (m_listMission == null)
		{
			m_listMission = new List<sDataMission>();
			ReadTable("Mission", csv => {
				sDataMission m = new sDataMission();
				m.iID = csv.GetFieldToInt(0); m.szIconName = csv.GetField(1); m.iReward = csv.GetFieldToInt(2);
				m.iRewardCount = csv.GetFieldToInt(3); m.iCount = csv.GetFieldToInt(4); m.szDesc1 = csv.GetField(5); m.szDesc2 = csv.GetField(6);
				if (m.iID > 0) m_listMission.Add(m);
			});
		}
		return m_listMission;
	}

	public static int MissionGroup(int iMissionID) { return iMissionID / 1000 - 1; }

	// what progress is kept under: the mission itself (daily, tutorial) or its achievement series
	public static int MissionKey(int iMissionID)
	{
		int iGroup = MissionGroup(iMissionID);
		return (iGroup == MISSION_DAILY || iGroup == MISSION_TUTORIAL) ? iMissionID : iMissionID / 100 * 100;
	}

	// what the jobs record as the club plays (matches, wins, purchases, trophies, tutorial stages...)
	public void AddMission(Club club, int iMissionID, int iCount)
	{
		CheckMissionDay(club);
		int iHave;
		club.m_mapMission.TryGetValue(MissionKey(iMissionID), out iHave);
		club.m_mapMission[MissionKey(iMissionID)] = iHave + iCount;
	}

	// a match played counts for the daily match mission and, while the event runs, the event's; a win for the win missions
	public void AddMatchMissions(Club club, bool bWin)
	{
		AddMission(club, MISSION_MATCH, 1);
		if (EventFlag() == 1)
			AddMission(club, MISSION_EVENT, 1);
		if (!bWin)
			return;
		AddMission(club, MISSION_WIN, 1);
		AddMission(club, MISSION_WINS, 1);
	}

	// the progress: the club level series from the club, the challenge series from its best run of wins, the others as recorded
	public int MissionCount(Club club, int iMissionID)
	{
		CheckMissionDay(club);
		if (MissionKey(iMissionID) == 2200)
			return club.m_iLevel;
		if (MissionKey(iMissionID) == MISSION_CHALLENGE)
			return club.m_iChallengeMax;
		int iCount;
		club.m_mapMission.TryGetValue(MissionKey(iMissionID), out iCount);
		return iCount;
	}

	// the last claimed id (0: none) of the mission or its series
	public int MissionDone(Club club, int iMissionID)
	{
		CheckMissionDay(club);
		int iDone;
		club.m_mapMissionDone.TryGetValue(MissionKey(iMissionID), out iDone);
		return iDone;
	}

	// a new day forgets the daily missions' progress and claims
	void CheckMissionDay(Club club)
	{
		if (club.m_dtMission.Date == Now().Date)
			return;
		club.m_dtMission = Now();
		foreach (sDataMission m in Missions())
		{
			if (MissionGroup(m.iID) == MISSION_DAILY)
			{
				club.m_mapMission.Remove(m.iID);
				club.m_mapMissionDone.Remove(m.iID);
			}
		}
	}

	// claims a finished mission: its reward goes to the mail box; 0, or 1 already claimed, 2 not finished
	// (a series is claimed in order: the next step only)
	public int CompleteMission(Club club, int iMissionID)
	{
		sDataMission mission = new sDataMission();
		foreach (sDataMission m in Missions())
		{
			if (m.iID == iMissionID)
				mission = m;
		}
		if (mission.iID == 0)
			throw new FormatException("no mission " + iMissionID);
		int iDone = MissionDone(club, iMissionID);
		if (iDone != 0 && iDone >= iMissionID)
			return 1;
		bool bSeries = MissionKey(iMissionID) != iMissionID;
		if ((bSeries && iMissionID != (iDone == 0 ? MissionKey(iMissionID) : iDone + 1)) || MissionCount(club, iMissionID) < mission.iCount)
			return 2;
		club.m_mapMissionDone[MissionKey(iMissionID)] = iMissionID;
		SendMail(club, string.Empty, MISSION_MAIL, mission.iReward, mission.iRewardCount, 0);
		return 0;
	}
}
