// Stand-in for the game server: the answers of arcade, A-match and the live match from the world.
using System;
using System.Collections.Generic;
using System.Globalization;

public partial class GameServer
{
	void AddMatchHandlers()
	{
		// Param: seconds left of the arcade event; a row a stage with 1 when it is won
		m_mapHandler[eILSMessage.ArcadeInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			List<string[]> list = new List<string[]>();
			foreach (int iStage in m_world.ArcadeStages())
			{
				string[] r = GameAnswer.Row((int)eILSMSGArcade.Num);
				r[(int)eILSMSGArcade.ID] = iStage.ToString();
				r[(int)eILSMSGArcade.CompleteProgress] = club.m_arrArcade[GameWorld.ArcadeIndex(iStage)].ToString();
				list.Add(r);
			}
			answer.m_iParam = GameWorld.SecondsLeft(m_world.m_dtArcadeEventEnd);
			answer.SetList("ArcadeList", list);
		};
		m_mapHandler[eILSMessage.ArcadeMissionList] = (req, answer) => {
			int[] arr = m_world.ArcadeMissions(req.MyClub(), req.PInt(0));
			string[] r = GameAnswer.Row((int)eILSMSGArcadeMission.Num);
			r[(int)eILSMSGArcadeMission.ID] = req.P(0);
			for (int i = 0; i < GameWorld.ARCADE_MISSIONS * 2; i++)
				r[(int)eILSMSGArcadeMission.Clear0 + i] = arr[i].ToString();
			answer.SetList("ArcadeMissionList", new List<string[]> { r });
		};
		// P1: the client's check of each mission after a won stage
		m_mapHandler[eILSMessage.ArcadeMissionClear] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Match match = club.m_match;
			if (match == null || match.m_eType != eILSMatchType.Arcade || match.m_iOpponent != req.PInt(0) || match.m_iMyScore <= match.m_iOppScore)
				throw new FormatException("no won arcade match " + req.P(0));
			m_world.ClearArcadeMissions(club, req.PInt(0), Ints(req.P(1)));
		};
		m_mapHandler[eILSMessage.ArcadeMissionComplete] = (req, answer) => {
			int iParam = m_world.CompleteArcadeMission(req.MyClub(), req.PInt(0), req.PInt(1));
			if (iParam == 0)
				answer.Refuse(eILSServerErrorMessage.ArcadeMissionComplete_IsNotClear);
			else if (iParam < 0)
				answer.Refuse(eILSServerErrorMessage.ArcadeMissionComplete_AlreadyComplete);
			else
				answer.m_iParam = iParam;
		};
		// my squad's match stats; the client makes the stage's team
		m_mapHandler[eILSMessage.ArcadeMatchTeamInfo] = (req, answer) => {
			if (!m_world.IsArcadeOpen(req.MyClub(), req.PInt(0)))
				throw new FormatException("arcade stage not open " + req.P(0));
			answer.SetList("MatchAddStatsList", SquadStats(req.MyClub()));
		};
		m_mapHandler[eILSMessage.ATeamInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			List<string[]> list = new List<string[]>();
			foreach (int iNation in m_world.ATeamNations())
			{
				string[] r = GameAnswer.Row((int)eILSMSGATeamInfo.Num);
				r[(int)eILSMSGATeamInfo.ATeamID] = iNation.ToString();
				r[(int)eILSMSGATeamInfo.ATeamLevel] = m_world.ATeamLevel(club, iNation).ToString();
				list.Add(r);
			}
			answer.m_iParam = GameWorld.SecondsLeft(m_world.m_dtATeamEventEnd);
			answer.SetList("ATeamInfoList", list);
			answer.SetList("ATeamRankerList", ATeamRankers(club));
		};
		m_mapHandler[eILSMessage.ATeamMatchTeamInfo] = (req, answer) => {
			if (!m_world.ATeamNations().Contains(req.PInt(0)))
				throw new FormatException("no nation " + req.P(0));
			answer.SetList("MatchAddStatsList", SquadStats(req.MyClub()));
		};
		// one auto match ticket (item 102) a match of an auto run
		m_mapHandler[eILSMessage.UsingAutoMatch] = (req, answer) => UseItem(req.MyClub(), 102);

