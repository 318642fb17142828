// Stand-in for the game server: the item collecting event and the bingo event. The event runs until m_dtEventEnd,
// its items can be exchanged until m_dtEventExchangeEnd; a club collects the event item (Item 701) from won matches'
// reward boxes into its inventory, and its rank counts what it collected (held and exchanged). The bingo board is the
// Player table's first 25 licenses: a cell is done when the club holds such a card, a line when its 5 cells are.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int EVENT_ITEM = 701;
	public const string EVENT_MAIL = "105";						// the mail title of an event reward
	public static readonly int[] EVENT_EXCHANGE_NEED = { 10, 100 };	// event items an exchange takes (ILSCtrlPopupEvent's)
	public static readonly int[,] EVENT_EXCHANGE_GIVE = { { 702, 1 }, { 2, 100 } };	// and gives: a lucky box, 100 GP
	public const int BINGO_CELLS = 25;
	public const int EVENT_MATCH_ITEMS = 5;						// a won match's event box
	public const int EVENT_DAYS = 7, EVENT_EXCHANGE_DAYS = 3;	// the events the world starts with run so long, the exchange so much longer

	public partial class Club
	{
		public int m_iEventSpent;		// event items given in exchanges
		public bool m_bEventReward;		// the rank reward was taken
		public int m_iBingoClaimed;		// bingo lines paid
	}

	public DateTime m_dtEventEnd, m_dtEventExchangeEnd, m_dtBingoEnd;

	// the world starts with the item event, the bingo and an add-up buff running; bEnded: all ended at the start,
	// the event's exchange (and its rank reward) open
	public void StartEvents(bool bEnded)
	{
		m_dtEventEnd = m_dtBingoEnd = Now().AddDays(bEnded ? 0 : EVENT_DAYS);
		m_dtEventExchangeEnd = m_dtEventEnd.AddDays(EVENT_EXCHANGE_DAYS);
		m_listBuffEvent.Add(new BuffEvent { m_iID = (int)eILSBuffEventID.PlayerAddup, m_dtEnd = m_dtEventEnd, m_iAddValue = 10 });
	}

	// 0 no event, 1 running, 2 ended but its items can be exchanged (eILSMSGEvent.EventFlag)
	public int EventFlag()
	{
		return SecondsLeft(m_dtEventEnd) > 0 ? 1 : SecondsLeft(m_dtEventExchangeEnd) > 0 ? 2 : 0;
	}

	public int EventItems(Club club)
	{
		int iCount;
		club.m_mapInventory.TryGetValue(EVENT_ITEM, out iCount);
		return iCount;
	}

	public int EventCollected(Club club) { return EventItems(club) + club.m_iEventSpent; }

	// the clubs that collected, most first
	public List<Club> EventRanking()
	{
		List<Club> list = new List<Club>();
		foreach (Club club in m_mapClub.Values)
		{
			if (EventCollected(club) > 0)
				list.Add(club);
		}
		list.Sort((a, b) => EventCollected(b) - EventCollected(a));
		return list;
	}

	// gives the exchange's item for its event items; false: not enough of them
	public bool EventExchange(Club club, int iIndex)
	{
		if (EventItems(club) < EVENT_EXCHANGE_NEED[iIndex])
			return false;
		club.m_mapInventory[EVENT_ITEM] -= EVENT_EXCHANGE_NEED[iIndex];
		club.m_iEventSpent += EVENT_EXCHANGE_NEED[iIndex];
		Give(club, EVENT_EXCHANGE_GIVE[iIndex, 0], EVENT_EXCHANGE_GIVE[iIndex, 1]);
		return true;
	}

	// the rank reward (Reward_Event_Collect: cards of a grade and GP by the rank's range) into the mail box; false: no reward
	public bool EventRankReward(Club club)
	{
		int iRank = EventRanking().IndexOf(club) + 1;
		if (EventFlag() != 2 || iRank == 0 || club.m_bEventReward)
			return false;
		bool bPaid = false;
		ReadTable("Reward_Event_Collect", csv => {
			string szRank = csv.GetField(1);		// its range's last rank: "2nd~3rd" 3
			if (bPaid || iRank > int.Parse(szRank.Substring(szRank.IndexOf('~') + 1).TrimEnd('s', 't', 'n', 'd', 'r', 'h')))
				return;
			int iCardItem = 1010 + Array.IndexOf(ILSGlobal.m_szGradeName, csv.GetField(2).Substring(5));
			for (int i = 0; i < csv.GetFieldToInt(3); i++)
				SendMail(club, string.Empty, EVENT_MAIL, iCardItem, 1, 0);
			if (csv.GetField(4) != string.Empty)
				SendMail(club, string.Empty, EVENT_MAIL, 2, int.Parse(csv.GetField(4)), 0);
			bPaid = true;
		});
		club.m_bEventReward = bPaid;
		return bPaid;
	}

	List<int> m_listBingo;

	public List<int> BingoBoard()
	{
		if (m_listBingo == null)
		{
			m_listBingo = new List<int>(m_mapPlayerTable.Keys);
			m_listBingo.Sort();
			m_listBingo.RemoveRange(BINGO_CELLS, m_listBingo.Count - BINGO_CELLS);
		}
		return m_listBingo;
	}

	public bool BingoCell(Club club, int iCell)
	{
		foreach (Player player in club.m_listPlayer)
		{
			if (player.m_iLicense == BingoBoard()[iCell])
				return true;
		}
		return false;
	}

	public int BingoLines(Club club)
	{
		int iLines = 0;
		for (int i = 0; i < ILSGlobal.m_bingoLineComplete.GetLength(0); i++)
		{
			bool bLine = true;
			for (int k = 0; k < 5; k++)
				bLine = bLine && BingoCell(club, ILSGlobal.m_bingoLineComplete[i, k]);
			if (bLine)
				iLines++;
		}
		return iLines;
	}

	// pays the next line's reward (Reward_Event_Bingo) into the mail box; false: no finished line left to pay
	public bool BingoLineComplete(Club club)
	{
		if (SecondsLeft(m_dtBingoEnd) == 0 || BingoLines(club) <= club.m_iBingoClaimed)
			return false;
		ReadTable("Reward_Event_Bingo", csv => {
			if (csv.GetFieldToInt(0) == club.m_iBingoClaimed)
				SendMail(club, string.Empty, EVENT_MAIL, csv.GetFieldToInt(1), csv.GetFieldToInt(3), 0);
		});
		club.m_iBingoClaimed++;
		return true;
	}
}
