// Stand-in for the game server: the memos clubs send each other, and the mail attachments that the item
// payment (Give) leaves to their own jobs: player cards and equipment.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	// a memo of a club's memo box (eILSMSGMemo, eILSMSGMemoDetail)
	public class Memo
	{
		public int m_iID;
		public int m_iSenderID;
		public string m_szSender;
		public string m_szText;
		public DateTime m_dtReg;
	}

	public partial class Club
	{
		public List<Memo> m_listMemo = new List<Memo>();
	}

	int m_iNextMemo = 1;

	public Memo SendMemo(Club from, Club to, string szText)
	{
		Memo memo = new Memo();
		memo.m_iID = m_iNextMemo++;
		memo.m_iSenderID = from.m_iID;
		memo.m_szSender = from.m_szName;
		memo.m_szText = szText;
		memo.m_dtReg = Now();
		to.m_listMemo.Add(memo);
		to.m_arrAlarm[(int)eILSMSGMyClubAlarm.Memo] = 1;
		return memo;
	}

	public Memo FindMemo(Club club, int iMemoID)
	{
		foreach (Memo memo in club.m_listMemo)
		{
			if (memo.m_iID == iMemoID)
				return memo;
		}
		return null;
	}

	// expired mails leave the box
	public void ExpireMails(Club club)
	{
		club.m_listMail.RemoveAll(mail => SecondsLeft(mail.m_dtEnd) == 0);
	}

	public Mail FindMail(Club club, int iMailID)
	{
		ExpireMails(club);
		foreach (Mail mail in club.m_listMail)
		{
			if (mail.m_iID == iMailID)
				return mail;
		}
		return null;
	}

	public static int CardMax(Club club)
	{
		return CARD_BASE + (club.m_iLevel - 1) * CARD_PER_LEVEL + club.m_iExpansionCard;
	}

	// a card item (Item table type 1, hero card 4) as a new card of the club: a license of the item's grade
	// (the last digit of its id) and kind from the Player table
	public Player MailCard(Club club, int iItemID)
	{
		int iGrade = iItemID % 10, iType = ItemType(iItemID) == 4 ? 1 : 0;
		List<int> listLicense = new List<int>();
		foreach (sDataPlayer p in m_mapPlayerTable.Values)
		{
			if (p.iID / 10000 == iGrade && p.iType == iType)
				listLicense.Add(p.iID);
		}
		if (listLicense.Count == 0)
			return null;
		Player player = NewPlayer(listLicense[new Random().Next(listLicense.Count)]);
		club.m_listPlayer.Add(player);
		return player;
	}
}
