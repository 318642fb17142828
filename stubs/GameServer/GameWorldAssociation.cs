// Stand-in for the game server: the associations of the world, their members' contributions and their rules
// (found, join, leave, level, buildings and buffs), by the Association* tables.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int ASSOCIATION_FOUND_LEVEL = 30;		// as ILSCtrlPopupAssosiationFound lets found
	public const int ASSOCIATION_FOUND_SP = 1000000;
	public const int ASSOCIATION_JOIN_LEVEL = 20;		// as ILSCtrlPopupClubInfo lets ask to join
	public const int ASSOCIATION_RENAME = 100;			// contribution, as ILSCtrlPopupAssosiationChangeName
	public const int ASSOCIATION_ATTENDANCE = 10;		// contribution of a day's attendance
	public const int ASSOCIATION_BUILDING_MAX = 60;
	// the donations of ILSCtrlPopupAssosiationDonation: SP or GP paid, contribution and auto match tickets got
	public static readonly int[] ASSOCIATION_DONATION_SP = { 10000, 50000, 0 };
	public static readonly int[] ASSOCIATION_DONATION_GP = { 0, 0, 100 };
	public static readonly int[] ASSOCIATION_DONATION_CONTRIBUTION = { 10, 50, 200 };
	public static readonly int[] ASSOCIATION_DONATION_TICKET = { 5, 25, 100 };
	public const int ITEM_AUTO_MATCH = 102;
	public const int SHOP_ASSOCIATION = 8;		// the association shop's category in the Item table

	public partial class Association
	{
		public int m_iLevel = 1;
		public string m_szFounderName;
		public DateTime m_dtCreate;
		public string m_szNotice = string.Empty;
		public string m_szIntroduce = string.Empty;
		public List<int> m_listMember = new List<int>();	// club ids, the leader first
	}

	public partial class Club
	{
		public int m_iContributionTotal;	// what the club gave its association
		public int m_iContributionUse;		// what it spent in the association's shop
		public DateTime m_dtDonation;		// the day of its last donation
		public DateTime m_dtAttendance;		// the day of its last attendance
	}

	int m_iNextAssociation = 1;
	Dictionary<int, int[]> m_mapAssociationLevel;		// level: level-up contribution, member limit
	Dictionary<int, int[]> m_mapBuildingLevel;			// level: upgrade contribution of each building
	Dictionary<int, int[]> m_mapBuildingBuffFund;		// member count: buff contribution of each building

	public Association FindAssociation(string szName)
	{
		foreach (Association association in m_mapAssociation.Values)
		{
			if (string.Equals(association.m_szName, szName, StringComparison.OrdinalIgnoreCase))
				return association;
		}
		return null;
	}

	public Association NewAssociation(Club leader, string szName)
	{
		Association association = new Association();
		association.m_iID = m_iNextAssociation++;
		association.m_szName = szName;
		association.m_szFounderName = leader.m_szName;
		association.m_dtCreate = Now();
		association.m_iLeaderID = leader.m_iID;
		m_mapAssociation[association.m_iID] = association;
		JoinAssociation(association, leader);
		return association;
	}

	public void JoinAssociation(Association association, Club club)
	{
		club.m_iAssociationID = association.m_iID;
		club.m_iContributionTotal = 0;
		club.m_iContributionUse = 0;
		association.m_listMember.Add(club.m_iID);
	}

	public void LeaveAssociation(Association association, Club club)
	{
		club.m_iAssociationID = 0;
		association.m_listMember.Remove(club.m_iID);
		if (association.m_iSubLeaderID == club.m_iID)
			association.m_iSubLeaderID = 0;
	}

	public bool IsAssociationFull(Association association)
	{
		return association.m_listMember.Count >= AssociationLevelRow(association.m_iLevel)[1];
	}

	public int AssociationFund(Association association)
	{
		return association.m_iTotalContribution - association.m_iUseContribution;
	}

	// the AssociationLevel row of a level: level-up contribution, member limit (10 members past the table)
	public int[] AssociationLevelRow(int iLevel)
	{
		if (m_mapAssociationLevel == null)
		{
			m_mapAssociationLevel = new Dictionary<int, int[]>();
			ReadTable("AssociationLevel", csv => m_mapAssociationLevel[csv.GetFieldToInt(0)] = new int[] { csv.GetFieldToInt(1), csv.GetFieldToInt(2) });
		}
		int[] arr;
		return m_mapAssociationLevel.TryGetValue(iLevel, out arr) ? arr : new int[] { 0, 10 };
	}

	// contribution to bring building iBuilding (0~4) to iLevel; 0: no such level
	public int BuildingUpgradeCost(int iBuilding, int iLevel)
	{
		if (m_mapBuildingLevel == null)
			m_mapBuildingLevel = ReadParams("AssociationBuildingLevel");
		int[] arr;
		return m_mapBuildingLevel.TryGetValue(iLevel, out arr) ? arr[iBuilding] : 0;
	}

	// contribution of a day of building iBuilding's buff for an association of so many members
	public int BuildingBuffCost(int iBuilding, int iMemberCount)
	{
		if (m_mapBuildingBuffFund == null)
			m_mapBuildingBuffFund = ReadParams("AssociationBuildingBuffFund");
		int[] arr;
		return m_mapBuildingBuffFund.TryGetValue(iMemberCount, out arr) ? arr[iBuilding] : 0;
	}

	// the Item table's association shop, paid with contribution
	public List<ShopItem> AssociationShopItems()
	{
		GetItemRow(0);
		List<ShopItem> list = new List<ShopItem>();
		foreach (ShopItem item in m_mapItemRow.Values)
		{
			if (item.m_iCategory == SHOP_ASSOCIATION)
				list.Add(item);
		}
		return list;
	}

	Dictionary<int, int[]> ReadParams(string szTable)
	{
		Dictionary<int, int[]> map = new Dictionary<int, int[]>();
		ReadTable(szTable, csv => {
			int[] arr = new int[5];
			for (int i = 0; i < arr.Length; i++)
				arr[i] = csv.GetFieldToInt(i + 1);
			map[csv.GetFieldToInt(0)] = arr;
		});
		return map;
	}
}
