// Stand-in for the game server: what Home asks as it opens (season standings, alarms, running events and buffs,
// the association's buildings, last season's ranks, the review reward) and the chat ticker's ChatList and RefreshPush.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddHomeHandlers()
	{
		m_world.ReadSettings();
		m_mapHandler[eILSMessage.HomeInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			m_world.CheckSeason(club);
			string szYear = GameWorld.SeasonYear().ToString(), szRound = GameWorld.SeasonRound().ToString();

			string[] dl = GameAnswer.Row((int)eILSMSGHomeDreamLeagueInfo.Num);
			dl[(int)eILSMSGHomeDreamLeagueInfo.Year] = szYear;
			dl[(int)eILSMSGHomeDreamLeagueInfo.Round] = szRound;
			dl[(int)eILSMSGHomeDreamLeagueInfo.LeagueID] = club.m_iLeagueID.ToString();
			dl[(int)eILSMSGHomeDreamLeagueInfo.GroupID] = club.m_iLeagueGroup.ToString();
			dl[(int)eILSMSGHomeDreamLeagueInfo.Rank] = m_world.LeagueRank(club).ToString();
			for (int i = 0; i < 3; i++)
				dl[(int)eILSMSGHomeDreamLeagueInfo.Win + i] = club.m_arrLeague[i].ToString();
			dl[(int)eILSMSGHomeDreamLeagueInfo.MatchCount] = (club.m_arrLeague[0] + club.m_arrLeague[1] + club.m_arrLeague[2]).ToString();
			dl[(int)eILSMSGHomeDreamLeagueInfo.PrevRank] = LastRank(club, eILSMSGLastSeasonRankInfo.DreamLeagueRank);
			answer.Set("HomeDreamLeagueInfo", dl);

			string[] wr = GameAnswer.Row((int)eILSMSGHomeWorldRankingInfo.Num);
			wr[(int)eILSMSGHomeWorldRankingInfo.Year] = szYear;
			wr[(int)eILSMSGHomeWorldRankingInfo.Round] = szRound;
			wr[(int)eILSMSGHomeWorldRankingInfo.Join] = club.m_bWorldRankingJoin ? "1" : "0";
			wr[(int)eILSMSGHomeWorldRankingInfo.Point] = club.m_iWorldRankingPoint.ToString();
			wr[(int)eILSMSGHomeWorldRankingInfo.Rank] = m_world.WorldRankingRank(club).ToString();
			for (int i = 0; i < 3; i++)
				wr[(int)eILSMSGHomeWorldRankingInfo.Win + i] = club.m_arrWorldRanking[i].ToString();
			wr[(int)eILSMSGHomeWorldRankingInfo.MatchCount] = (club.m_arrWorldRanking[0] + club.m_arrWorldRanking[1] + club.m_arrWorldRanking[2]).ToString();
			wr[(int)eILSMSGHomeWorldRankingInfo.PrevPoint] = club.m_iWorldRankingPrevPoint.ToString();
			answer.Set("HomeWorldRankingInfo", wr);

			string[] ch = GameAnswer.Row((int)eILSMSGHomeChallengeInfo.Num);
			ch[(int)eILSMSGHomeChallengeInfo.Year] = szYear;
			ch[(int)eILSMSGHomeChallengeInfo.Round] = szRound;
			ch[(int)eILSMSGHomeChallengeInfo.AreaID] = club.m_iChallengeArea.ToString();
			ch[(int)eILSMSGHomeChallengeInfo.Rank] = m_world.ChallengeRank(club, true).ToString();
			ch[(int)eILSMSGHomeChallengeInfo.TotalRank] = m_world.ChallengeRank(club, false).ToString();
			ch[(int)eILSMSGHomeChallengeInfo.CurCount] = club.m_iChallengeCount.ToString();
			ch[(int)eILSMSGHomeChallengeInfo.MaxCount] = club.m_iChallengeMax.ToString();
			ch[(int)eILSMSGHomeChallengeInfo.PrevRank] = LastRank(club, eILSMSGLastSeasonRankInfo.ChallengeRank);
			ch[(int)eILSMSGHomeChallengeInfo.PrevTotalRank] = LastRank(club, eILSMSGLastSeasonRankInfo.ChallengeTotalRank);
			answer.Set("HomeChallengeInfo", ch);

			// the world's tournaments (eILSMSGHomeTournamentInfo rows): as TournamentInfo tells them, and the winner
			List<string[]> listTour = new List<string[]>();
			for (int iType = 1; m_world.GetTournament(iType) != null; iType++)
			{
				GameWorld.Tournament t = m_world.GetTournament(iType);
				int iOpen = GameWorld.TourOpen(t), iRank;
				t.m_mapRank.TryGetValue(club.m_iID, out iRank);
				GameWorld.Club winner = null;
				foreach (KeyValuePair<int, int> pair in t.m_mapRank)
					winner = pair.Value == 1 ? m_world.GetClub(pair.Key) : winner;
				listTour.Add(new string[] { t.m_iSeason.ToString(), t.m_iType.ToString(), iOpen.ToString(), t.m_listJoin.Contains(club) ? "1" : "0",
					(iOpen == 2 ? t.m_iRound : 0).ToString(), iRank.ToString(), winner != null ? winner.m_iID.ToString() : "0",
					winner != null ? winner.m_szName : string.Empty, winner != null ? winner.m_szNation : string.Empty });
			}
			answer.SetList("HomeTournamentInfoList", listTour);
		};
		m_mapHandler[eILSMessage.MyClubAlarm] = (req, answer) => {
			m_world.CheckSeason(req.MyClub());
			string[] arrRow = GameAnswer.Row((int)eILSMSGMyClubAlarm.Num);
			for (int i = 0; i < arrRow.Length; i++)
				arrRow[i] = req.MyClub().m_arrAlarm[i].ToString();
			answer.Set("MyClubAlarm", arrRow);
		};
		m_mapHandler[eILSMessage.UpdateMyClubAlarm] = (req, answer) => {
			int iType = req.PInt(0);
			if (iType < 0 || iType >= (int)eILSMSGMyClubAlarm.Num)
				throw new FormatException("alarm " + iType);
			req.MyClub().m_arrAlarm[iType] = 0;
		};
		m_mapHandler[eILSMessage.BuffEventList] = (req, answer) => {
			List<string[]> list = new List<string[]>();
			foreach (GameWorld.BuffEvent buff in m_world.m_listBuffEvent)
			{
				int iLeft = GameWorld.SecondsLeft(buff.m_dtEnd);
				if (iLeft == 0)
					continue;
				string[] arrRow = GameAnswer.Row((int)eILSMSGBuffEventInfo.Num);
				arrRow[(int)eILSMSGBuffEventInfo.BuffEventID] = buff.m_iID.ToString();
				arrRow[(int)eILSMSGBuffEventInfo.BuffEventCool] = iLeft.ToString();
				arrRow[(int)eILSMSGBuffEventInfo.BuffEventAddValue] = buff.m_iAddValue.ToString();
				list.Add(arrRow);
			}
			answer.SetList("BuffEventInfoList", list);
		};
		m_mapHandler[eILSMessage.EventMatchCool] = (req, answer) => {
			string[] arrRow = GameAnswer.Row((int)eILSMSGEventMatchCool.Num);
			arrRow[(int)eILSMSGEventMatchCool.ArcadeEvent] = GameWorld.SecondsLeft(m_world.m_dtArcadeEventEnd).ToString();
			arrRow[(int)eILSMSGEventMatchCool.ATeamEvent] = GameWorld.SecondsLeft(m_world.m_dtATeamEventEnd).ToString();
			answer.Set("EventMatchCool", arrRow);
		};
		// Param 1: the club leads its association and may invite
		m_mapHandler[eILSMessage.AssociationBuildingInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Association association;
			if (!m_world.m_mapAssociation.TryGetValue(club.m_iAssociationID, out association))
			{
				answer.Refuse(eILSServerErrorMessage.AssociationBuildingInfo_IsNotJoinAssociation);
				return;
			}
			string[] arrRow = GameAnswer.Row((int)eILSMSGAssociationBuildingInfo.Num);
			arrRow[(int)eILSMSGAssociationBuildingInfo.ID] = association.m_iID.ToString();
			arrRow[(int)eILSMSGAssociationBuildingInfo.Name] = association.m_szName;
			arrRow[(int)eILSMSGAssociationBuildingInfo.TotalContribution] = association.m_iTotalContribution.ToString();
			arrRow[(int)eILSMSGAssociationBuildingInfo.UseContribution] = association.m_iUseContribution.ToString();
			for (int i = 0; i < association.m_arrBuilding.Length; i++)
			{
				arrRow[(int)eILSMSGAssociationBuildingInfo.FootballStadium + i * 2] = association.m_arrBuilding[i].ToString();
				arrRow[(int)eILSMSGAssociationBuildingInfo.FootballStadiumTime + i * 2] = GameWorld.SecondsLeft(association.m_arrBuildingEnd[i]).ToString();
			}
			answer.Set("AssociationBuildingInfo", arrRow);
			answer.m_iParam = (club.m_iID == association.m_iLeaderID || club.m_iID == association.m_iSubLeaderID) ? 1 : 0;
		};
		// Param 1 on entering a channel (last chat 0): only the newest chat, to start from; else 0 with the chats from P0 on
		// (the client passes over the one it has)
		m_mapHandler[eILSMessage.ChatList] = (req, answer) => {
			GameWorld.Club club = Connect(req);
			int iLastChatID = req.PInt(0), iChannel = req.PInt(1);
			string[] arrInfo = GameAnswer.Row((int)eILSMSGChatInfo.Num);
			arrInfo[(int)eILSMSGChatInfo.UpdateMannerPoint] = (club.m_iMannerPoint < GameWorld.MANNER_MAX && GameWorld.SecondsLeft(club.m_dtMannerCool) == 0) ? "1" : "0";
			answer.Set("ChatInfo", arrInfo);

			List<string[]> list = new List<string[]>();
			foreach (string[] chat in m_world.m_listChat)
			{
				if (int.Parse(chat[(int)eILSMSGChat.ChatID]) >= iLastChatID && IsChatFor(chat, club, iChannel) && !m_world.IsChatBlocked(m_world.GetClub(int.Parse(chat[(int)eILSMSGChat.SendClubID]))))
					list.Add(chat);
			}
			if (iLastChatID == 0)
			{
				answer.m_iParam = 1;
				if (list.Count > 1)
					list.RemoveRange(0, list.Count - 1);
			}
			answer.SetList("ChatList", list);
		};
		m_mapHandler[eILSMessage.LastSeasonRankInfo] = (req, answer) => {
			GameWorld.Club club = m_world.GetClub(req.PInt(0));
			if (club == null)
				throw new FormatException("no club " + req.P(0));
			string[] arrRow = GameAnswer.Row((int)eILSMSGLastSeasonRankInfo.Num);
			arrRow[(int)eILSMSGLastSeasonRankInfo.ClubID] = club.m_iID.ToString();
			for (int i = 0; i < club.m_arrLastSeasonRank.Length; i++)
				arrRow[i + 1] = club.m_arrLastSeasonRank[i].ToString();
			answer.Set("LastSeasonRankInfo", arrRow);
		};
		m_mapHandler[eILSMessage.WorldRankingNewSeasonAlarm] = (req, answer) => NewSeason(answer, "WorldRankingNewSeason", req.MyClub().m_arrWorldRankingNewSeason,
			(int)eILSServerErrorMessage.WorldRankingNewSeasonAlarm_IsNotExistSeason - (int)eILSMessage.WorldRankingNewSeasonAlarm);
		m_mapHandler[eILSMessage.DreamLeagueNewSeasonAlarm] = (req, answer) => NewSeason(answer, "DreamLeagueNewSeason", req.MyClub().m_arrDreamLeagueNewSeason,
			(int)eILSServerErrorMessage.DreamLeagueNewSeasonAlarm_IsNotExistSeason - (int)eILSMessage.DreamLeagueNewSeasonAlarm);
		// the challenge has no refusal of its own
		m_mapHandler[eILSMessage.ChallengeNewSeasonAlarm] = (req, answer) => {
			if (req.MyClub().m_arrChallengeNewSeason == null)
				throw new FormatException("no challenge season");
			answer.Set("ChallengeNewSeason", req.MyClub().m_arrChallengeNewSeason);
		};
		// the state bar's recovery items; the client asks only with one in hand and the points not full
		m_mapHandler[eILSMessage.UsingMatchPoints] = (req, answer) => {
			if (!m_world.UseMatchPoints(req.MyClub()))
				throw new FormatException("no match point item or full");
		};
		m_mapHandler[eILSMessage.UsingConditions] = (req, answer) => {
			if (!m_world.UseConditions(req.MyClub()))
				throw new FormatException("no condition item or full");
		};
		// the chat ticker asks with each ChatList; the world keeps no pushes to refresh
		m_mapHandler[eILSMessage.RefreshPush] = (req, answer) => { };
		// the player went to rate the game from the review alarm
		m_mapHandler[eILSMessage.ReviewAlarm] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			if (club.m_arrAlarm[(int)eILSMSGMyClubAlarm.Review] == 0)
				answer.Refuse(eILSServerErrorMessage.ReviewAlarm_IsNotReceiveState);
			else if (club.m_bReviewRewarded)
				answer.Refuse(eILSServerErrorMessage.ReviewAlarm_AlreadyReceiveReward);
			else
			{
				club.m_bReviewRewarded = true;
				club.m_arrAlarm[(int)eILSMSGMyClubAlarm.Review] = 0;
			}
		};
	}

	// last season's results of a mode, kept when the season turned (Param 0: the new season popup)
	static void NewSeason(GameAnswer answer, string szKey, string[] arrRow, int iNotExist)
	{
		if (arrRow == null)
			answer.m_iResult = iNotExist;
		else
			answer.Set(szKey, arrRow);
	}

	static string LastRank(GameWorld.Club club, eILSMSGLastSeasonRankInfo eRank)
	{
		return club.m_arrLastSeasonRank[(int)eRank - 1].ToString();
	}

	// general chats of the channel, the club's association, whispers to or from it, notices and boasts
	static bool IsChatFor(string[] chat, GameWorld.Club club, int iChannel)
	{
		switch ((eILSChatType)int.Parse(chat[(int)eILSMSGChat.ChatType]))
		{
		case eILSChatType.Association:
			return club.m_iAssociationID != 0 && chat[(int)eILSMSGChat.ReceiveAssociationID] == club.m_iAssociationID.ToString();
		case eILSChatType.Whisper:
			return chat[(int)eILSMSGChat.SendClubID] == club.m_iID.ToString() || chat[(int)eILSMSGChat.ReceiveClubID] == club.m_iID.ToString();
		case eILSChatType.Notice:
		case eILSChatType.Boast:
			return true;
		default:
			return chat[(int)eILSMSGChat.ChannelID] == iChannel.ToString();
		}
	}
}
