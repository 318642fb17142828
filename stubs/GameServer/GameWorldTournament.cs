// Stand-in for the game server: the daily tournaments of the Tourament_Schedule table (entry, bracket, rounds
// played by the server from the clubs' strength, rewards of Reward_Tournament) and the PlayCoin bets on them.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int TOUR_MAX = 64;				// clubs a tournament takes
	public const int TOUR_MATCH_POINT = 10;		// match points an entry costs
	public const int TOUR_STEPS = 12;			// entry opens, closes, round of 64, 32, 16, bets close, 8, bets close, 4, bets close, final, awards
	public const int BET_MODES = 6;				// quinella, winner, round of 16, quarter-finals, semi-final scores, final score

	// the step that plays a round (by its size) and the round open for bets in a step
	static readonly int[] s_arrPlayStep = { 2, 3, 5, 7, 9, 11 };	// rounds 64, 32, 16, 8, 4, 2
	static readonly int[] s_arrBetRound = { 16, 16, 16, 8, 4, 2 };	// by bet mode

	public int m_iClockShift;		// seconds the tournaments' clock (and the time of day the client is told) runs ahead

	public class TourMatch
	{
		public int m_iID;
		public int m_iSeason;
		public int m_iRound;		// 64, 32, 16, 8, 4, 2
		public int m_iMatch;		// its place in the round
		public Club m_home;
		public Club m_away;			// null: a bye
		public int m_iHomeScore;
		public int m_iAwayScore;
		public bool m_bPlayed;

		public Club Winner() { return m_away == null || m_iHomeScore > m_iAwayScore ? m_home : m_away; }
	}

	public class Bet
	{
		public Club m_club;
		public int m_iSeason;
		public int m_iMode;			// 1~6
		public int[] m_arrPick = new int[8];
		public int m_iCoin;			// hundredths of a PLC
		public string m_szPaymentNo = string.Empty;
		public bool m_bPaid;
		public bool m_bPlaced;		// its picks are in
		public int m_iWin = -1;		// coins won; -1 undecided
		public bool m_bReceived;
	}

	public class Tournament
	{
		public int m_iType;			// 1, 2: the rows of Tourament_Schedule
		public int[] m_arrTime = new int[TOUR_STEPS];	// seconds of the day
		public int m_iSeason;
		public DateTime m_dtDay;
		public int m_iStep = -1;	// the last step done that day
		public int m_iRound;		// the round to play next, 0 before the draw
		public List<Club> m_listJoin = new List<Club>();
		public Dictionary<int, int> m_mapRank = new Dictionary<int, int>();	// club id: place reached this season
		public List<TourMatch> m_listMatch = new List<TourMatch>();
		public List<Bet> m_listBet = new List<Bet>();
		public int[] m_arrPool = new int[BET_MODES + 1];		// by mode: coins bet this season
		public int[] m_arrCarryover = new int[BET_MODES + 1];	// coins no winner took last season
	}

	public List<Tournament> m_listTournament = new List<Tournament>();
	public List<sDataTournament> m_listTourReward = new List<sDataTournament>();
	int m_iNextTourMatch = 1;

	void ReadTournamentTables()
	{
		ReadTable("Tourament_Schedule", csv => {
			Tournament t = new Tournament();
			t.m_iType = m_listTournament.Count + 1;
			for (int i = 0; i < TOUR_STEPS; i++)
				t.m_arrTime[i] = csv.GetFieldToInt(1 + i);
			m_listTournament.Add(t);
		});
		ReadTable("Reward_Tournament", csv => {
			sDataTournament r = new sDataTournament();
			r.iType = csv.GetFieldToInt(0); r.iRank = csv.GetFieldToInt(1); r.szRank = csv.GetField(2);
			r.szKeyRewardItem = csv.GetField(3); r.szKeyRewardCount = csv.GetField(4); r.szKeyRewardSP = csv.GetField(5);
			m_listTourReward.Add(r);
		});
	}

	public DateTime Clock() { return Now().AddSeconds(m_iClockShift); }

	// the tournament of the type, brought up to the clock: each schedule step passed is done once
	public Tournament GetTournament(int iType)
	{
		if (m_listTournament.Count == 0)
			ReadTournamentTables();
		if (iType < 1 || iType > m_listTournament.Count)
			return null;
		Tournament t = m_listTournament[iType - 1];
		DateTime dtNow = Clock();
		int iStep = -1;
		while (iStep + 1 < TOUR_STEPS && t.m_arrTime[iStep + 1] <= dtNow.TimeOfDay.TotalSeconds)
			iStep++;
		if (t.m_dtDay != dtNow.Date && iStep >= 0)
		{
			while (t.m_iStep >= 0 && t.m_iStep < TOUR_STEPS - 1)
				DoStep(t, ++t.m_iStep);
			t.m_dtDay = dtNow.Date;
			t.m_iStep = -1;
		}
		while (t.m_dtDay == dtNow.Date && t.m_iStep < iStep)
			DoStep(t, ++t.m_iStep);
		return t;
	}

	// 0 not open yet, 1 entry open, 2 running, 3 finished (or nobody entered)
	public static int TourOpen(Tournament t)
	{
		if (t.m_iStep < 0)
			return t.m_iSeason > 0 ? 3 : 0;
		return t.m_iStep == 0 ? 1 : t.m_iStep < TOUR_STEPS - 1 && t.m_iRound > 0 ? 2 : 3;
	}

	void DoStep(Tournament t, int iStep)
	{
		if (iStep == 0)
		{
			// a new season: bets nobody won carry over
			t.m_iSeason++;
			for (int m = 1; m <= BET_MODES; m++)
			{
				t.m_arrCarryover[m] = t.m_arrPool[m];
				t.m_arrPool[m] = 0;
			}
			t.m_listJoin.Clear();
			t.m_mapRank.Clear();
			t.m_iRound = 0;
		}
		else if (iStep == 1)
			Draw(t);
		else
		{
			int iRound = 128;
			for (int i = 0; i < s_arrPlayStep.Length; i++, iRound /= 2)
			{
				if (s_arrPlayStep[i] == iStep && t.m_iRound == iRound / 2)
					PlayRound(t);
			}
		}
	}

	// the bracket of the entrants: the smallest round that takes them all, byes last
	void Draw(Tournament t)
	{
		if (t.m_listJoin.Count == 0)
			return;
		int iSize = 2;
		while (iSize < t.m_listJoin.Count)
			iSize *= 2;
		List<Club> listClub = new List<Club>(t.m_listJoin);
		Random rand = new Random(t.m_iType * 10000 + t.m_iSeason);
		for (int i = listClub.Count - 1; i > 0; i--)
		{
			int j = rand.Next(i + 1);
			Club c = listClub[i]; listClub[i] = listClub[j]; listClub[j] = c;
		}
		for (int i = 0; i < iSize / 2; i++)
			AddMatch(t, iSize, i, i < listClub.Count ? listClub[i] : null, iSize / 2 + i < listClub.Count ? listClub[iSize / 2 + i] : null);
		t.m_iRound = iSize;
	}

	TourMatch AddMatch(Tournament t, int iRound, int iMatch, Club home, Club away)
	{
		TourMatch match = new TourMatch();
		match.m_iID = m_iNextTourMatch++;
		match.m_iSeason = t.m_iSeason;
		match.m_iRound = iRound;
		match.m_iMatch = iMatch;
		match.m_home = home;
		match.m_away = away;
		t.m_listMatch.Add(match);
		return match;
	}

	public List<TourMatch> RoundMatches(Tournament t, int iSeason, int iRound)
	{
		List<TourMatch> list = new List<TourMatch>();
		foreach (TourMatch match in t.m_listMatch)
		{
			if (match.m_iSeason == iSeason && match.m_iRound == iRound)
				list.Add(match);
		}
		return list;
	}

	// the round's matches: the stronger squad wins (a draw of strength by lot), by goals drawn from the season
	void PlayRound(Tournament t)
	{
		List<TourMatch> list = RoundMatches(t, t.m_iSeason, t.m_iRound);
		foreach (TourMatch match in list)
		{
			Random rand = new Random(match.m_iID);
			if (match.m_away != null)
			{
				float fHome = Strength(match.m_home), fAway = Strength(match.m_away);
				bool bHome = fHome > fAway || (fHome == fAway && rand.Next(2) == 0);
				int iWin = 1 + rand.Next(4), iLose = rand.Next(iWin);
				match.m_iHomeScore = bHome ? iWin : iLose;
				match.m_iAwayScore = bHome ? iLose : iWin;
				Club loser = bHome ? match.m_away : match.m_home;
				t.m_mapRank[loser.m_iID] = t.m_iRound;
			}
			match.m_bPlayed = true;
		}
		t.m_iRound /= 2;
		if (t.m_iRound == 1)
		{
			t.m_mapRank[list[0].Winner().m_iID] = 1;
			Award(t);
			Settle(t);
			return;
		}
		for (int i = 0; i < list.Count / 2; i++)
			AddMatch(t, t.m_iRound, i, list[2 * i].Winner(), list[2 * i + 1].Winner());
	}

	// the sum of the abilities of the squad's starting players
	public static float Strength(Club club)
	{
		float fSum = 0;
		foreach (Player player in club.m_listPlayer)
		{
			if (player.m_iFormation < (int)eILSFormation.Sub0)
			{
				for (int i = 0; i < 8; i++)
					fSum += GetStat(player, i);
			}
		}
		return fSum;
	}

	// the rewards of the places reached: the SP of Reward_Tournament, its cards by mail
	void Award(Tournament t)
	{
		foreach (Club club in t.m_listJoin)
		{
			int iRank;
			if (!t.m_mapRank.TryGetValue(club.m_iID, out iRank))
				continue;
			foreach (sDataTournament r in m_listTourReward)
			{
				if (r.iType == t.m_iType && r.iRank == iRank)
				{
					club.m_iSP += ILSGlobal.ParseInt(r.szKeyRewardSP);
					for (int i = 0; i < ILSGlobal.ParseInt(r.szKeyRewardCount); i++)
						SendMail(club, "Tournament", "111", ILSGlobal.ParseInt(r.szKeyRewardItem), 1, 0);	// String.csv mail 111
				}
			}
		}
	}

	// 0 or the eILSServerErrorMessage code; the entry costs SP and match points
	public int JoinTournament(Club club, Tournament t)
	{
		if (TourOpen(t) != 1)
			return (int)eILSServerErrorMessage.TournamentJoin_IsNotTournamentMatchTime;
		if (t.m_listJoin.Contains(club))
			return (int)eILSServerErrorMessage.TournamentJoin_AlreadyTournamentJoin;
		foreach (Tournament other in m_listTournament)
		{
			if (other != t && other.m_listJoin.Contains(club) && TourOpen(other) != 3)
				return (int)eILSServerErrorMessage.TournamentJoin_AlreadyAnotherTournamentJoin;
		}
		if (t.m_listJoin.Count >= TOUR_MAX)
			return (int)eILSServerErrorMessage.TournamentJoin_JoinPlayerFull;
		int iFee = TourFee(t);
		if (club.m_iSP < iFee)
			return (int)eILSServerErrorMessage.TournamentJoin_IsNotEnoughSP;
		int iMatchCool, iConditionCool;
		Refill(club, out iMatchCool, out iConditionCool);
		if (club.m_iMatchPoint < TOUR_MATCH_POINT)
			return (int)eILSServerErrorMessage.TournamentJoin_IsNotEnoughMatchPoint;
		club.m_iSP -= iFee;
		club.m_iMatchPoint -= TOUR_MATCH_POINT;
		t.m_listJoin.Add(club);
		return 0;
	}

	public int TourFee(Tournament t)
	{
		return ILSGlobal.m_tournamentSP[t.m_iType] * m_arrPriceRate[(int)eILSMSGPriceChangeInfo.TournamentJoinSP] / 100;
	}

	#region Bets
	// the matches a bet mode picks from: round of 16 for the first three, then the round of its own
	public List<TourMatch> BetMatches(Tournament t, int iSeason, int iMode)
	{
		return RoundMatches(t, iSeason, s_arrBetRound[iMode - 1]);
	}

	public Bet FindBet(Tournament t, Club club, int iSeason, int iMode)
	{
		foreach (Bet bet in t.m_listBet)
		{
			if (bet.m_club == club && bet.m_iSeason == iSeason && bet.m_iMode == iMode)
				return bet;
		}
		return null;
	}

	// a bet asks its coins from the wallet; its picks come once paid
	public int BetRequest(Club club, Account account, Tournament t, int iMode, int iPLC, out Payment payment)
	{
		payment = null;
		if (iMode < 1 || iMode > BET_MODES || TourOpen(t) != 2 || t.m_iRound != s_arrBetRound[iMode - 1] || t.m_iStep % 2 != 0)
			return (int)eILSServerErrorMessage.TournamentBettingRequest_IsNotMinRound;
		Bet bet = FindBet(t, club, t.m_iSeason, iMode);
		if (bet != null && bet.m_bPaid)
			return (int)eILSServerErrorMessage.TournamentBettingRequest_AlreadyBetting;
		if (iPLC < 10 || account.m_szWallet == string.Empty || PlayCoin(account.m_szWallet) < iPLC * 100)
			return (int)eILSServerErrorMessage.TournamentBettingRequest_WrongBetting;
		if (bet == null)
		{
			bet = new Bet();
			bet.m_club = club;
			bet.m_iSeason = t.m_iSeason;
			bet.m_iMode = iMode;
			t.m_listBet.Add(bet);
		}
		Bet paid = bet;
		bet.m_iCoin = iPLC * 100;
		payment = NewPayment(account.m_szWallet, -bet.m_iCoin, () => { paid.m_bPaid = true; t.m_arrPool[paid.m_iMode] += paid.m_iCoin; });
		bet.m_szPaymentNo = payment.m_szNo;
		return 0;
	}

	public int BetComplete(Club club, Tournament t, int iMode, int[] arrPick, string szPaymentNo)
	{
		Bet bet = FindBet(t, club, t.m_iSeason, iMode);
		if (bet == null || !bet.m_bPaid || bet.m_szPaymentNo != szPaymentNo || arrPick.Length != 8)
			return (int)eILSServerErrorMessage.TournamentBettingComplete_WrongBetting;
		if (bet.m_bPlaced)
			return (int)eILSServerErrorMessage.TournamentBettingComplete_AlreadyBetting;
		bet.m_arrPick = arrPick;
		bet.m_bPlaced = true;
		return 0;
	}

	// the picks a bet wins with once its round is played, the pool of its mode shared by the winners' stakes
	void Settle(Tournament t)
	{
		for (int iMode = 1; iMode <= BET_MODES; iMode++)
		{
			int iWinStake = 0;
			List<Bet> listWin = new List<Bet>();
			foreach (Bet bet in t.m_listBet)
			{
				if (bet.m_iSeason != t.m_iSeason || bet.m_iMode != iMode || !bet.m_bPaid)
					continue;
				bet.m_iWin = 0;
				if (bet.m_bPlaced && IsHit(t, bet))
				{
					listWin.Add(bet);
					iWinStake += bet.m_iCoin;
				}
			}
			int iPool = t.m_arrPool[iMode] + t.m_arrCarryover[iMode];
			foreach (Bet bet in listWin)
				bet.m_iWin = (int)((long)iPool * bet.m_iCoin / iWinStake);
			if (listWin.Count > 0)
				t.m_arrPool[iMode] = t.m_arrCarryover[iMode] = 0;
			else
				t.m_arrPool[iMode] += t.m_arrCarryover[iMode];
		}
	}

	// a pick per match: 1 home, 2 away; a score pick: home's goal class as an even bit, away's as an odd bit
	public bool IsHit(Tournament t, Bet bet)
	{
		List<TourMatch> list = BetMatches(t, bet.m_iSeason, bet.m_iMode);
		TourMatch final = RoundMatches(t, bet.m_iSeason, 2)[0];
		switch (bet.m_iMode)
		{
			case 1:
			case 2:
				// the picked clubs of the round of 16: both finalists (quinella), the winner
				List<Club> listPick = new List<Club>();
				for (int i = 0; i < list.Count; i++)
				{
					if ((bet.m_arrPick[i] & 1) != 0) listPick.Add(list[i].m_home);
					if ((bet.m_arrPick[i] & 2) != 0) listPick.Add(list[i].m_away);
				}
				if (bet.m_iMode == 2)
					return listPick.Count == 1 && listPick[0] == final.Winner();
				return listPick.Count == 2 && listPick.Contains(final.m_home) && listPick.Contains(final.m_away);
			case 3:
			case 4:
				for (int i = 0; i < list.Count; i++)
				{
					if (bet.m_arrPick[i] != (list[i].Winner() == list[i].m_home ? 1 : 2))
						return false;
				}
				return true;
			default:
				for (int i = 0; i < list.Count; i++)
				{
					int iHome = Math.Min(list[i].m_iHomeScore / 2, 3), iAway = Math.Min(list[i].m_iAwayScore / 2, 3);
					if (bet.m_arrPick[i] != (1 << (2 * iHome)) + (1 << (2 * iAway + 1)))
						return false;
				}
				return true;
		}
	}

	// the winnings of a settled bet into the wallet, once
	public int BetReceive(Bet bet, string szWallet, out Payment transfer)
	{
		transfer = null;
		if (bet == null || !bet.m_bPlaced)
			return (int)eILSServerErrorMessage.TournamentAdjustmentRequest_WrongBetting;
		if (bet.m_bReceived)
			return (int)eILSServerErrorMessage.TournamentAdjustmentRequest_AlreadyReceiveHitPrice;
		if (bet.m_iWin <= 0)
			return (int)eILSServerErrorMessage.TournamentAdjustmentRequest_IsNotHit;
		if (!IsWalletAddress(szWallet))
			return (int)eILSServerErrorMessage.TournamentAdjustmentRequest_FailedTransferNo;
		bet.m_bReceived = true;
		transfer = NewPayment(szWallet, bet.m_iWin, null);
		return 0;
	}
	#endregion
}
