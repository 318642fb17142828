// Stand-in for the game server: the answers of tournaments and betting from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddTournamentHandlers()
	{
		m_mapHandler[eILSMessage.TournamentInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			List<string[]> list = new List<string[]>();
			for (int iType = 1; m_world.GetTournament(iType) != null; iType++)
			{
				GameWorld.Tournament t = m_world.GetTournament(iType);
				int iOpen = GameWorld.TourOpen(t), iRank;
				t.m_mapRank.TryGetValue(club.m_iID, out iRank);
				string[] r = GameAnswer.Row((int)eILSMSGTournamentInfo.Num);
				r[(int)eILSMSGTournamentInfo.Season] = t.m_iSeason.ToString();
				r[(int)eILSMSGTournamentInfo.Type] = t.m_iType.ToString();
				r[(int)eILSMSGTournamentInfo.Open] = iOpen.ToString();
				r[(int)eILSMSGTournamentInfo.Join] = t.m_listJoin.Contains(club) ? "1" : "0";
				r[(int)eILSMSGTournamentInfo.Round] = (iOpen == 2 ? t.m_iRound : 0).ToString();
				r[(int)eILSMSGTournamentInfo.MatchClubID] = m_world.TourFee(t).ToString();
				// the client shows it as "{0} clubs"
				r[(int)eILSMSGTournamentInfo.MatchClubName] = t.m_listJoin.Count.ToString();
				r[(int)eILSMSGTournamentInfo.Rank] = iRank.ToString();
				r[(int)eILSMSGTournamentInfo.WinnerClubName] = r[(int)eILSMSGTournamentInfo.WinnerClubNation] = string.Empty;
				foreach (KeyValuePair<int, int> pair in t.m_mapRank)
				{
					if (pair.Value == 1)
					{
						GameWorld.Club winner = m_world.GetClub(pair.Key);
						r[(int)eILSMSGTournamentInfo.WinnerClubID] = winner.m_iID.ToString();
						r[(int)eILSMSGTournamentInfo.WinnerClubName] = winner.m_szName;
						r[(int)eILSMSGTournamentInfo.WinnerClubNation] = winner.m_szNation;
					}
				}
				list.Add(r);
			}
			answer.SetList("TournamentInfoList", list);
		};
		m_mapHandler[eILSMessage.TournamentJoin] = (req, answer) => {
			GameWorld.Tournament t = Tour(req, 0);
			int iError = m_world.JoinTournament(req.MyClub(), t);
			if (iError != 0)
				answer.m_iResult = iError - (int)eILSMessage.TournamentJoin;
			else
				answer.Set("ClubInfo", ClubInfoRow(req.MyClub()));
		};
		// the bracket from the round of 16 (or the first round) to the final
		m_mapHandler[eILSMessage.TournamentMatchResultList] = (req, answer) => {
			GameWorld.Tournament t = Tour(req, 0);
			List<string[]> list = new List<string[]>();
			for (int iRound = 16; iRound >= 2; iRound /= 2)
			{
				foreach (GameWorld.TourMatch match in m_world.RoundMatches(t, t.m_iSeason, iRound))
					list.Add(TourMatchRow(match));
			}
			answer.SetList("TournamentMatchResultList", list);
		};
		// the two clubs of a pairing with their squads, home then away, 18 players each
		m_mapHandler[eILSMessage.TournamentSquadInfo] = (req, answer) => {
			GameWorld.Club home = m_world.GetClub(req.PInt(1)), away = m_world.GetClub(req.PInt(2));
			if (home == null || away == null)
			{
				answer.Refuse(eILSServerErrorMessage.TournamentSquadInfo_IsNotMatchList);
				return;
			}
			List<string[]> listClub = new List<string[]>(), listPlayer = new List<string[]>(), listStats = new List<string[]>();
			foreach (GameWorld.Club club in new GameWorld.Club[] { home, away })
			{
				listClub.Add(ClubInfoRow(club));
				List<GameWorld.Player> listSquad = new List<GameWorld.Player>();
				foreach (GameWorld.Player player in club.m_listPlayer)
				{
					if (player.m_iFormation < (int)eILSFormation.Reserve)
						listSquad.Add(player);
				}
				listSquad.Sort((a, b) => a.m_iFormation.CompareTo(b.m_iFormation));
				foreach (GameWorld.Player player in listSquad)
				{
					listPlayer.Add(PlayerRow(club, player));
					string[] s = GameAnswer.Row((int)eILSMSGMatchAddStats.Num);
					s[(int)eILSMSGMatchAddStats.ClubID] = club.m_iID.ToString();
					s[(int)eILSMSGMatchAddStats.PlayerID] = player.m_iID.ToString();
					listStats.Add(s);
				}
			}
			answer.SetList("ClubList", listClub);
			answer.SetList("PlayerList", listPlayer);
			answer.SetList("MatchAddStatsList", listStats);
		};

		#region Bets
		// P0 the tournament, P1 the bet mode
		m_mapHandler[eILSMessage.TournamentBetting] = (req, answer) => {
			GameWorld.Tournament t = Tour(req, 0);
			answer.Set("TournamentBetting", BettingRow(m_world.FindBet(t, req.MyClub(), t.m_iSeason, req.PInt(1))));
			answer.SetList("TournamentMatchResultList", TourMatchRows(m_world.BetMatches(t, t.m_iSeason, BetMode(req, 1))));
		};
		m_mapHandler[eILSMessage.TournamentCarryover] = (req, answer) => answer.m_iParam = Tour(req, 0).m_arrCarryover[BetMode(req, 1)];
		m_mapHandler[eILSMessage.TournamentBettingRequest] = (req, answer) => {
			GameWorld.Payment payment;
			int iError = m_world.BetRequest(req.MyClub(), req.m_account, Tour(req, 0), req.PInt(1), req.PInt(2), out payment);
			if (iError != 0)
				answer.m_iResult = iError - (int)eILSMessage.TournamentBettingRequest;
			else
				answer.Set("PlayCoinReceipt", new string[] { payment.m_szNo, (-payment.m_iCoin).ToString() });
		};
		m_mapHandler[eILSMessage.TournamentBettingCheck] = (req, answer) => answer.Set("PlayCoinCheck", PlayCoinCheckRow(req.P(2)));
		// P2 the eight picks, P3 the payment
		m_mapHandler[eILSMessage.TournamentBettingComplete] = (req, answer) => {
			GameWorld.Tournament t = Tour(req, 0);
			string[] arrField = req.P(2).Split(',');
			int[] arrPick = new int[arrField.Length];
			for (int i = 0; i < arrField.Length; i++)
				arrPick[i] = int.Parse(arrField[i]);
			int iError = m_world.BetComplete(req.MyClub(), t, req.PInt(1), arrPick, req.P(3));
			if (iError != 0)
				answer.m_iResult = iError - (int)eILSMessage.TournamentBettingComplete;
			else
				answer.Set("TournamentBetting", BettingRow(m_world.FindBet(t, req.MyClub(), t.m_iSeason, req.PInt(1))));
		};
		// the clubs of the bet's round; the placed bets grouped by their picks, with their stakes and the rate the pool pays
		m_mapHandler[eILSMessage.TournamentDividend] = (req, answer) => {
			GameWorld.Tournament t = Tour(req, 0);
			int iMode = BetMode(req, 1);
			List<GameWorld.TourMatch> listMatch = m_world.BetMatches(t, t.m_iSeason, iMode);
			List<string[]> listTeam = new List<string[]>(), listDivTeam = new List<string[]>(), listRate = new List<string[]>();
			foreach (GameWorld.TourMatch match in listMatch)
			{
				foreach (GameWorld.Club club in new GameWorld.Club[] { match.m_home, match.m_away })
				{
					if (club != null)
						listTeam.Add(new string[] { club.m_iID.ToString(), club.m_szName, club.m_szNation, club.m_iEmblem.ToString(), "0" });
				}
			}
			Dictionary<string, int[]> mapGroup = new Dictionary<string, int[]>();	// picks: total, mine
			List<string> listKey = new List<string>();
			int iPool = t.m_arrCarryover[iMode];
			foreach (GameWorld.Bet bet in t.m_listBet)
			{
				if (bet.m_iSeason != t.m_iSeason || bet.m_iMode != iMode || !bet.m_bPlaced)
					continue;
				string szKey = string.Join(",", bet.m_arrPick);
				if (!mapGroup.ContainsKey(szKey))
				{
					mapGroup[szKey] = new int[2];
					listKey.Add(szKey);
				}
				mapGroup[szKey][0] += bet.m_iCoin;
				if (bet.m_club == req.MyClub())
					mapGroup[szKey][1] += bet.m_iCoin;
				iPool += bet.m_iCoin;
			}
			foreach (string szKey in listKey)
			{
				int[] arrGroup = mapGroup[szKey];
				listRate.Add(new string[] { arrGroup[0].ToString(), (iPool * 100 / arrGroup[0]).ToString(), arrGroup[1].ToString() });
				string[] arrPick = szKey.Split(',');
				for (int i = 0; i < listMatch.Count; i++)
				{
					int iPick = int.Parse(arrPick[i]);
					if (iMode >= 5)
					{
						// a score: each club with its goal class
						listDivTeam.Add(new string[] { listMatch[i].m_home.m_iID.ToString(), (iPick & 0x55).ToString() });
						listDivTeam.Add(new string[] { listMatch[i].m_away.m_iID.ToString(), (iPick & 0xAA).ToString() });
					}
					else if ((iPick & 1) != 0)
						listDivTeam.Add(new string[] { listMatch[i].m_home.m_iID.ToString(), "1" });
					else if ((iPick & 2) != 0)
						listDivTeam.Add(new string[] { listMatch[i].m_away.m_iID.ToString(), "2" });
				}
			}
			answer.SetList("TournamentTeamList", listTeam);
			answer.SetList("TournamentDividendTeamList", listDivTeam);
			answer.SetList("TournamentDividendRateList", listRate);
		};
		// P0 the season (0: the last), P1 the tournament: the state of the club's bet of each mode
		m_mapHandler[eILSMessage.TournamentAdjustment] = (req, answer) => {
			GameWorld.Tournament t = Tour(req, 1);
			int iSeason = req.PInt(0) > 0 ? Math.Min(req.PInt(0), t.m_iSeason) : t.m_iSeason;
			string[] r = GameAnswer.Row((int)eILSMSGTournamentAdjustment.Num);
			r[(int)eILSMSGTournamentAdjustment.Seasnon] = iSeason.ToString();
			for (int iMode = 1; iMode <= GameWorld.BET_MODES; iMode++)
			{
				GameWorld.Bet bet = m_world.FindBet(t, req.MyClub(), iSeason, iMode);
				// adjustState: 1 won, 2 paid, 3 waiting; 0 none (nor won)
				int iState = bet == null || !bet.m_bPlaced ? 0 : bet.m_iWin < 0 ? 3 : bet.m_iWin == 0 ? 0 : bet.m_bReceived ? 2 : 1;
				r[(int)eILSMSGTournamentAdjustment.HitState1 + iMode - 1] = iState.ToString();
			}
			answer.Set("TournamentAdjustment", r);
		};
		// P0 the season, P1 the tournament, P2 the bet mode
		m_mapHandler[eILSMessage.TournamentAdjustmentResult] = (req, answer) => {
			GameWorld.Tournament t = Tour(req, 1);
			int iMode = BetMode(req, 2);
			GameWorld.Bet bet = m_world.FindBet(t, req.MyClub(), req.PInt(0), iMode);
			if (bet == null || !bet.m_bPlaced)
			{
				answer.Refuse(eILSServerErrorMessage.TournamentAdjustmentResult_WrongBetting);
				return;
			}
			int iTotal = 0;
			foreach (GameWorld.Bet other in t.m_listBet)
			{
				if (other.m_iSeason == bet.m_iSeason && other.m_iMode == iMode && other.m_bPaid)
					iTotal += other.m_iCoin;
			}
			string[] r = GameAnswer.Row((int)eILSMSGTournamentAdjustmentResult.Num);
			r[(int)eILSMSGTournamentAdjustmentResult.TotalBettingTicket] = iTotal.ToString();
			r[(int)eILSMSGTournamentAdjustmentResult.PrevBettingTicket] = (bet.m_iSeason == t.m_iSeason ? t.m_arrCarryover[iMode] : 0).ToString();
			r[(int)eILSMSGTournamentAdjustmentResult.MyRank] = bet.m_iWin > 0 ? "1" : "0";
			r[(int)eILSMSGTournamentAdjustmentResult.MyBettingTicket] = (bet.m_iWin > 0 ? bet.m_iCoin : 0).ToString();
			r[(int)eILSMSGTournamentAdjustmentResult.MyReceiveBettingTicket] = Math.Max(0, bet.m_iWin).ToString();
			r[(int)eILSMSGTournamentAdjustmentResult.MyReceive] = bet.m_bReceived ? "1" : "0";
			answer.Set("TournamentAdjustmentResult", r);
			answer.SetList("TournamentMatchResultList", TourMatchRows(m_world.BetMatches(t, bet.m_iSeason, iMode)));
		};
		// P0 the season, P1 the tournament, P2 the bet mode, P3 the wallet: the winnings, once
		m_mapHandler[eILSMessage.TournamentAdjustmentRequest] = (req, answer) => {
			GameWorld.Tournament t = Tour(req, 1);
			GameWorld.Payment transfer;
			int iError = m_world.BetReceive(m_world.FindBet(t, req.MyClub(), req.PInt(0), BetMode(req, 2)), req.P(3), out transfer);
			if (iError != 0)
				answer.m_iResult = iError - (int)eILSMessage.TournamentAdjustmentRequest;
			else
				answer.Set("PlayCoinReceipt", new string[] { transfer.m_szNo, transfer.m_iCoin.ToString() });
		};
		m_mapHandler[eILSMessage.TournamentAdjustmentCheck] = (req, answer) => answer.Set("PlayCoinCheck", PlayCoinCheckRow(req.P(0)));
		#endregion
	}

	// the tournament of argument i; another answers AbnormalMessage
	GameWorld.Tournament Tour(Request req, int i)
	{
		GameWorld.Tournament t = m_world.GetTournament(req.PInt(i));
		if (t == null)
			throw new FormatException("no tournament " + req.P(i));
		return t;
	}

	static int BetMode(Request req, int i)
	{
		int iMode = req.PInt(i);
		if (iMode < 1 || iMode > GameWorld.BET_MODES)
			throw new FormatException("no bet mode " + iMode);
		return iMode;
	}

	// the stake (0: none placed) and the eight picks
	static string[] BettingRow(GameWorld.Bet bet)
	{
		string[] r = GameAnswer.Row((int)eILSMSGTournamentBetting.Num);
		if (bet != null && bet.m_bPlaced)
		{
			r[(int)eILSMSGTournamentBetting.BettingTicket] = bet.m_iCoin.ToString();
			for (int i = 0; i < 8; i++)
				r[(int)eILSMSGTournamentBetting.Match1 + i] = bet.m_arrPick[i].ToString();
		}
		return r;
	}

	static List<string[]> TourMatchRows(List<GameWorld.TourMatch> listMatch)
	{
		List<string[]> list = new List<string[]>();
		foreach (GameWorld.TourMatch match in listMatch)
			list.Add(TourMatchRow(match));
		return list;
	}

	// a pairing; scores "-" until played, the away club empty for a bye
	static string[] TourMatchRow(GameWorld.TourMatch match)
	{
		string[] r = GameAnswer.Row((int)eILSMSGTournamentMatchResult.Num);
		r[(int)eILSMSGTournamentMatchResult.ID] = match.m_iID.ToString();
		r[(int)eILSMSGTournamentMatchResult.HomeClubID] = match.m_home.m_iID.ToString();
		r[(int)eILSMSGTournamentMatchResult.HomeClubName] = match.m_home.m_szName;
		r[(int)eILSMSGTournamentMatchResult.HomeClubNation] = match.m_home.m_szNation;
		r[(int)eILSMSGTournamentMatchResult.HomeClubEmblem] = match.m_home.m_iEmblem.ToString();
		r[(int)eILSMSGTournamentMatchResult.HomeScore] = match.m_bPlayed ? match.m_iHomeScore.ToString() : "-";
		if (match.m_away != null)
		{
			r[(int)eILSMSGTournamentMatchResult.AwayClubID] = match.m_away.m_iID.ToString();
			r[(int)eILSMSGTournamentMatchResult.AwayClubName] = match.m_away.m_szName;
			r[(int)eILSMSGTournamentMatchResult.AwayClubNation] = match.m_away.m_szNation;
			r[(int)eILSMSGTournamentMatchResult.AwayClubEmblem] = match.m_away.m_iEmblem.ToString();
			r[(int)eILSMSGTournamentMatchResult.AwayScore] = match.m_bPlayed ? match.m_iAwayScore.ToString() : "-";
		}
		r[(int)eILSMSGTournamentMatchResult.Round] = match.m_iRound.ToString();
		r[(int)eILSMSGTournamentMatchResult.Match] = match.m_iMatch.ToString();
		return r;
	}
}
