// Stand-in for the game server: the world's part of the ranked modes: the rival clubs it holds to play
// against, the world ranking's points, records and match history, and what a ranked match's result moves.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int WORLD_RANKING_LEVEL = 5;		// club level the world ranking opens at
	public const int WORLD_RANKING_DAILY = 15;		// matches a day
	public const int WORLD_RANKING_WIN = 20;		// points a win moves, before the rating gap
	public const int RIVALS = 6;

	public class MatchHistory
	{
		public int m_iClubID;
		public string m_szClubName;
		public int m_iMyScore;
		public int m_iOppScore;
		public DateTime m_dtTime;
	}

	public partial class Player
	{
		public int[] m_arrSeasonRecord = new int[6];	// dream league matches, goals, assists; the same in the world ranking
	}

	public partial class Club
	{
		public int m_iWorldRankingToday;			// matches played today
		public DateTime m_dtWorldRankingDay;
		public int[] m_arrWorldRankingGoal = new int[2];	// scored, conceded
		public List<MatchHistory> m_listWorldRankingHistory = new List<MatchHistory>();
		public bool m_bRival;						// a club of the world's own
		public int[] m_arrLeagueGoal = new int[2];	// dream league: scored, conceded
		public Dictionary<int, int> m_mapLeagueResult = new Dictionary<int, int>();	// opponent: 2 won, 3 drawn, 4 lost this season
		public int m_iChallengeWin;					// challenge wins this season
	}

	List<int> m_listChallengeArea;

	bool m_bRivals;

	// the clubs of the world's own, in the world ranking with ratings around the start (made on first need)
	public void EnsureRivals()
	{
		if (m_bRivals)
			return;
		m_bRivals = true;
		string[] arrName = { "Northfield", "Redwood", "Harbor City", "Ironbridge", "Lakeside", "Stonegate" };
		for (int i = 0; i < RIVALS; i++)
		{
			Account account = NewAccount(eILSLogin.Dev, "rival" + i, Guid.NewGuid().ToString("N"));
			Club club = CreateClub(account, arrName[i] + " FC", 1 + i % 3);
			if (club == null)
				continue;
			club.m_bRival = true;
			club.m_iLevel = 3 + i * 2;
			club.m_bWorldRankingJoin = true;
			club.m_iWorldRankingPoint = WORLD_RANKING_POINT - 150 + i * 60;
			club.m_iLeagueID = new int[] { 1, 1, 1, 1, 6, 7 }[i];		// the rookie league's group 1; the last two in leagues 6 and 7
			club.m_iLeagueGroup = 1;
			foreach (Player player in club.m_listPlayer)
				player.m_iLevel = club.m_iLevel;
		}
	}

	public int WorldRankingToday(Club club)
	{
		if (club.m_dtWorldRankingDay.Date != Now().Date)
		{
			club.m_dtWorldRankingDay = Now();
			club.m_iWorldRankingToday = 0;
		}
		return club.m_iWorldRankingToday;
	}

	// the joined club nearest in rating, not the club itself; null: none
	public Club FindWorldRankingOpponent(Club club)
	{
		EnsureRivals();
		Club best = null;
		foreach (Club other in m_mapClub.Values)
		{
			if (other == club || !other.m_bWorldRankingJoin)
				continue;
			if (best == null || Math.Abs(other.m_iWorldRankingPoint - club.m_iWorldRankingPoint) < Math.Abs(best.m_iWorldRankingPoint - club.m_iWorldRankingPoint))
				best = other;
		}
		return best;
	}

	// a world ranking result: the points move by the outcome and the rating gap, the opponent's the other way; both clubs' goals
	public void EndWorldRankingMatch(Club club, Club opponent, int iMyScore, int iOppScore)
	{
		int iOutcome = iMyScore > iOppScore ? 0 : (iMyScore == iOppScore ? 1 : 2);
		int iGap = opponent != null ? opponent.m_iWorldRankingPoint - club.m_iWorldRankingPoint : 0;
		int iMove = new int[] { WORLD_RANKING_WIN, 0, -WORLD_RANKING_WIN }[iOutcome] + Math.Max(-10, Math.Min(10, iGap / 20));
		if (iOutcome == 2)
			iMove = Math.Min(-1, iMove);
		club.m_iWorldRankingPrevPoint = club.m_iWorldRankingPoint;
		club.m_iWorldRankingPoint = Math.Max(0, club.m_iWorldRankingPoint + iMove);
		club.m_arrWorldRanking[iOutcome]++;
		club.m_arrWorldRankingGoal[0] += iMyScore;
		club.m_arrWorldRankingGoal[1] += iOppScore;
		WorldRankingToday(club);
		club.m_iWorldRankingToday++;
		MatchHistory history = new MatchHistory();
		history.m_iClubID = opponent != null ? opponent.m_iID : 0;
		history.m_szClubName = opponent != null ? opponent.m_szName : string.Empty;
		history.m_iMyScore = iMyScore;
		history.m_iOppScore = iOppScore;
		history.m_dtTime = Now();
		club.m_listWorldRankingHistory.Insert(0, history);
		if (opponent != null)
		{
			opponent.m_iWorldRankingPoint = Math.Max(0, opponent.m_iWorldRankingPoint - iMove);
			opponent.m_arrWorldRanking[2 - iOutcome]++;
			opponent.m_arrWorldRankingGoal[0] += iOppScore;
			opponent.m_arrWorldRankingGoal[1] += iMyScore;
		}
	}

	// a dream league result: the table of both clubs and the pairing's state
	public void EndLeagueMatch(Club club, Club opponent, int iMyScore, int iOppScore)
	{
		int iOutcome = iMyScore > iOppScore ? 0 : (iMyScore == iOppScore ? 1 : 2);
		club.m_arrLeague[iOutcome]++;
		club.m_arrLeagueGoal[0] += iMyScore;
		club.m_arrLeagueGoal[1] += iOppScore;
		if (opponent == null)
			return;
		club.m_mapLeagueResult[opponent.m_iID] = 2 + iOutcome;
		opponent.m_mapLeagueResult[club.m_iID] = 4 - iOutcome;
		opponent.m_arrLeague[2 - iOutcome]++;
		opponent.m_arrLeagueGoal[0] += iOppScore;
		opponent.m_arrLeagueGoal[1] += iMyScore;
	}

	// the challenge's areas (Infinity table)
	public List<int> ChallengeAreas()
	{
		if (m_listChallengeArea == null)
		{
			m_listChallengeArea = new List<int>();
			ReadTable("Infinity", csv => m_listChallengeArea.Add(csv.GetFieldToInt(0)));
		}
		return m_listChallengeArea;
	}

	// an area of the club's level band (ILSGlobal.m_challengeGroupLvLimit); false: not one
	public bool JoinChallengeArea(Club club, int iArea)
	{
		int iGroup = iArea / 10;
		if (!ChallengeAreas().Contains(iArea) || iGroup < 1 || iGroup > 4
			|| club.m_iLevel < ILSGlobal.m_challengeGroupLvLimit[iGroup - 1] || club.m_iLevel >= ILSGlobal.m_challengeGroupLvLimit[iGroup])
			return false;
		club.m_iChallengeArea = iArea;
		club.m_iChallengeCount = 0;
		return true;
	}

	// another club of the area to play, else null: the area's AI team
	public Club FindChallengeOpponent(Club club)
	{
		foreach (Club other in m_mapClub.Values)
		{
			if (other != club && other.m_iChallengeArea == club.m_iChallengeArea)
				return other;
		}
		return null;
	}

	// a challenge result: a win extends the streak (and the best), anything else ends it
	public void EndChallengeMatch(Club club, int iMyScore, int iOppScore)
	{
		if (iMyScore > iOppScore)
		{
			club.m_iChallengeWin++;
			club.m_iChallengeCount++;
			club.m_iChallengeMax = Math.Max(club.m_iChallengeMax, club.m_iChallengeCount);
		}
		else
			club.m_iChallengeCount = 0;
	}

	// the season record of the players who played a dream league or world ranking match (ids, goals, assists)
	public void RecordPlayers(Club club, eILSMatchType eType, int[] arrID, int[] arrGoal, int[] arrAssist)
	{
		int iBase = eType == eILSMatchType.DreamLeague ? 0 : (eType == eILSMatchType.WorldRanking ? 3 : -1);
		if (iBase < 0)
			return;
		for (int i = 0; i < arrID.Length; i++)
		{
			foreach (Player player in club.m_listPlayer)
			{
				if (player.m_iID != arrID[i])
					continue;
				player.m_arrSeasonRecord[iBase]++;
				player.m_arrSeasonRecord[iBase + 1] += i < arrGoal.Length ? arrGoal[i] : 0;
				player.m_arrSeasonRecord[iBase + 2] += i < arrAssist.Length ? arrAssist[i] : 0;
			}
		}
	}
}
