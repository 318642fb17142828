// Stand-in for the game server: the equipment cabinet's world: what an equipment is, where it is worn,
// the sockets of a player's slots, and the rules of upgrading, selling, wearing, combining and sockets.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int EQUIP_SLOTS = 3;		// upper, lower, shoes (eILSMSGCabinet.WearType)
	public const int EQUIP_LEVEL_MAX = 10;
	public const int SOCKET_REMOVE_SP = 50;	// ILSCtrlPopupSocketInfo's cost
	public const int ITEM_SOCKET_EXPANSION = 101;
	public const int ITEM_EQUIP_GUARANTEE = 103;
	public const int ITEM_START_EQUIP = 2011;	// a new club's equipment, one for each slot (the wear tutorial needs it)

	public partial class Equipment
	{
		public int m_iType;			// eCabinetItemType: the Item table's equipment type - 10
		public int m_iWearType;
		public int m_iPosType;		// eILSPosition
		public int m_iGrade;
		public int m_iLevel;		// reinforce +n
		public int m_iLevelFail;	// failed reinforces
	}

	public partial class Player
	{
		public Equipment[] m_arrEquip = new Equipment[EQUIP_SLOTS];		// worn, by wear type
		public int[] m_arrEquipSocket = { -1, -1, -1 };		// socket level of each slot, -1: closed
	}

	Random m_randEquip = new Random(6);

	// the rolls of an equipment item of the Item table (type 11~13; G3~G4 the grades), false for another item
	public bool RollEquipment(Equipment equip)
	{
		ShopItem item = GetItemRow(equip.m_iItemID);
		if (item == null || item.m_iType < 11 || item.m_iType > 13)
			return false;
		equip.m_iType = item.m_iType - 10;
		equip.m_iGrade = m_randEquip.Next(Math.Max(1, item.m_arrG[2]), Math.Max(item.m_arrG[2], item.m_arrG[3]) + 1);
		equip.m_iWearType = m_randEquip.Next(EQUIP_SLOTS);
		equip.m_iPosType = m_randEquip.Next(4);
		return true;
	}

	public void GiveStartEquipment(Club club)
	{
		for (int i = 0; i < EQUIP_SLOTS; i++)
		{
			Equipment equip = NewEquipment(club, ITEM_START_EQUIP);
			equip.m_iWearType = i;
		}
	}

	public Equipment FindEquipment(Club club, int iID)
	{
		foreach (Equipment equip in club.m_listEquip)
		{
			if (equip.m_iID == iID)
				return equip;
		}
		return null;
	}

	public Player FindPlayer(Club club, int iID)
	{
		foreach (Player player in club.m_listPlayer)
		{
			if (player.m_iID == iID)
				return player;
		}
		return null;
	}

	public int CabinetMax(Club club) { return CABINET_BASE + club.m_iExpansionCabinet; }

	// a reinforce for its SP (guaranteed with item 103 when asked); the result 0 or the error code's offset,
	// bSuccess whether the level went up (a level n+1 succeeds with 100 - 10n %)
	public int UpgradeEquipment(Club club, Equipment equip, bool bGuarantee, out bool bSuccess)
	{
		bSuccess = false;
		if (equip.m_iLevel >= EQUIP_LEVEL_MAX)
			return 1;
		int iCost = ILSGlobal.m_cabinetUpgradeSP[equip.m_iLevel + 1];
		if (club.m_iSP < iCost)
			return 2;
		club.m_iSP -= iCost;
		int iHave;
		club.m_mapInventory.TryGetValue(ITEM_EQUIP_GUARANTEE, out iHave);
		if (bGuarantee && iHave > 0)
		{
			club.m_mapInventory[ITEM_EQUIP_GUARANTEE] = iHave - 1;
			bSuccess = true;
		}
		else
			bSuccess = m_randEquip.Next(100) < 100 - equip.m_iLevel * 10;
		if (bSuccess)
			equip.m_iLevel++;
		else
			equip.m_iLevelFail++;
		return 0;
	}

	// sells the cabinet's equipment items of grade iGrade or lower (as ILSCtrlPopupCabinetSell counts them); the SP paid
	public int SellEquipmentGrade(Club club, int iGrade)
	{
		int iSP = 0;
		for (int i = club.m_listEquip.Count - 1; i >= 0; i--)
		{
			Equipment equip = club.m_listEquip[i];
			if (equip.m_iType == (int)eCabinetItemType.Equip && equip.m_iGrade <= iGrade)
			{
				iSP += ILSGlobal.m_cabinetSellSP[equip.m_iGrade];
				club.m_listEquip.RemoveAt(i);
			}
		}
		club.m_iSP += iSP;
		return iSP;
	}

	// puts a cabinet item on its slot of the player; what was worn there goes back to the cabinet
	public void WearEquipment(Club club, Player player, Equipment equip)
	{
		club.m_listEquip.Remove(equip);
		if (player.m_arrEquip[equip.m_iWearType] != null)
			club.m_listEquip.Add(player.m_arrEquip[equip.m_iWearType]);
		player.m_arrEquip[equip.m_iWearType] = equip;
	}

	// two items of one type and grade (and their SP) make one: the same type, a random slot and position, the grade or
	// one higher (half the time, below SS); two +10 items keep the level
	public Equipment CombineEquipment(Club club, Equipment equip1, Equipment equip2)
	{
		club.m_iSP -= ILSGlobal.m_itemCombineSP[equip1.m_iGrade];
		club.m_listEquip.Remove(equip1);
		club.m_listEquip.Remove(equip2);
		Equipment equip = NewEquipment(club, equip1.m_iItemID);
		equip.m_iType = equip1.m_iType;
		equip.m_iGrade = equip1.m_iGrade + (equip1.m_iGrade < 5 && m_randEquip.Next(2) == 0 ? 1 : 0);
		equip.m_iLevel = (equip1.m_iLevel == EQUIP_LEVEL_MAX && equip2.m_iLevel == EQUIP_LEVEL_MAX) ? EQUIP_LEVEL_MAX : 0;
		return equip;
	}

	// a socket level up to the player grade's most, for its SP; level n+1 succeeds with 100 - 20n %
	public bool EnhanceSocket(Club club, int[] arrSocket, int iSlot)
	{
		int iSocket = arrSocket[iSlot];
		club.m_iSP -= ILSGlobal.m_socketEnchanceSP[iSocket + 1];
		if (m_randEquip.Next(100) >= 100 - iSocket * 20)
			return false;
		arrSocket[iSlot] = iSocket + 1;
		return true;
	}
}
