// Stand-in for the game server: the answers of missions from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddMissionHandlers()
	{
		m_mapHandler[eILSMessage.MissionAllList] = (req, answer) => {
			answer.SetList("MissionDailyList", MissionRows(req.MyClub(), false));
			answer.SetList("MissionList", MissionSeriesRows(req.MyClub()));
			answer.SetList("MissionTutorialList", MissionRows(req.MyClub(), true));
		};
		m_mapHandler[eILSMessage.MissionDailyList] = (req, answer) => answer.SetList("MissionDailyList", MissionRows(req.MyClub(), false));
		m_mapHandler[eILSMessage.MissionList] = (req, answer) => answer.SetList("MissionList", MissionSeriesRows(req.MyClub()));
		m_mapHandler[eILSMessage.MissionTutorialList] = (req, answer) => answer.SetList("MissionTutorialList", MissionRows(req.MyClub(), true));
		// the world answers 1 already claimed, 2 not finished: their codes differ by message
		m_mapHandler[eILSMessage.MissionDailyComplete] = (req, answer) => {
			int iResult = CompleteMission(req, GameWorld.MISSION_DAILY);
			answer.m_iResult = iResult == 0 ? 0 : (int)(iResult == 1 ? eILSServerErrorMessage.MissionDailyComplete_AlreadyComplete
				: eILSServerErrorMessage.MissionDailyComplete_IsNotClear) - (int)eILSMessage.MissionDailyComplete;
		};
		m_mapHandler[eILSMessage.MissionComplete] = (req, answer) => {
			int iResult = CompleteMission(req, -1);
			answer.m_iResult = iResult == 0 ? 0 : (int)(iResult == 1 ? eILSServerErrorMessage.MissionComplete_AlreadyComplete
				: eILSServerErrorMessage.MissionComplete_IsNotClear) - (int)eILSMessage.MissionComplete;
		};
		m_mapHandler[eILSMessage.MissionTutorialComplete] = (req, answer) => {
			int iResult = CompleteMission(req, GameWorld.MISSION_TUTORIAL);
			answer.m_iResult = iResult == 0 ? 0 : (int)(iResult == 1 ? eILSServerErrorMessage.MissionTutorialComplete_AlreadyComplete
				: eILSServerErrorMessage.MissionTutorialComplete_IsNotClear) - (int)eILSMessage.MissionTutorialComplete;
		};
	}

	// P0 a mission of the group (-1: of an achievement series)
	int CompleteMission(Request req, int iGroup)
	{
		int iGroupOf = GameWorld.MissionGroup(req.PInt(0));
		if (iGroup >= 0 ? iGroupOf != iGroup : (iGroupOf == GameWorld.MISSION_DAILY || iGroupOf == GameWorld.MISSION_TUTORIAL))
			throw new FormatException("mission " + req.P(0) + " of another list");
		return m_world.CompleteMission(req.MyClub(), req.PInt(0));
	}

	// the daily (eILSMSGMissionDaily) or tutorial (eILSMSGMissionTutorial) missions: id, progress, claimed
	List<string[]> MissionRows(GameWorld.Club club, bool bTutorial)
	{
		List<string[]> list = new List<string[]>();
		foreach (sDataMission m in m_world.Missions())
		{
			if (GameWorld.MissionGroup(m.iID) != (bTutorial ? GameWorld.MISSION_TUTORIAL : GameWorld.MISSION_DAILY))
				continue;
			string[] r = GameAnswer.Row((int)eILSMSGMissionDaily.Num);
			r[(int)eILSMSGMissionDaily.ID] = m.iID.ToString();
			r[(int)eILSMSGMissionDaily.Count] = m_world.MissionCount(club, m.iID).ToString();
			r[(int)eILSMSGMissionDaily.Complete] = m_world.MissionDone(club, m.iID) != 0 ? "1" : "0";
			list.Add(r);
		}
		return list;
	}

	// one row a series (eILSMSGMission): its last id, progress, last claimed id
	List<string[]> MissionSeriesRows(GameWorld.Club club)
	{
		List<string[]> list = new List<string[]>();
		foreach (sDataMission m in m_world.Missions())
		{
			int iGroup = GameWorld.MissionGroup(m.iID);
			if (iGroup == GameWorld.MISSION_DAILY || iGroup == GameWorld.MISSION_TUTORIAL)
				continue;
			if (list.Count > 0 && GameWorld.MissionKey(int.Parse(list[list.Count - 1][(int)eILSMSGMission.MaxID])) == GameWorld.MissionKey(m.iID))
				list.RemoveAt(list.Count - 1);
			string[] r = GameAnswer.Row((int)eILSMSGMission.Num);
			r[(int)eILSMSGMission.MaxID] = m.iID.ToString();
			r[(int)eILSMSGMission.Count] = m_world.MissionCount(club, m.iID).ToString();
			r[(int)eILSMSGMission.CompleteID] = m_world.MissionDone(club, m.iID).ToString();
			list.Add(r);
		}
		return list;
	}
}