		// P0 the match type, P1 the opponent (stage, nation, club)
		m_mapHandler[eILSMessage.MatchStart] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Match match = m_world.StartMatch(club, (eILSMatchType)req.PInt(0), req.PInt(1));
			if (match == null)
			{
				answer.Refuse(eILSServerErrorMessage.MatchStart_IsNotEnoughMatchPoint);
				return;
			}
			answer.Set("ClubInfo", ClubInfoRow(club));
			answer.SetList("MatchResultList", new List<string[]> { MatchResultRow(club, false) });
		};
		// a give-up is a lost match without experience or reward
		m_mapHandler[eILSMessage.MatchGiveup] = (req, answer) => {
			GameWorld.Club club = OpenMatch(req, false);
			m_world.EndMatch(club, 0, 1);
			club.m_match = null;
			answer.Set("ClubInfo", ClubInfoRow(club));
			answer.SetList("PlayerList", PlayerRows(club));
		};
		// P2, P3 my and the opponent's score, P4 the players who played, P5~P7 their ids, goals, assists; Param: seconds played
		m_mapHandler[eILSMessage.MatchResult] = (req, answer) => {
			GameWorld.Club club = OpenMatch(req, false);
			m_world.EndMatch(club, req.PInt(2), req.PInt(3));
			bool bFirst = club.m_match.m_listPlayed.Count == 0;
			club.m_match.m_listPlayed = req.m_mapField.ContainsKey("P5") ? new List<int>(Ints(req.P(5))) : new List<int>();
			if (bFirst && club.m_match.m_listPlayed.Count > 0)
				m_world.RecordPlayers(club, club.m_match.m_eType, Ints(req.P(5)), Ints(req.P(6)), Ints(req.P(7)));
			answer.m_iParam = (int)(GameWorld.Now() - club.m_match.m_dtStart).TotalSeconds;
			answer.SetList("MatchResultList", new List<string[]> { MatchResultRow(club, false) });
		};
		m_mapHandler[eILSMessage.MatchResultClubExp] = (req, answer) => {
			GameWorld.Club club = OpenMatch(req, true);
			m_world.GiveClubExp(club);
			answer.Set("ClubInfo", ClubInfoRow(club));
			answer.Set("MatchExp", new string[] { club.m_match.m_iClubExp.ToString(), club.m_match.m_iPlayerExp.ToString() });
		};
		m_mapHandler[eILSMessage.MatchResultPlayerExp] = (req, answer) => {
			GameWorld.Club club = OpenMatch(req, true);
			m_world.GivePlayerExp(club);
			answer.SetList("PlayerList", PlayerRows(club));
			answer.Set("MatchExp", new string[] { club.m_match.m_iClubExp.ToString(), club.m_match.m_iPlayerExp.ToString() });
		};
		m_mapHandler[eILSMessage.MatchResultRewardList] = (req, answer) => {
			GameWorld.Club club = OpenMatch(req, true);
			answer.SetList("MatchResultList", new List<string[]> { MatchResultRow(club, true) });
		};
		// P2: the box picked; the second pick costs GP
		m_mapHandler[eILSMessage.MatchReward] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			int iItem, iCount;
			int iRefuse = m_world.PickReward(club, req.PInt(2), out iItem, out iCount);
			if (iRefuse != 0)
			{
				eILSServerErrorMessage[] arrError = { 0, eILSServerErrorMessage.MatchReward_LoseMatch,
					eILSServerErrorMessage.MatchReward_AlreadyRewardMax, eILSServerErrorMessage.MatchReward_IsNotEnoughGP };
				answer.m_iResult = (int)arrError[iRefuse] - (int)eILSMessage.MatchReward;
				return;
			}
			string[] r = GameAnswer.Row((int)eILSMSGReceiveItem.Num);
			r[(int)eILSMSGReceiveItem.ItemID] = iItem.ToString();
			r[(int)eILSMSGReceiveItem.ItemType] = m_world.ItemType(iItem).ToString();
			r[(int)eILSMSGReceiveItem.Count] = iCount.ToString();
			answer.Set("ClubInfo", ClubInfoRow(club));
			answer.SetList("ReceiveItemList", new List<string[]> { r });
		};
	}

	// the club's match of the request's type and opponent (P0, P1), its result in when bResult
	GameWorld.Club OpenMatch(Request req, bool bResult)
	{
		GameWorld.Club club = req.MyClub();
		GameWorld.Match match = club.m_match;
		if (match == null || (int)match.m_eType != req.PInt(0) || match.m_iOpponent != req.PInt(1) || (bResult && !match.m_bResult))
			throw new FormatException("no such match");
		return club;
	}

	static int[] Ints(string sz)
	{
		List<int> list = new List<int>();
		foreach (string szPart in sz.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			list.Add(int.Parse(szPart));
		return list.ToArray();
	}

	void UseItem(GameWorld.Club club, int iItemID)
	{
		int iHave;
		club.m_mapInventory.TryGetValue(iItemID, out iHave);
		if (iHave == 0)
			throw new FormatException("no item " + iItemID);
		club.m_mapInventory[iItemID] = iHave - 1;
	}

	// the match stats of my squad in the client's squad order (by formation slot)
	List<string[]> SquadStats(GameWorld.Club club)
	{
		List<GameWorld.Player> listSquad = new List<GameWorld.Player>();
		foreach (GameWorld.Player player in club.m_listPlayer)
		{
			if (player.m_iFormation < (int)eILSFormation.Reserve)
				listSquad.Add(player);
		}
		List<string[]> list = new List<string[]>();
		foreach (GameWorld.Player player in SortByFormation(listSquad))
		{
			string[] r = GameAnswer.Row((int)eILSMSGMatchAddStats.Num);
			r[(int)eILSMSGMatchAddStats.ClubID] = club.m_iID.ToString();
			r[(int)eILSMSGMatchAddStats.PlayerID] = player.m_iID.ToString();
			for (int i = 0; i < 8; i++)
				r[(int)eILSMSGMatchAddStats.Attack + i] = GameWorld.GetStat(player, i).ToString(CultureInfo.InvariantCulture);
			list.Add(r);
		}
		return list;
	}

	// a stable sort, as the client's
	static List<GameWorld.Player> SortByFormation(List<GameWorld.Player> list)
	{
		List<GameWorld.Player> listSorted = new List<GameWorld.Player>();
		foreach (GameWorld.Player player in list)
		{
			int i = listSorted.Count;
			while (i > 0 && listSorted[i - 1].m_iFormation > player.m_iFormation)
				i--;
			listSorted.Insert(i, player);
		}
		return listSorted;
	}

	// the clubs with the most A-match wins, then the club itself
	List<string[]> ATeamRankers(GameWorld.Club club)
	{
		List<GameWorld.Club> listClub = new List<GameWorld.Club>(m_world.m_mapClub.Values);
		listClub.Sort((a, b) => b.m_iATeamWin != a.m_iATeamWin ? b.m_iATeamWin - a.m_iATeamWin : a.m_iID - b.m_iID);
		List<string[]> list = new List<string[]>();
		for (int i = 0; i < listClub.Count && i < 10; i++)
			list.Add(ATeamRanker(listClub[i], i + 1));
		list.Add(ATeamRanker(club, listClub.IndexOf(club) + 1));
		return list;
	}

	static string[] ATeamRanker(GameWorld.Club club, int iRank)
	{
		string[] r = GameAnswer.Row((int)eILSMSGATeamRanker.Num);
		r[(int)eILSMSGATeamRanker.ClubID] = club.m_iID.ToString();
		r[(int)eILSMSGATeamRanker.ClubName] = club.m_szName;
		r[(int)eILSMSGATeamRanker.ClubNation] = club.m_szNation;
		r[(int)eILSMSGATeamRanker.ClubLevel] = club.m_iLevel.ToString();
		r[(int)eILSMSGATeamRanker.Rank] = iRank.ToString();
		r[(int)eILSMSGATeamRanker.TotalLevel] = club.m_iATeamWin.ToString();
		r[(int)eILSMSGATeamRanker.Emblem] = club.m_iEmblem.ToString();
		return r;
	}

	// the club's match: my club at home, the score once in, the reward boxes when asked
	string[] MatchResultRow(GameWorld.Club club, bool bRewards)
	{
		GameWorld.Match match = club.m_match;
		string[] r = GameAnswer.Row((int)eILSMSGMatchResult.Num);
		r[(int)eILSMSGMatchResult.ID] = match.m_iID.ToString();
		r[(int)eILSMSGMatchResult.HomeClubID] = club.m_iID.ToString();
		r[(int)eILSMSGMatchResult.HomeClubName] = club.m_szName;
		r[(int)eILSMSGMatchResult.HomeClubEmblem] = club.m_iEmblem.ToString();
		r[(int)eILSMSGMatchResult.HomeScore] = match.m_iMyScore.ToString();
		r[(int)eILSMSGMatchResult.AwayClubID] = match.m_iOpponent.ToString();
		r[(int)eILSMSGMatchResult.AwayScore] = match.m_iOppScore.ToString();
		if (bRewards && match.m_arrRewardItem != null)
		{
			for (int i = 0; i < GameWorld.MATCH_REWARD_BOXES; i++)
			{
				int iField = (int)eILSMSGMatchResult.RewardItem0 + i * 4;
				r[iField] = match.m_arrRewardItem[i].ToString();
				r[iField + 1] = m_world.ItemType(match.m_arrRewardItem[i]).ToString();
				r[iField + 2] = match.m_arrRewardCount[i].ToString();
			}
		}
		return r;
	}
}
