// Stand-in for the game server: its world in memory (accounts, clubs, their players, associations, chat,
// the running events), seeded from the game's own CSV tables (Resources/Table). It lives as long as the server.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	// rules of the server
	public const int CARD_BASE = 30;				// player cards a club may hold at level 1
	public const int CARD_PER_LEVEL = 1;			// more per club level
	public const int CABINET_BASE = 30;				// items in the cabinet
	public const int START_SP = 10000;
	public const int START_GP = 100;
	public const int MANNER_MAX = 100;
	public const int CONDITION_MAX = 100;
	public const int MATCH_POINT_SEC = 600;			// a match point comes back every 10 minutes
	public const int CONDITION_SEC = 180;			// a condition point every 3 minutes
	public const int WORLD_RANKING_POINT = 1000;	// rating of a club that starts in the world ranking
	public const int STYLE_BALANCED = 2;			// team instructions 0~4

	public partial class Account
	{
		public string m_szAccount;		// what the client sends back in the Account field
		public eILSLogin m_eLogin;
		public string m_szLoginID;		// dev name, device id, Google/Facebook/Welvatix user
		public string m_szPassword;
		public int m_iClubID;
		public string m_szLoginKey = string.Empty;
		public bool m_bBlock;
	}

	public partial class Player
	{
		public int m_iID;
		public int m_iLicense;
		public sDataPlayer m_data;		// the license's row of the Player table
		public int m_iGrade;
		public int m_iGradeExp;
		public string m_szName = string.Empty;	// own name, empty: the real player's
		public int m_iLevel = 1;
		public int m_iLevelExp;
		public int m_iEnhance;
		public int m_iFormation;		// eILSFormation slot
		public string m_szTactics = "0";	// own 18-digit tactics, else the team's
		public int m_iLock;
	}

	public partial class Club
	{
		public int m_iID;
		public string m_szName;
		public DateTime m_dtCreate;
		public string m_szIntroduce = string.Empty;
		public string m_szNation = string.Empty;	// unknown to this server (no address lookup)
		public int m_iLevel = 1;
		public int m_iExp;
		public int m_iMannerPoint = MANNER_MAX;
		public DateTime m_dtMannerCool;
		public int m_iAssociationID;
		public int m_iExpansionCard;
		public int m_iExpansionCabinet;
		public int m_iGP = START_GP;
		public int m_iSP = START_SP;
		public int m_iTP;
		public int m_iHP;
		public int m_iVIP;
		public int m_iMatchPoint;
		public DateTime m_dtMatchPoint;		// when the last match point came back
		public int m_iMatchPointItem;
		public int m_iCondition = CONDITION_MAX;
		public DateTime m_dtCondition;
		public int m_iConditionItem;
		public int m_iEmblem;
		public int m_iUniform;
		public int m_iAttack = STYLE_BALANCED;
		public int m_iDefense = STYLE_BALANCED;
		public int[] m_arrRole = new int[(int)eILSRollPos.Num];	// player ids: captain, striker, play maker, set pieces
		public int[] m_arrAlarm = new int[(int)eILSMSGMyClubAlarm.Num];
		public bool m_bReviewRewarded;
		public int m_iDailyCount;
		public DateTime m_dtDaily;
		public bool m_bDailyReward;			// today's reward was given at this login
		// seasons
		public int m_iLeagueID;				// 0: not yet in the dream league
		public int m_iLeagueGroup;
		public int[] m_arrLeague = new int[3];		// win, draw, lose this season
		public bool m_bWorldRankingJoin;
		public int m_iWorldRankingPoint = WORLD_RANKING_POINT;
		public int m_iWorldRankingPrevPoint;
		public int[] m_arrWorldRanking = new int[3];
		public int m_iChallengeArea;
		public int m_iChallengeCount;
		public int m_iChallengeMax;
		public int[] m_arrLastSeasonRank = new int[(int)eILSMSGLastSeasonRankInfo.Num - 1];	// as LastSeasonRankInfo after the club id
		public int m_iTournament512Win;
		public int m_iTournament1024Win;
		public List<Player> m_listPlayer = new List<Player>();
	}

	public partial class Association
	{
		public int m_iID;
		public string m_szName;
		public string m_szEmblem = string.Empty;
		public int m_iLeaderID;
		public int m_iSubLeaderID;
		public int m_iTotalContribution;
		public int m_iUseContribution;
		public int[] m_arrBuilding = new int[5];			// stadium, training center, ticket office, hall of fame, club office
		public DateTime[] m_arrBuildingEnd = new DateTime[5];	// their buffs run until
	}

	public class BuffEvent
	{
		public int m_iID;		// eILSBuffEventID
		public DateTime m_dtEnd;
		public int m_iAddValue;
	}

	// gates
	public bool m_bServerCheck;
	public int m_iVersion = 24;		// lowest packet version let in

	public Dictionary<string, Account> m_mapAccount = new Dictionary<string, Account>();
	public Dictionary<int, Club> m_mapClub = new Dictionary<int, Club>();
	public Dictionary<int, Association> m_mapAssociation = new Dictionary<int, Association>();
	public List<string[]> m_listChat = new List<string[]>();	// eILSMSGChat rows, by ChatID
	public Dictionary<string, int> m_mapWelvatixUSN = new Dictionary<string, int>();	// Welvatix user number by account
	public List<BuffEvent> m_listBuffEvent = new List<BuffEvent>();
	public DateTime m_dtArcadeEventEnd;
	public DateTime m_dtATeamEventEnd;
	public int[] m_arrPriceRate = new int[(int)eILSMSGPriceChangeInfo.Num];	// % of the usual price of each (PriceInfo)

	int m_iNextAccount = 1;
	int m_iNextClub = 1;
	int m_iNextPlayer = 1;

	// tables
	public Dictionary<int, sDataPlayer> m_mapPlayerTable = new Dictionary<int, sDataPlayer>();
	public List<sDataStarter> m_listStarter = new List<sDataStarter>();
	public Dictionary<int, sDataClubLevel> m_mapClubLevel = new Dictionary<int, sDataClubLevel>();
	public int m_iDailyDays;
	List<int[]> m_listEmblem = new List<int[]>();		// part, index of those a new club may have
	List<int[]> m_listUniform = new List<int[]>();		// set type, index

	public GameWorld()
	{
		for (int i = 0; i < m_arrPriceRate.Length; i++)
			m_arrPriceRate[i] = 100;
		ReadTable("Player", csv => {
			sDataPlayer p = new sDataPlayer();
			p.iID = csv.GetFieldToInt(0); p.iType = csv.GetFieldToInt(1); p.szName = csv.GetField(2);
			p.iRetire = csv.GetFieldToInt(3); p.iNation = csv.GetFieldToInt(4); p.iLevel = csv.GetFieldToInt(5);
			p.iNo = csv.GetFieldToInt(6); p.iHeight = csv.GetFieldToInt(7); p.iWeight = csv.GetFieldToInt(8);
			p.iAge = csv.GetFieldToInt(9); p.iPosition = csv.GetFieldToInt(10); p.iRace = csv.GetFieldToInt(11);
			p.iAttack = csv.GetFieldToInt(12); p.iDefense = csv.GetFieldToInt(13); p.iDribble = csv.GetFieldToInt(14);
			p.iPass = csv.GetFieldToInt(15); p.iStr = csv.GetFieldToInt(16); p.iTech = csv.GetFieldToInt(17);
			p.iTeam = csv.GetFieldToInt(18); p.iGoalKeeper = csv.GetFieldToInt(19);
			m_mapPlayerTable[p.iID] = p;
		});
		ReadTable("StarterDeck", csv => {
			sDataStarter s = new sDataStarter();
			s.iID = csv.GetFieldToInt(0); s.iSet = csv.GetFieldToInt(1); s.iLicense = csv.GetFieldToInt(2);
			s.iPosition = csv.GetFieldToInt(3); s.iFormation = csv.GetFieldToInt(4);
			if (s.iID > 0) m_listStarter.Add(s);
		});
		ReadTable("ClubLevel", csv => {
			sDataClubLevel c = new sDataClubLevel();
			c.iLevel = csv.GetFieldToInt(0); c.iStamina = csv.GetFieldToInt(1); c.iCondiCooltime = csv.GetFieldToInt(2);
			c.iEXP = csv.GetFieldToInt(3); c.iSocialLevelLimit = csv.GetFieldToInt(4);
			m_mapClubLevel[c.iLevel] = c;
		});
		ReadTable("Reward_Daily", csv => { if (csv.GetFieldToInt(0) > 0) m_iDailyDays++; });
		ReadTable("Emblem", csv => {
			if (IsCreateRelease(csv.GetField(4))) m_listEmblem.Add(new int[] { csv.GetFieldToInt(0), csv.GetFieldToInt(1) });
		});
		ReadTable("UniformSet", csv => {
			if (IsCreateRelease(csv.GetField(6))) m_listUniform.Add(new int[] { csv.GetFieldToInt(1), csv.GetFieldToInt(0) });
		});
	}

	void ReadTable(string szName, Action<ILSCSV> read)
	{
		ILSCSV csv = new ILSCSV(true);
		if (!csv.Open(szName, true))
		{
			Console.WriteLine("table {0} not found", szName);
			return;
		}
		while (csv.ReadLine())
			read(csv);
		csv.Close();
	}

	// emblems and uniforms a club has from its creation
	static bool IsCreateRelease(string szRelease)
	{
		return szRelease == "Nation" || szRelease == "CreateClub";
	}

	public static DateTime Now() { return DateTime.Now; }

	// whole seconds left until dt, 0 when past
	public static int SecondsLeft(DateTime dt)
	{
		double dSec = (dt - Now()).TotalSeconds;
		return dSec > 0 ? (int)Math.Ceiling(dSec) : 0;
	}

	// the seasons run by the week
	public static int SeasonYear() { return System.Globalization.ISOWeek.GetYear(Now()); }
	public static int SeasonRound() { return System.Globalization.ISOWeek.GetWeekOfYear(Now()); }

	#region Accounts
	public Account FindAccount(eILSLogin eLogin, string szLoginID)
	{
		foreach (Account account in m_mapAccount.Values)
		{
			if (account.m_eLogin == eLogin && account.m_szLoginID == szLoginID)
				return account;
		}
		return null;
	}

	public Account NewAccount(eILSLogin eLogin, string szLoginID, string szPassword)
	{
		Account account = new Account();
		account.m_szAccount = (m_iNextAccount++).ToString();
		account.m_eLogin = eLogin;
		account.m_szLoginID = szLoginID;
		account.m_szPassword = szPassword;
		m_mapAccount.Add(account.m_szAccount, account);
		return account;
	}

	// a new login key: requests with the one before answer DuplicateLogin
	public void Login(Account account)
	{
		account.m_szLoginKey = Guid.NewGuid().ToString("N");
	}
	#endregion

	#region Clubs
	public Club FindClub(string szName)
	{
		foreach (Club club in m_mapClub.Values)
		{
			if (string.Equals(club.m_szName, szName, StringComparison.OrdinalIgnoreCase))
				return club;
		}
		return null;
	}

	public Club GetClub(int iClubID)
	{
		Club club;
		m_mapClub.TryGetValue(iClubID, out club);
		return club;
	}

	// a new club with the players of a starter deck in the deck's formation slots; null for a deck the table doesn't have
	public Club CreateClub(Account account, string szName, int iStarterSet)
	{
		List<sDataStarter> listDeck = new List<sDataStarter>();
		foreach (sDataStarter s in m_listStarter)
		{
			if (s.iSet == iStarterSet && m_mapPlayerTable.ContainsKey(s.iLicense))
				listDeck.Add(s);
		}
		if (listDeck.Count == 0)
			return null;

		Club club = new Club();
		club.m_iID = m_iNextClub++;
		club.m_szName = szName;
		club.m_dtCreate = Now();
		club.m_iMatchPoint = GetClubLevel(1).iStamina;
		club.m_dtMatchPoint = club.m_dtCondition = club.m_dtMannerCool = Now();
		club.m_arrAlarm[(int)eILSMSGMyClubAlarm.Tutorial] = 1;

		Random rand = new Random(club.m_iID);
		int[] arrEmblem = new int[4];
		for (int i = 0; i < 4; i++)
			arrEmblem[i] = PickRelease(m_listEmblem, i, rand);
		club.m_iEmblem = ((arrEmblem[0] * 100 + arrEmblem[1]) * 100 + arrEmblem[2]) * 100 + arrEmblem[3];
		club.m_iUniform = (PickRelease(m_listUniform, (int)eUniformSets.Home, rand) * 1000 + PickRelease(m_listUniform, (int)eUniformSets.Away, rand)) * 1000
			+ PickRelease(m_listUniform, (int)eUniformSets.GK, rand);

		foreach (sDataStarter s in listDeck)
		{
			Player player = NewPlayer(s.iLicense);
			player.m_iFormation = s.iFormation;
			club.m_listPlayer.Add(player);
		}
		SetRoles(club);
		GiveStartEquipment(club);

		account.m_iClubID = club.m_iID;
		m_mapClub.Add(club.m_iID, club);
		return club;
	}

	static int PickRelease(List<int[]> list, int iType, Random rand)
	{
		List<int> listIndex = new List<int>();
		foreach (int[] arr in list)
		{
			if (arr[0] == iType)
				listIndex.Add(arr[1]);
		}
		return listIndex.Count > 0 ? listIndex[rand.Next(listIndex.Count)] : 0;
	}

	public Player NewPlayer(int iLicense)
	{
		Player player = new Player();
		player.m_iID = m_iNextPlayer++;
		player.m_iLicense = iLicense;
		player.m_data = m_mapPlayerTable[iLicense];
		player.m_iGrade = iLicense / 10000;
		player.m_iFormation = (int)eILSFormation.Reserve;
		GiveSkills(player);
		return player;
	}

	// the set-piece roles to the starting players best at them: captain by teamwork, striker by attack,
	// play maker by pass, throw-ins by strength, free kicks by technique, corners by pass
	public void SetRoles(Club club)
	{
		int[] arrStat = { 6, 0, 3, 4, 4, 5, 5, 3, 3 };
		for (int i = 0; i < arrStat.Length; i++)
		{
			bool bSecond = (i == 4 || i == 6 || i == 8);
			Player best = null, second = null;
			foreach (Player player in club.m_listPlayer)
			{
				if (player.m_iFormation <= (int)eILSFormation.GK || player.m_iFormation >= (int)eILSFormation.Sub0)
					continue;
				if (best == null || GetStat(player, arrStat[i]) > GetStat(best, arrStat[i]))
				{
					second = best;
					best = player;
				}
				else if (second == null || GetStat(player, arrStat[i]) > GetStat(second, arrStat[i]))
				{
					second = player;
				}
			}
			Player role = (bSecond && second != null) ? second : best;
			club.m_arrRole[i] = role != null ? role.m_iID : 0;
		}
	}

	// current abilities (attack, defense, dribble, pass, strength, technique, teamwork, goalkeeper) with the level's growth
	public static float GetStat(Player player, int iStat)
	{
		sDataPlayer d = player.m_data;
		float[] arrBase = { d.iAttack, d.iDefense, d.iDribble, d.iPass, d.iStr, d.iTech, d.iTeam, d.iGoalKeeper };
		float[] arrGrowth = new float[8];
		ILSGlobal.GetPlayerLevelupStats(ref arrGrowth, d.iType, d.iPosition, player.m_iLevel);
		if (arrBase[iStat] == 0)
			return 0;
		return arrBase[iStat] + arrGrowth[iStat];
	}

	public sDataClubLevel GetClubLevel(int iLevel)
	{
		sDataClubLevel level;
		m_mapClubLevel.TryGetValue(iLevel, out level);
		return level;
	}

	// match and condition points come back with time; the cool is the seconds to the next one (0 when full)
	public void Refill(Club club, out int iMatchCool, out int iConditionCool)
	{
		int iMatchMax = GetClubLevel(club.m_iLevel).iStamina;
		iMatchCool = Refill(ref club.m_iMatchPoint, ref club.m_dtMatchPoint, iMatchMax, MATCH_POINT_SEC);
		iConditionCool = Refill(ref club.m_iCondition, ref club.m_dtCondition, CONDITION_MAX, CONDITION_SEC);
	}

	static int Refill(ref int iPoint, ref DateTime dtLast, int iMax, int iSec)
	{
		DateTime dtNow = Now();
		if (iPoint >= iMax)
		{
			dtLast = dtNow;
			return 0;
		}
		int iCount = (int)((dtNow - dtLast).TotalSeconds / iSec);
		iPoint = Math.Min(iMax, iPoint + iCount);
		dtLast = dtLast.AddSeconds(iCount * iSec);
		return iPoint >= iMax ? 0 : SecondsLeft(dtLast.AddSeconds(iSec));
	}

	// the first login of a day moves the daily check on (over the Reward_Daily days) and gives that day's reward
	public void CheckDaily(Club club)
	{
		club.m_bDailyReward = false;
		if (club.m_dtDaily.Date == Now().Date)
			return;
		club.m_dtDaily = Now();
		club.m_iDailyCount = (m_iDailyDays > 0) ? club.m_iDailyCount % m_iDailyDays + 1 : club.m_iDailyCount + 1;
		club.m_bDailyReward = true;
		PayDaily(club);
	}
	#endregion

	#region Ranks
	// dream league rank in the club's group by points (3 a win, 2 a draw, 1 a loss, as ILSCtrlItemDSLeagueClub shows them); 0 outside the league
	public int LeagueRank(Club club)
	{
		if (club.m_iLeagueID == 0)
			return 0;
		int iRank = 1;
		foreach (Club other in m_mapClub.Values)
		{
			if (other.m_iLeagueID == club.m_iLeagueID && other.m_iLeagueGroup == club.m_iLeagueGroup && LeaguePoint(other) > LeaguePoint(club))
				iRank++;
		}
		return iRank;
	}

	static int LeaguePoint(Club club) { return club.m_arrLeague[0] * 3 + club.m_arrLeague[1] * 2 + club.m_arrLeague[2]; }

	// world ranking place by rating among the clubs that joined; 0 if not joined
	public int WorldRankingRank(Club club)
	{
		if (!club.m_bWorldRankingJoin)
			return 0;
		int iRank = 1;
		foreach (Club other in m_mapClub.Values)
		{
			if (other.m_bWorldRankingJoin && other.m_iWorldRankingPoint > club.m_iWorldRankingPoint)
				iRank++;
		}
		return iRank;
	}

	// challenge place by the highest count, in the club's area or over all areas; 0 outside
	public int ChallengeRank(Club club, bool bArea)
	{
		if (club.m_iChallengeArea == 0)
			return 0;
		int iRank = 1;
		foreach (Club other in m_mapClub.Values)
		{
			if (other.m_iChallengeArea != 0 && (!bArea || other.m_iChallengeArea == club.m_iChallengeArea) && other.m_iChallengeMax > club.m_iChallengeMax)
				iRank++;
		}
		return iRank;
	}
	#endregion
}
