// Stand-in for the game server: the world's part of club management: the club name change right, the
// emblem and uniform tables, the social buildings (upgrades on the server clock, daily proceeds), the season
// histories and the player collection.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int SOCIAL_COUNT = 3;			// sponsor, stadium, staff (eILSClubSocial 1~3)
	public const int PROCEEDS_SEC = 86400;		// each building pays its Social table iAddmoney SP a day
	public const int COLLECTION_GRADES = 5;		// grades 1~5 of a player go into the collection

	public partial class Club
	{
		public bool m_bChangeName;			// a club name change is owned (Item 40011, type 61)
		public int[] m_arrSocial = new int[SOCIAL_COUNT];				// building levels
		public bool[] m_arrSocialUpgrade = new bool[SOCIAL_COUNT];		// an upgrade was started and not completed
		public DateTime[] m_arrSocialEnd = new DateTime[SOCIAL_COUNT];	// when it is done
		public DateTime m_dtProceeds;		// the proceeds are paid up to here
		// past seasons, eILSMSGDreamLeagueSeasonHistory / eILSMSGWorldRankingSeasonHistory rows, kept at a season's end
		public List<string[]> m_listDreamLeagueSeason = new List<string[]>();
		public List<string[]> m_listWorldRankingSeason = new List<string[]>();
		public Dictionary<int, int> m_mapCollection = new Dictionary<int, int>();	// license base id: bit i set = grade i+1 registered
	}

	Dictionary<int, sDataSocial> m_mapSocial;
	HashSet<int> m_setEmblem;				// type * 1000 + index of every Emblem row
	Dictionary<int, int> m_mapUniformSet;	// UniformSet index: its set type (eUniformSets)
	Dictionary<int, int> m_mapCollectionReward;	// license: the Player table's iCollectionRewardCount

	void ReadClubManageTables()
	{
		if (m_mapSocial != null)
			return;
		m_mapSocial = new Dictionary<int, sDataSocial>();
		ReadTable("Social", csv => {
			sDataSocial s = new sDataSocial();
			s.iLevel = csv.GetFieldToInt(0); s.iAddmoney = csv.GetFieldToInt(1); s.iCommission = csv.GetFieldToInt(2); s.iSecond = csv.GetFieldToInt(3);
			m_mapSocial[s.iLevel] = s;
		});
		m_setEmblem = new HashSet<int>();
		ReadTable("Emblem", csv => m_setEmblem.Add(csv.GetFieldToInt(0) * 1000 + csv.GetFieldToInt(1)));
		m_mapUniformSet = new Dictionary<int, int>();
		ReadTable("UniformSet", csv => m_mapUniformSet[csv.GetFieldToInt(0)] = csv.GetFieldToInt(1));
		m_mapCollectionReward = new Dictionary<int, int>();
		ReadTable("Player", csv => m_mapCollectionReward[csv.GetFieldToInt(0)] = csv.GetFieldToInt(21));
	}

	// the Social table's row of a level; iLevel 0 when the table has none
	public sDataSocial GetSocial(int iLevel)
	{
		ReadClubManageTables();
		sDataSocial social;
		m_mapSocial.TryGetValue(iLevel, out social);
		return social;
	}

	// an emblem of four parts (two digits each: BG, symbol, front, back) that the Emblem table has
	public bool IsEmblem(int iEmblem)
	{
		ReadClubManageTables();
		for (int i = 0; i < 4; i++, iEmblem /= 100)
		{
			if (!m_setEmblem.Contains((3 - i) * 1000 + iEmblem % 100))
				return false;
		}
		return iEmblem == 0;
	}

	// a uniform of three UniformSet indexes (home, away, keeper: three digits each) of their set types, home and away apart
	public bool IsUniform(int iUniform)
	{
		ReadClubManageTables();
		int[] arrSet = { iUniform / 1000000, iUniform / 1000 % 1000, iUniform % 1000 };
		for (int i = 0; i < arrSet.Length; i++)
		{
			int iType;
			if (!m_mapUniformSet.TryGetValue(arrSet[i], out iType) || iType != i)
				return false;
		}
		return arrSet[0] != arrSet[1];
	}

	public int CollectionReward(int iLicense)
	{
		ReadClubManageTables();
		int iCount;
		m_mapCollectionReward.TryGetValue(iLicense, out iCount);
		return iCount;
	}

	// the Item table's inventory items (types 27~29)
	public List<int> InventoryItems()
	{
		GetItemRow(0);
		List<int> list = new List<int>();
		foreach (ShopItem item in m_mapItemRow.Values)
		{
			if (item.m_iType >= 27 && item.m_iType <= 29)
				list.Add(item.m_iID);
		}
		return list;
	}

	#region Social buildings
	// seconds left of a running upgrade (0: done or none)
	public static int SocialCool(Club club, int iSocial)
	{
		return club.m_arrSocialUpgrade[iSocial] ? SecondsLeft(club.m_arrSocialEnd[iSocial]) : 0;
	}

	// pays each full day since the last payment the buildings' proceeds in SP
	public void PayProceeds(Club club)
	{
		if (club.m_dtProceeds == DateTime.MinValue)
		{
			club.m_dtProceeds = Now();
			return;
		}
		int iDays = (int)((Now() - club.m_dtProceeds).TotalSeconds / PROCEEDS_SEC);
		if (iDays <= 0)
			return;
		int iDaily = 0;
		for (int i = 0; i < SOCIAL_COUNT; i++)
			iDaily += GetSocial(club.m_arrSocial[i]).iAddmoney;
		club.m_iSP += iDays * iDaily;
		club.m_dtProceeds = club.m_dtProceeds.AddSeconds((double)iDays * PROCEEDS_SEC);
	}
	#endregion
}
