// Stand-in for the game server: what several jobs hand out or keep, shared by their answers: the cabinet's
// equipment, the inventory's items and the mail box, and the payment of an Item table item to a club.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	// an equipment of the cabinet (eILSMSGCabinet); the equipment job adds what it needs
	public partial class Equipment
	{
		public int m_iID;
		public int m_iItemID;		// the Item table's id
	}

	// a mail of the mail box (eILSMSGMail)
	public partial class Mail
	{
		public int m_iID;
		public string m_szSender = string.Empty;
		public string m_szTitle = string.Empty;
		public int m_iItemID;		// the Item table's id, 0: none
		public int m_iItemCount;
		public int m_iParam;
		public DateTime m_dtEnd;
	}

	public partial class Club
	{
		public List<Equipment> m_listEquip = new List<Equipment>();
		public Dictionary<int, int> m_mapInventory = new Dictionary<int, int>();	// Item table id: count
		public List<Mail> m_listMail = new List<Mail>();
	}

	public const int MAIL_DAYS = 7;		// a mail is kept so long
	public const int ITEM_HP = 6;		// the Item table's honor points

	int m_iNextEquip = 1;
	int m_iNextMail = 1;

	public Equipment NewEquipment(Club club, int iItemID)
	{
		Equipment equip = new Equipment();
		equip.m_iID = m_iNextEquip++;
		equip.m_iItemID = iItemID;
		RollEquipment(equip);
		club.m_listEquip.Add(equip);
		return equip;
	}

	public Mail SendMail(Club club, string szSender, string szTitle, int iItemID, int iItemCount, int iParam)
	{
		Mail mail = new Mail();
		mail.m_iID = m_iNextMail++;
		mail.m_szSender = szSender;
		mail.m_szTitle = szTitle;
		mail.m_iItemID = iItemID;
		mail.m_iItemCount = iItemCount;
		mail.m_iParam = iParam;
		mail.m_dtEnd = Now().AddDays(MAIL_DAYS);
		club.m_listMail.Add(mail);
		return mail;
	}

	// pays iCount of an Item table item (by its type: currencies, points, inventory items); false: a kind this
	// does not pay (cards and equipment are made by their own jobs)
	public bool Give(Club club, int iItemID, int iCount)
	{
		switch (ItemType(iItemID))
		{
			case 21: club.m_iSP += iCount; return true;
			case 22: club.m_iGP += iCount; return true;
			case 23: club.m_iMatchPointItem += iCount; return true;
			case 24: club.m_iConditionItem += iCount; return true;
			case 25: club.m_iTP += iCount; return true;
			case 26: club.m_iHP += iCount; return true;
			case 27: case 28: case 29:
				int iHave;
				club.m_mapInventory.TryGetValue(iItemID, out iHave);
				club.m_mapInventory[iItemID] = iHave + iCount;
				return true;
			case 61: club.m_bChangeName = true; return true;
		}
		return false;
	}

	// the Item table's type of an item, 0: unknown
	public int ItemType(int iItemID)
	{
		ShopItem item = GetItemRow(iItemID);
		return item != null ? item.m_iType : 0;
	}
}
