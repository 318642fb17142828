// Stand-in for the game server: the answers of world ranking, dream league, challenge from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddRankingHandlers()
	{
		m_mapHandler[eILSMessage.WorldRankingInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			m_world.EnsureRivals();
			string[] r = GameAnswer.Row((int)eILSMSGWorldRankingInfo.Num);
			r[(int)eILSMSGWorldRankingInfo.Year] = GameWorld.SeasonYear().ToString();
			r[(int)eILSMSGWorldRankingInfo.Round] = GameWorld.SeasonRound().ToString();
			r[(int)eILSMSGWorldRankingInfo.Join] = club.m_bWorldRankingJoin ? "1" : "0";
			r[(int)eILSMSGWorldRankingInfo.DailyMatchCount] = m_world.WorldRankingToday(club).ToString();
			answer.Set("WorldRankingInfo", r);
			// the rating of each day of the week so far: today's
			string[] d = GameAnswer.Row((int)eILSMSGWorldRankingDaily.Num);
			d[(int)eILSMSGWorldRankingDaily.Daily] = ((int)GameWorld.Now().DayOfWeek + 6) % 7 + 1 + "";
			d[(int)eILSMSGWorldRankingDaily.Point] = club.m_iWorldRankingPoint.ToString();
			answer.SetList("WorldRankingDailyList", club.m_bWorldRankingJoin ? new List<string[]> { d } : new List<string[]>());
		};
		m_mapHandler[eILSMessage.WorldRankingJoin] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			if (club.m_iLevel < GameWorld.WORLD_RANKING_LEVEL)
				throw new FormatException("club level " + club.m_iLevel);
			club.m_bWorldRankingJoin = true;
		};
		// P0: 0 the clubs near the club's rating, 1 all by rating with the club last
		m_mapHandler[eILSMessage.WorldRankingRankerList] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			m_world.EnsureRivals();
			List<GameWorld.Club> listClub = new List<GameWorld.Club>();
			foreach (GameWorld.Club other in m_world.m_mapClub.Values)
			{
				if (other.m_bWorldRankingJoin)
					listClub.Add(other);
			}
			listClub.Sort((a, b) => b.m_iWorldRankingPoint != a.m_iWorldRankingPoint ? b.m_iWorldRankingPoint - a.m_iWorldRankingPoint : a.m_iID - b.m_iID);
			List<string[]> list = new List<string[]>();
			foreach (GameWorld.Club other in listClub)
			{
				if (req.PInt(0) == 1 || Math.Abs(other.m_iWorldRankingPoint - club.m_iWorldRankingPoint) <= 300)
					list.Add(RankerRow(other));
			}
			if (req.PInt(0) == 1 && club.m_bWorldRankingJoin)
				list.Add(RankerRow(club));
			answer.SetList("WorldRankingRankerList", list);
		};
		m_mapHandler[eILSMessage.WorldRankingHistory] = (req, answer) => {
			List<string[]> list = new List<string[]>();
			foreach (GameWorld.MatchHistory history in req.MyClub().m_listWorldRankingHistory)
			{
				string[] r = GameAnswer.Row((int)eILSMSGMatchHistory.Num);
				r[(int)eILSMSGMatchHistory.MatchClubID] = history.m_iClubID.ToString();
				r[(int)eILSMSGMatchHistory.MatchClubName] = history.m_szClubName;
				r[(int)eILSMSGMatchHistory.HomeScore] = history.m_iMyScore.ToString();
				r[(int)eILSMSGMatchHistory.AwayScore] = history.m_iOppScore.ToString();
				r[(int)eILSMSGMatchHistory.MatchTime] = history.m_dtTime.ToString("yyyy-MM-dd HH:mm");
				list.Add(r);
			}
			answer.SetList("MatchHistoryList", list);
		};
		// the opponent nearest in rating: its club, its squad and both squads' match stats
		m_mapHandler[eILSMessage.WorldRankingMatchTeamSearch] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Club opponent = m_world.FindWorldRankingOpponent(club);
			if (!club.m_bWorldRankingJoin)
				answer.Refuse(eILSServerErrorMessage.WorldRankingMatchTeamSearch_ComingSoonNewSeason);
			else if (m_world.WorldRankingToday(club) >= GameWorld.WORLD_RANKING_DAILY)
				answer.Refuse(eILSServerErrorMessage.WorldRankingMatchTeamSearch_MatchDayMaxOver);
			else if (opponent == null)
				answer.Refuse(eILSServerErrorMessage.WorldRankingMatchTeamSearch_CannotSearchMatchTeam);
			else
				SetOpponent(answer, club, opponent);
		};
		m_mapHandler[eILSMessage.DreamLeagueInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			m_world.EnsureRivals();
			string[] r = GameAnswer.Row((int)eILSMSGDreamLeagueInfo.Num);
			r[(int)eILSMSGDreamLeagueInfo.Year] = GameWorld.SeasonYear().ToString();
			r[(int)eILSMSGDreamLeagueInfo.Round] = GameWorld.SeasonRound().ToString();
			r[(int)eILSMSGDreamLeagueInfo.League] = club.m_iLeagueID.ToString();
			r[(int)eILSMSGDreamLeagueInfo.Group] = club.m_iLeagueGroup.ToString();
			r[(int)eILSMSGDreamLeagueInfo.Daily] = (((int)GameWorld.Now().DayOfWeek + 6) % 7 + 1).ToString();
			answer.Set("DreamLeagueInfo", r);
		};
		// P0 league, P1 group, P2 day: the group's table
		m_mapHandler[eILSMessage.DreamLeagueClubList] = (req, answer) => answer.SetList("DreamLeagueClubList", LeagueRows(req.MyClub(), req.PInt(0), req.PInt(1), req.PInt(2)));
		// P0 league (6 world, 7 master), P1 group: that league's table; Param: its groups
		m_mapHandler[eILSMessage.DreamLeagueOtherLeagueInfo] = (req, answer) => {
			answer.SetList("DreamLeagueClubList", LeagueRows(req.MyClub(), req.PInt(0), req.PInt(1), 0));
			answer.m_iParam = 1;
		};
		m_mapHandler[eILSMessage.DreamLeagueMatchTeamInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Club opponent = m_world.GetClub(req.PInt(0));
			if (opponent == null || club.m_iLeagueID == 0 || opponent.m_iLeagueID != club.m_iLeagueID || opponent.m_iLeagueGroup != club.m_iLeagueGroup || opponent == club)
				answer.Refuse(eILSServerErrorMessage.DreamLeagueMatchTeamInfo_IsNotSameDreamLeague);
			else if (club.m_mapLeagueResult.ContainsKey(opponent.m_iID))
				answer.Refuse(eILSServerErrorMessage.DreamLeagueMatchTeamInfo_MatchDayMaxOver);
			else
				SetOpponent(answer, club, opponent);
		};
		m_mapHandler[eILSMessage.ChallengeInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			string[] r = GameAnswer.Row((int)eILSMSGChallengeInfo.Num);
			r[(int)eILSMSGChallengeInfo.Year] = GameWorld.SeasonYear().ToString();
			r[(int)eILSMSGChallengeInfo.Round] = GameWorld.SeasonRound().ToString();
			r[(int)eILSMSGChallengeInfo.AreaID] = club.m_iChallengeArea.ToString();
			r[(int)eILSMSGChallengeInfo.Win] = club.m_iChallengeWin.ToString();
			r[(int)eILSMSGChallengeInfo.CurCount] = club.m_iChallengeCount.ToString();
			r[(int)eILSMSGChallengeInfo.MaxCount] = club.m_iChallengeMax.ToString();
			answer.Set("ChallengeInfo", r);
			// each area: its clubs, the one with the most wins and the one with the longest streak
			List<string[]> list = new List<string[]>();
			foreach (int iArea in m_world.ChallengeAreas())
			{
				string[] a = GameAnswer.Row((int)eILSMSGChallengeAreaInfo.Num);
				a[(int)eILSMSGChallengeAreaInfo.AreaID] = iArea.ToString();
				int iCount = 0;
				GameWorld.Club win = null, max = null;
				foreach (GameWorld.Club other in m_world.m_mapClub.Values)
				{
					if (other.m_iChallengeArea != iArea)
						continue;
					iCount++;
					if (other.m_iChallengeWin > 0 && (win == null || other.m_iChallengeWin > win.m_iChallengeWin))
						win = other;
					if (other.m_iChallengeMax > 0 && (max == null || other.m_iChallengeMax > max.m_iChallengeMax))
						max = other;
				}
				a[(int)eILSMSGChallengeAreaInfo.AreaJoinCount] = iCount.ToString();
				if (win != null)
				{
					a[(int)eILSMSGChallengeAreaInfo.WinClubID] = win.m_iID.ToString();
					a[(int)eILSMSGChallengeAreaInfo.WinClubName] = win.m_szName;
					a[(int)eILSMSGChallengeAreaInfo.WinClubLevel] = win.m_iLevel.ToString();
					a[(int)eILSMSGChallengeAreaInfo.Win] = win.m_iChallengeWin.ToString();
					a[(int)eILSMSGChallengeAreaInfo.WinEmblem] = win.m_iEmblem.ToString();
				}
				if (max != null)
				{
					a[(int)eILSMSGChallengeAreaInfo.MaxCountClubID] = max.m_iID.ToString();
					a[(int)eILSMSGChallengeAreaInfo.MaxCountClubName] = max.m_szName;
					a[(int)eILSMSGChallengeAreaInfo.MaxCountClubLevel] = max.m_iLevel.ToString();
					a[(int)eILSMSGChallengeAreaInfo.MaxCount] = max.m_iChallengeMax.ToString();
					a[(int)eILSMSGChallengeAreaInfo.MaxCountEmblem] = max.m_iEmblem.ToString();
				}
				list.Add(a);
			}
			answer.SetList("ChallengeAreaInfoList", list);
		};
		m_mapHandler[eILSMessage.ChallengeAreaJoin] = (req, answer) => {
			if (!m_world.JoinChallengeArea(req.MyClub(), req.PInt(0)))
				throw new FormatException("not an area of the club's band " + req.P(0));
		};
		// P0: 0 all areas, a group (10, 20...) or an area (11...); by the longest streak
		m_mapHandler[eILSMessage.ChallengeRankerList] = (req, answer) => {
			int iRange = req.PInt(0);
			List<GameWorld.Club> listClub = new List<GameWorld.Club>();
			foreach (GameWorld.Club other in m_world.m_mapClub.Values)
			{
				if (other.m_iChallengeArea != 0 && (iRange == 0 || (iRange % 10 == 0 ? other.m_iChallengeArea / 10 == iRange / 10 : other.m_iChallengeArea == iRange)))
					listClub.Add(other);
			}
			listClub.Sort((a, b) => b.m_iChallengeMax != a.m_iChallengeMax ? b.m_iChallengeMax - a.m_iChallengeMax : a.m_iID - b.m_iID);
			List<string[]> list = new List<string[]>();
			for (int i = 0; i < listClub.Count; i++)
			{
				string[] r = GameAnswer.Row((int)eILSMSGChallengeRanker.Num);
				r[(int)eILSMSGChallengeRanker.RangeID] = iRange.ToString();
				r[(int)eILSMSGChallengeRanker.AreaID] = listClub[i].m_iChallengeArea.ToString();
				r[(int)eILSMSGChallengeRanker.ClubID] = listClub[i].m_iID.ToString();
				r[(int)eILSMSGChallengeRanker.ClubName] = listClub[i].m_szName;
				r[(int)eILSMSGChallengeRanker.ClubNation] = listClub[i].m_szNation;
				r[(int)eILSMSGChallengeRanker.ClubLevel] = listClub[i].m_iLevel.ToString();
				r[(int)eILSMSGChallengeRanker.Rank] = (i + 1).ToString();
				r[(int)eILSMSGChallengeRanker.Count] = listClub[i].m_iChallengeMax.ToString();
				r[(int)eILSMSGChallengeRanker.Emblem] = listClub[i].m_iEmblem.ToString();
				list.Add(r);
			}
			answer.SetList("ChallengeRankerList", list);
		};
		// Param 1: a club of the area (its club, squad and both squads' stats), 0: the area's AI team (my squad's stats)
		m_mapHandler[eILSMessage.ChallengeMatchTeamInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			if (club.m_iChallengeArea == 0 || club.m_iChallengeArea != req.PInt(0))
			{
				answer.Refuse(eILSServerErrorMessage.ChallengeMatchTeamInfo_ComingSoonNewSeason);
				return;
			}
			GameWorld.Club opponent = m_world.FindChallengeOpponent(club);
			if (opponent != null)
			{
				answer.m_iParam = 1;
				SetOpponent(answer, club, opponent);
			}
			else
				answer.SetList("MatchAddStatsList", SquadStats(club));
		};
		m_mapHandler[eILSMessage.DreamLeaguePlayerRecordList] = (req, answer) => answer.SetList("RecordPlayerList", RecordRows(0, req.PInt(0)));
		m_mapHandler[eILSMessage.WorldRankingPlayerRecordList] = (req, answer) => answer.SetList("RecordPlayerList", RecordRows(3, req.PInt(0)));
	}

	// the players of the season with the most goals (tab 0) or assists (tab 1) in a mode (record base 0 or 3)
	List<string[]> RecordRows(int iBase, int iTab)
	{
		List<KeyValuePair<GameWorld.Club, GameWorld.Player>> listPlayer = new List<KeyValuePair<GameWorld.Club, GameWorld.Player>>();
		foreach (GameWorld.Club club in m_world.m_mapClub.Values)
		{
			foreach (GameWorld.Player player in club.m_listPlayer)
			{
				if (player.m_arrSeasonRecord[iBase] > 0)
					listPlayer.Add(new KeyValuePair<GameWorld.Club, GameWorld.Player>(club, player));
			}
		}
		int iStat = iBase + (iTab == 1 ? 2 : 1);
		listPlayer.Sort((a, b) => b.Value.m_arrSeasonRecord[iStat] != a.Value.m_arrSeasonRecord[iStat] ? b.Value.m_arrSeasonRecord[iStat] - a.Value.m_arrSeasonRecord[iStat] : a.Value.m_iID - b.Value.m_iID);
		List<string[]> list = new List<string[]>();
		for (int i = 0; i < listPlayer.Count && i < 20; i++)
		{
			GameWorld.Club club = listPlayer[i].Key;
			GameWorld.Player player = listPlayer[i].Value;
			string[] r = GameAnswer.Row((int)eILSMSGRecordPlayer.Num);
			r[(int)eILSMSGRecordPlayer.ID] = player.m_iID.ToString();
			r[(int)eILSMSGRecordPlayer.ClubID] = club.m_iID.ToString();
			r[(int)eILSMSGRecordPlayer.ClubName] = club.m_szName;
			r[(int)eILSMSGRecordPlayer.License] = player.m_iLicense.ToString();
			r[(int)eILSMSGRecordPlayer.CardType] = player.m_data.iType.ToString();
			r[(int)eILSMSGRecordPlayer.Grade] = player.m_iGrade.ToString();
			r[(int)eILSMSGRecordPlayer.Name] = player.m_szName;
			r[(int)eILSMSGRecordPlayer.Level] = player.m_iLevel.ToString();
			r[(int)eILSMSGRecordPlayer.Enhance] = player.m_iEnhance.ToString();
			r[(int)eILSMSGRecordPlayer.Formation] = player.m_iFormation.ToString();
			r[(int)eILSMSGRecordPlayer.Position] = player.m_data.iPosition.ToString();
			for (int k = 0; k < 6; k++)
				r[(int)eILSMSGRecordPlayer.DreamLeagueSeasonMatch + k] = player.m_arrSeasonRecord[k].ToString();
			list.Add(r);
		}
		return list;
	}

	// a dream league group's table by points, each club's state against the asking club
	List<string[]> LeagueRows(GameWorld.Club club, int iLeague, int iGroup, int iDaily)
	{
		List<GameWorld.Club> listClub = new List<GameWorld.Club>();
		foreach (GameWorld.Club other in m_world.m_mapClub.Values)
		{
			if (other.m_iLeagueID == iLeague && (iGroup == 0 || other.m_iLeagueGroup == iGroup))
				listClub.Add(other);
		}
		listClub.Sort((a, b) => m_world.LeagueRank(a) != m_world.LeagueRank(b) ? m_world.LeagueRank(a) - m_world.LeagueRank(b) : a.m_iID - b.m_iID);
		List<string[]> list = new List<string[]>();
		foreach (GameWorld.Club other in listClub)
		{
			string[] r = GameAnswer.Row((int)eILSMSGDreamLeagueClub.Num);
			r[(int)eILSMSGDreamLeagueClub.Daily] = iDaily.ToString();
			r[(int)eILSMSGDreamLeagueClub.Rank] = m_world.LeagueRank(other).ToString();
			r[(int)eILSMSGDreamLeagueClub.ClubID] = other.m_iID.ToString();
			r[(int)eILSMSGDreamLeagueClub.ClubName] = other.m_szName;
			r[(int)eILSMSGDreamLeagueClub.ClubNation] = other.m_szNation;
			r[(int)eILSMSGDreamLeagueClub.ClubLevel] = other.m_iLevel.ToString();
			r[(int)eILSMSGDreamLeagueClub.Emblem] = other.m_iEmblem.ToString();
			for (int i = 0; i < 3; i++)
				r[(int)eILSMSGDreamLeagueClub.Win + i] = other.m_arrLeague[i].ToString();
			r[(int)eILSMSGDreamLeagueClub.Goals] = other.m_arrLeagueGoal[0].ToString();
			r[(int)eILSMSGDreamLeagueClub.Conceded] = other.m_arrLeagueGoal[1].ToString();
			int iState;
			if (!club.m_mapLeagueResult.TryGetValue(other.m_iID, out iState))
				iState = (other == club || other.m_iLeagueID != club.m_iLeagueID || other.m_iLeagueGroup != club.m_iLeagueGroup) ? 0 : 1;
			r[(int)eILSMSGDreamLeagueClub.MatchState] = iState.ToString();
			list.Add(r);
		}
		return list;
	}

	// the opponent of a ranked match: its club, its squad in the client's order and both squads' match stats
	void SetOpponent(GameAnswer answer, GameWorld.Club club, GameWorld.Club opponent)
	{
		answer.Set("ClubInfo", ClubInfoRow(opponent));
		List<GameWorld.Player> listSquad = new List<GameWorld.Player>();
		foreach (GameWorld.Player player in opponent.m_listPlayer)
		{
			if (player.m_iFormation < (int)eILSFormation.Reserve)
				listSquad.Add(player);
		}
		List<string[]> listPlayer = new List<string[]>();
		foreach (GameWorld.Player player in SortByFormation(listSquad))
			listPlayer.Add(PlayerRow(opponent, player));
		answer.SetList("PlayerList", listPlayer);
		List<string[]> listStats = SquadStats(club);
		listStats.AddRange(SquadStats(opponent));
		answer.SetList("MatchAddStatsList", listStats);
	}

	string[] RankerRow(GameWorld.Club club)
	{
		string[] r = GameAnswer.Row((int)eILSMSGWorldRankingRanker.Num);
		r[(int)eILSMSGWorldRankingRanker.ClubID] = club.m_iID.ToString();
		r[(int)eILSMSGWorldRankingRanker.ClubName] = club.m_szName;
		r[(int)eILSMSGWorldRankingRanker.ClubNation] = club.m_szNation;
		r[(int)eILSMSGWorldRankingRanker.ClubLevel] = club.m_iLevel.ToString();
		r[(int)eILSMSGWorldRankingRanker.Emblem] = club.m_iEmblem.ToString();
		r[(int)eILSMSGWorldRankingRanker.Point] = club.m_iWorldRankingPoint.ToString();
		for (int i = 0; i < 3; i++)
			r[(int)eILSMSGWorldRankingRanker.Win + i] = club.m_arrWorldRanking[i].ToString();
		r[(int)eILSMSGWorldRankingRanker.Goals] = club.m_arrWorldRankingGoal[0].ToString();
		r[(int)eILSMSGWorldRankingRanker.Conceded] = club.m_arrWorldRankingGoal[1].ToString();
		r[(int)eILSMSGWorldRankingRanker.PrevPoint] = club.m_iWorldRankingPrevPoint.ToString();
		r[(int)eILSMSGWorldRankingRanker.PrevRank] = m_world.WorldRankingRank(club).ToString();
		return r;
	}
}
