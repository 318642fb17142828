// Stand-in for the game server: the answers of equipment cabinet from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddCabinetHandlers()
	{
		m_mapHandler[eILSMessage.CabinetList] = (req, answer) => {
			answer.Set("ClubInfo", ClubInfoRow(req.MyClub()));
			answer.SetList("CabinetList", CabinetRows(req.MyClub().m_listEquip));
			answer.SetList("PlayerList", PlayerRows(req.MyClub()));
		};
		// P0 item, P1 1: use a reinforce guarantee; Param 0: it went up, 1: it failed
		m_mapHandler[eILSMessage.UpgradeEquipment] = (req, answer) => {
			GameWorld.Equipment equip = MyEquipment(req, req.PInt(0));
			Upgrade(req, answer, equip, req.PInt(1) == 1);
		};
		// P0 player, P1 slot, P2 guarantee
		m_mapHandler[eILSMessage.PlayerUpgradeEquipment] = (req, answer) => {
			GameWorld.Equipment equip = MyPlayer(req, req.PInt(0)).m_arrEquip[Slot(req.PInt(1))];
			if (equip == null)
				throw new FormatException("nothing worn");
			Upgrade(req, answer, equip, req.PInt(2) == 1);
		};
		m_mapHandler[eILSMessage.SellEquipment] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Equipment equip = m_world.FindEquipment(club, req.PInt(0));
			if (equip == null)
			{
				if (WornBy(club, req.PInt(0)) == null)
					throw new FormatException("no such item");
				answer.Refuse(eILSServerErrorMessage.SellEquipment_WearEquipmentIsNotSell);
				return;
			}
			club.m_listEquip.Remove(equip);
			club.m_iSP += ILSGlobal.m_cabinetSellSP[equip.m_iGrade];
		};
		// Param: the SP paid
		m_mapHandler[eILSMessage.SellEquipmentGrade] = (req, answer) => {
			int iCount = req.MyClub().m_listEquip.Count;
			int iSP = m_world.SellEquipmentGrade(req.MyClub(), req.PInt(0));
			if (req.MyClub().m_listEquip.Count == iCount)
				answer.Refuse(eILSServerErrorMessage.SellEquipmentGrade_IsNotEquipmentGrade);
			answer.m_iParam = iSP;
		};
		// P0 player, P1 item, P2 slot
		m_mapHandler[eILSMessage.WearEquipment] = (req, answer) => {
			GameWorld.Player player = MyPlayer(req, req.PInt(0));
			GameWorld.Equipment equip = MyEquipment(req, req.PInt(1));
			if (equip.m_iWearType != req.PInt(2))
				throw new FormatException("not for that slot");
			m_world.WearEquipment(req.MyClub(), player, equip);
		};
		// P0 player, P1 slot
		m_mapHandler[eILSMessage.DetachEquipment] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Player player = MyPlayer(req, req.PInt(0));
			int iSlot = Slot(req.PInt(1));
			if (player.m_arrEquip[iSlot] == null)
				answer.Refuse(eILSServerErrorMessage.DetachEquipment_IsNotWearEquipment);
			else if (club.m_listEquip.Count >= m_world.CabinetMax(club))
				answer.Refuse(eILSServerErrorMessage.DetachEquipment_CabinetFull);
			else
			{
				club.m_listEquip.Add(player.m_arrEquip[iSlot]);
				player.m_arrEquip[iSlot] = null;
			}
		};
		// P0, P1 the items; the new one in CabinetList. Refused (1) for items that don't pair or too little SP
		m_mapHandler[eILSMessage.CombineEquipment] = (req, answer) => {
			GameWorld.Equipment equip1 = MyEquipment(req, req.PInt(0));
			GameWorld.Equipment equip2 = MyEquipment(req, req.PInt(1));
			if (equip1 == equip2 || equip1.m_iType != equip2.m_iType || equip1.m_iGrade != equip2.m_iGrade
				|| req.MyClub().m_iSP < ILSGlobal.m_itemCombineSP[equip1.m_iGrade])
			{
				answer.m_iResult = 1;
				return;
			}
			List<GameWorld.Equipment> list = new List<GameWorld.Equipment>();
			list.Add(m_world.CombineEquipment(req.MyClub(), equip1, equip2));
			answer.SetList("CabinetList", CabinetRows(list));
		};
		// P0 player, P1 eILSSocketType, P2 slot: a closed socket opened with a socket expansion item (refused: 1)
		m_mapHandler[eILSMessage.SocketExpansion] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			int[] arrSocket = MySockets(req);
			int iSlot = Slot(req.PInt(2));
			int iHave;
			club.m_mapInventory.TryGetValue(GameWorld.ITEM_SOCKET_EXPANSION, out iHave);
			if (iHave <= 0 || arrSocket[iSlot] != -1)
			{
				answer.m_iResult = 1;
				return;
			}
			club.m_mapInventory[GameWorld.ITEM_SOCKET_EXPANSION] = iHave - 1;
			arrSocket[iSlot] = 0;
		};
		// Param 0: the socket went up, 1: it failed; refused (1) for a closed or full socket or too little SP
		m_mapHandler[eILSMessage.SocketEnhance] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Player player = MyPlayer(req, req.PInt(0));
			int[] arrSocket = MySockets(req);
			int iSlot = Slot(req.PInt(2));
			int iSocket = arrSocket[iSlot];
			if (iSocket < 0 || iSocket >= ILSGlobal.m_socketEnchanceMAX[player.m_iGrade] || club.m_iSP < ILSGlobal.m_socketEnchanceSP[iSocket + 1])
			{
				answer.m_iResult = 1;
				return;
			}
			answer.m_iParam = m_world.EnhanceSocket(club, arrSocket, iSlot) ? 0 : 1;
		};
		// the socket closes again for its SP (refused: 1)
		m_mapHandler[eILSMessage.SocketRemove] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			int[] arrSocket = MySockets(req);
			int iSlot = Slot(req.PInt(2));
			if (arrSocket[iSlot] < 0 || club.m_iSP < GameWorld.SOCKET_REMOVE_SP)
			{
				answer.m_iResult = 1;
				return;
			}
			club.m_iSP -= GameWorld.SOCKET_REMOVE_SP;
			arrSocket[iSlot] = -1;
		};
	}

	void Upgrade(Request req, GameAnswer answer, GameWorld.Equipment equip, bool bGuarantee)
	{
		bool bSuccess;
		answer.m_iResult = m_world.UpgradeEquipment(req.MyClub(), equip, bGuarantee, out bSuccess);
		if (answer.m_iResult != 0)
			return;
		answer.m_iParam = bSuccess ? 0 : 1;
		List<GameWorld.Equipment> list = new List<GameWorld.Equipment>();
		list.Add(equip);
		answer.SetList("CabinetList", CabinetRows(list));
	}

	GameWorld.Equipment MyEquipment(Request req, int iID)
	{
		GameWorld.Equipment equip = m_world.FindEquipment(req.MyClub(), iID);
		if (equip == null)
			throw new FormatException("no such item in the cabinet");
		return equip;
	}

	GameWorld.Player MyPlayer(Request req, int iID)
	{
		GameWorld.Player player = m_world.FindPlayer(req.MyClub(), iID);
		if (player == null)
			throw new FormatException("no such player");
		return player;
	}

	// the sockets of P1's type of the player P0: the equipment slots' or the skills' (training sockets are refused)
	int[] MySockets(Request req)
	{
		GameWorld.Player player = MyPlayer(req, req.PInt(0));
		if (req.PInt(1) == (int)eILSSocketType.Skill)
			return player.m_arrSkillSocket;
		if (req.PInt(1) != (int)eILSSocketType.Item)
			throw new FormatException("not an equipment socket");
		return player.m_arrEquipSocket;
	}

	static int Slot(int iSlot)
	{
		if (iSlot < 0 || iSlot >= GameWorld.EQUIP_SLOTS)
			throw new FormatException("no such slot");
		return iSlot;
	}

	GameWorld.Player WornBy(GameWorld.Club club, int iID)
	{
		foreach (GameWorld.Player player in club.m_listPlayer)
		{
			foreach (GameWorld.Equipment equip in player.m_arrEquip)
			{
				if (equip != null && equip.m_iID == iID)
					return player;
			}
		}
		return null;
	}

	// the cabinet's items in eILSMSGCabinet order
	static List<string[]> CabinetRows(List<GameWorld.Equipment> listEquip)
	{
		List<string[]> list = new List<string[]>();
		foreach (GameWorld.Equipment equip in listEquip)
		{
			string[] r = GameAnswer.Row((int)eILSMSGCabinet.Num);
			r[(int)eILSMSGCabinet.ID] = equip.m_iID.ToString();
			r[(int)eILSMSGCabinet.Type] = equip.m_iType.ToString();
			r[(int)eILSMSGCabinet.WearType] = equip.m_iWearType.ToString();
			r[(int)eILSMSGCabinet.PosType] = equip.m_iPosType.ToString();
			r[(int)eILSMSGCabinet.Grade] = equip.m_iGrade.ToString();
			r[(int)eILSMSGCabinet.Level] = equip.m_iLevel.ToString();
			r[(int)eILSMSGCabinet.LevelFail] = equip.m_iLevelFail.ToString();
			list.Add(r);
		}
		return list;
	}

	// a card's worn equipment and its slots' sockets (eILSMSGPlayer Equip1Type..Equip3Socket)
	static void SetEquipFields(GameWorld.Player player, string[] r)
	{
		for (int i = 0; i < GameWorld.EQUIP_SLOTS; i++)
		{
			int iBase = (int)eILSMSGPlayer.Equip1Type + i * 6;
			GameWorld.Equipment equip = player.m_arrEquip[i];
			if (equip != null)
			{
				r[iBase] = equip.m_iType.ToString();
				r[iBase + 1] = equip.m_iPosType.ToString();
				r[iBase + 2] = equip.m_iGrade.ToString();
				r[iBase + 3] = equip.m_iLevel.ToString();
				r[iBase + 4] = equip.m_iLevelFail.ToString();
			}
			r[iBase + 5] = player.m_arrEquipSocket[i].ToString();
		}
	}
}
