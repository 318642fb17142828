// Stand-in for the game server: the answers of events from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddEventHandlers()
	{
		m_mapHandler[eILSMessage.EventInfo] = (req, answer) => answer.Set("Event", EventRow(req.MyClub()));
		// P0 the exchange (0 a lucky box, 1 GP)
		m_mapHandler[eILSMessage.EventItemExchange] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			int iIndex = req.PInt(0);
			if (m_world.EventFlag() == 0 || iIndex < 0 || iIndex >= GameWorld.EVENT_EXCHANGE_NEED.Length)
				throw new FormatException("no exchange " + iIndex);
			if (!m_world.EventExchange(club, iIndex))
			{
				answer.Refuse(eILSServerErrorMessage.EventItemExchange_IsNotEnoughEventItem);
				return;
			}
			string[] r = GameAnswer.Row((int)eILSMSGReceiveItem.Num);
			r[(int)eILSMSGReceiveItem.ItemID] = GameWorld.EVENT_EXCHANGE_GIVE[iIndex, 0].ToString();
			r[(int)eILSMSGReceiveItem.ItemType] = m_world.ItemType(GameWorld.EVENT_EXCHANGE_GIVE[iIndex, 0]).ToString();
			r[(int)eILSMSGReceiveItem.Count] = GameWorld.EVENT_EXCHANGE_GIVE[iIndex, 1].ToString();
			answer.Set("Event", EventRow(club));
			answer.SetList("ReceiveItemList", new List<string[]> { r });
		};
		m_mapHandler[eILSMessage.EventItemRankList] = (req, answer) => {
			List<string[]> list = new List<string[]>();
			foreach (GameWorld.Club club in m_world.EventRanking())
			{
				string[] r = GameAnswer.Row((int)eILSMSGEventRanker.Num);
				r[(int)eILSMSGEventRanker.Rank] = (list.Count + 1).ToString();
				r[(int)eILSMSGEventRanker.EventCount] = m_world.EventCollected(club).ToString();
				r[(int)eILSMSGEventRanker.ClubID] = club.m_iID.ToString();
				r[(int)eILSMSGEventRanker.ClubName] = club.m_szName;
				r[(int)eILSMSGEventRanker.ClubNation] = club.m_szNation;
				r[(int)eILSMSGEventRanker.ClubLevel] = club.m_iLevel.ToString();
				r[(int)eILSMSGEventRanker.Emblem] = club.m_iEmblem.ToString();
				list.Add(r);
			}
			answer.SetList("EventRankerList", list);
		};
		// the protocol has no code for a rank reward refused (not ranked, event running, taken): 1
		m_mapHandler[eILSMessage.EventItemRankReward] = (req, answer) => answer.m_iResult = m_world.EventRankReward(req.MyClub()) ? 0 : 1;
		m_mapHandler[eILSMessage.BingoInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			int iCool = GameWorld.SecondsLeft(m_world.m_dtBingoEnd);
			string[] info = GameAnswer.Row((int)eILSMSGBingoInfo.Num);
			info[(int)eILSMSGBingoInfo.EventFlag] = iCool > 0 ? "1" : "0";
			info[(int)eILSMSGBingoInfo.EventCool] = iCool.ToString();
			answer.Set("BingoInfo", info);
			List<string[]> listCell = new List<string[]>();
			for (int i = 0; i < GameWorld.BINGO_CELLS; i++)
				listCell.Add(new string[] { m_world.BingoBoard()[i].ToString(), m_world.BingoCell(club, i) ? "1" : "0" });
			answer.SetList("BingoPlayerList", listCell);
			List<string[]> listLine = new List<string[]>();
			for (int i = 0; i < ILSGlobal.m_bingoLineComplete.GetLength(0); i++)
				listLine.Add(new string[] { i.ToString(), i < club.m_iBingoClaimed ? "1" : "0" });
			answer.SetList("BingoLineList", listLine);
		};
		// the protocol has no code for a line not finished or already paid: 1
		m_mapHandler[eILSMessage.BingoLineComplete] = (req, answer) => answer.m_iResult = m_world.BingoLineComplete(req.MyClub()) ? 0 : 1;
	}

	// the running item event as the club sees it (eILSMSGEvent)
	string[] EventRow(GameWorld.Club club)
	{
		string[] r = GameAnswer.Row((int)eILSMSGEvent.Num);
		r[(int)eILSMSGEvent.EventID] = GameWorld.EVENT_ITEM.ToString();
		r[(int)eILSMSGEvent.EventFlag] = m_world.EventFlag().ToString();
		r[(int)eILSMSGEvent.EventCool] = GameWorld.SecondsLeft(m_world.m_dtEventEnd).ToString();
		r[(int)eILSMSGEvent.EventExchageCool] = GameWorld.SecondsLeft(m_world.m_dtEventExchangeEnd).ToString();
		r[(int)eILSMSGEvent.EventUseCount] = m_world.EventItems(club).ToString();
		r[(int)eILSMSGEvent.EventRankCount] = m_world.EventCollected(club).ToString();
		r[(int)eILSMSGEvent.EventReward] = club.m_bEventReward ? "1" : "0";
		return r;
	}
}
