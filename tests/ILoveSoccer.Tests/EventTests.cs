using Xunit;

public class EventTests : IClassFixture<ServerFixture>
{
	ServerFixture m_fixture;

	public EventTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	GameWorld World { get { return m_fixture.m_server.World; } }

	// a club of a developer account, made in the world, and the script that logs it in to Home
	string Login(string szName, out GameWorld.Club club)
	{
		club = m_fixture.NewClub(szName);
		return ServerFixture.Login(szName) + "show\n";
	}

	string Run(string szScript)
	{
		return m_fixture.RunGame(ServerFixture.NewDataPath(), szScript);
	}

	const string HOME_LIST = "ILSDataManager/ILSPanelManager/ILSPanelHome/m_ctrlHomeItemList/";

	// the world starts with the event, the bingo and a buff running, shown on Home; a won match's reward holds
	// event items; the event popup shows the rank list and exchanges event items for a lucky box; the rank reward
	// waits for the event's end
	[Fact]
	public void EventShowsOnHomeWithRanksAndExchange()
	{
		GameWorld.Club club, other;
		string szScript = Login("Collectors", out club);
		Login("Rivals", out other);
		// The world is shared with the running server, so it is changed under its lock.
		lock (World)
		{
			World.StartMatch(club, eILSMatchType.Arcade, 1000);
			World.EndMatch(club, 1, 0);
			int iItem, iCount;
			// This takes the match reward at the event item's slot, which holds
			// GameWorld.EVENT_MATCH_ITEMS of them.
			World.PickReward(club, System.Array.IndexOf(club.m_match.m_arrRewardItem, GameWorld.EVENT_ITEM), out iItem, out iCount);
			// This tops the club up to 25 in all: with, say, 3 from the match it gets 22 more, so
			// its rank row shows 25P.
			World.Give(club, GameWorld.EVENT_ITEM, 25 - GameWorld.EVENT_MATCH_ITEMS);
			// At 20 the rival ranks below the club's 25.
			World.Give(other, GameWorld.EVENT_ITEM, 20);
		}
		// An exchange takes 10 items here: 25 allow 2 exchanges, and one leaves the 15 asserted
		// below.
		string szOut = Run(szScript + "send " + HOME_LIST + "m_ctrlSmallView/m_grid/4 OnClickBuffInfo\nwait 1\nshow\n"
			+ "send " + HOME_LIST + "m_ctrlLongView/m_grid/701 OnClickEventDetail 701\nwait 1\nsend ILSCtrlPopupEvent OnClickMyRank\nwait 1\nshow\n"
			+ "send ILSCtrlPopupEvent OnClickExchange 0\nwait 3\nshow\nsend ILSCtrlPopupEvent OnClickGetReward\nwait 2\n");
		// A label still at _empty means its text or its data never arrived.
		Assert.DoesNotMatch("(Event|m_ctrlHomeItemList)[^\n]* = _empty", szOut);
		Assert.DoesNotContain("Error -> Message:EventInfo", szOut);
		Assert.DoesNotContain("Error -> Message:BingoInfo", szOut);
		Assert.Contains(HOME_LIST + "m_ctrlLongView/m_grid/701/m_lblItemName = Event ball", szOut);
		Assert.Contains(HOME_LIST + "m_ctrlLongView/m_grid/0/m_lblItemName = Bingo event", szOut);
		Assert.Contains(HOME_LIST + "m_ctrlSmallView/m_grid/4/m_popupBuffDesc/m_lblTitle = Add-up event", szOut);
		Assert.Contains("ILSCtrlPopupEvent/m_lblCount0 = 2 exchanges possible", szOut);
		Assert.Contains("ILSCtrlPopupEvent/m_ctrlView/m_grid/0/m_lblReward1 = S-grade Player card 2pcs", szOut);
		// The rank list runs by score, so the club's 25P row comes before the rival's 20P.
		int iClub = szOut.IndexOf("ILSCtrlPopupEventMyRank/m_ctrlView/m_grid/" + club.m_iID + "/m_lblScore = 25P");
		Assert.True(iClub > 0 && iClub < szOut.IndexOf("ILSCtrlPopupEventMyRank/m_ctrlView/m_grid/" + other.m_iID + "/m_lblScore = 20P"));
		Assert.Contains("ILSCtrlPopupEventBox/m_ctrlRewardItem/m_lblName = Lucky box", szOut);
		// ResultNumber 1: the rank reward is refused while the event runs, so no mail is sent.
		Assert.Contains("EventItemRankReward => szRevMessage: {\"Message\":115000000,\"ResultNumber\":1,", szOut);
		// Exchanged items leave this count, while the collected total, which ranks, keeps all 25.
		Assert.Equal(15, World.EventItems(club));
		Assert.Equal(25, World.EventCollected(club));
		Assert.Equal(1, club.m_mapInventory[702]);
		Assert.Empty(club.m_listMail);
	}

	// the bingo board marks the cards the club holds; each finished line pays the next reward into the mail box, once
	[Fact]
	public void BingoPaysEachFinishedLineOnce()
	{
		GameWorld.Club club;
		string szScript = Login("Bingos", out club);
		// starter deck 2 holds two lines: 10001, 10006... and 10004, 10008...
		string szOut = Run(szScript + "send " + HOME_LIST + "m_ctrlLongView/m_grid/0 OnClickEventBingo\nwait 2\nshow\n"
			+ "send ILSCtrlPopupEventBingo OnClickGetReward\nwait 3\nshow\nsend ILSCtrlPopupEventBingo OnClickGetReward\nwait 3\nshow\n"
			+ "send ILSCtrlPopupEventBingo OnClickGetReward\nwait 2\n");
		Assert.DoesNotMatch("(Event|m_ctrlHomeItemList)[^\n]* = _empty", szOut);
		Assert.Contains("ILSCtrlPopupEventBingo/m_ctrlField/m_grid/4/m_trmCardPos/4/m_lblName = Pablo Garcia", szOut);
		Assert.Contains("ILSCtrlPopupEventBingo/m_ctrlView/m_grid/0/m_lblReward1 = SP x1,000", szOut);
		Assert.Contains("ILSCtrlPopupEventBingo/m_lblCompleteCount = [Line 1] Get reward", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = The reward was sent to your mailbox.", szOut);
		Assert.Contains("ILSCtrlPopupEventBingo/m_lblCompleteCount = [Line 2] Get reward", szOut);
		Assert.Contains("BingoLineComplete => szRevMessage: {\"Message\":177000000,\"ResultNumber\":1,", szOut);
		Assert.Contains("ILSCtrlPopupEventBingo/m_lblCompleteCount = [Line 3] Get reward", szOut);
		// There are three claims and two are paid; the third, with no third line finished, is
		// refused with ResultNumber 1.
		Assert.Equal(2, club.m_iBingoClaimed);
		Assert.Equal(2, club.m_listMail.Count);
		Assert.Equal(1000, club.m_listMail[0].m_iItemCount);
		Assert.Equal(2, club.m_listMail[1].m_iItemID);
	}

	// after the event (the world's start with ILS_SERVER_EVENT_ENDED), while its items can still be exchanged, the club's
	// rank reward (Reward_Event_Collect) goes to the mail box once; the event shows as ended in the club's inventory
	[Fact]
	public void RankRewardAfterTheEventOnce()
	{
		GameWorld.Club club;
		string szScript = Login("Winners", out club);
		lock (World)
		{
			// true starts the world's events as ended.
			World.StartEvents(true);
			World.Give(club, GameWorld.EVENT_ITEM, 500);
		}
		string szOut = Run(szScript + "send m_ctrlMenu OnClickClubInfo\nwait 2\nsend ILSPanelClub OnClickTab 2\nwait 1\nsend m_ctrlInven OnClickInvenTab 1\nwait 2\nshow\n"
			+ "send ILSDataManager/ILSPanelManager/ILSPanelClub/m_ctrlInven/m_ctrlEventView/m_grid/701 OnClickEventDetail 701\nwait 2\n"
			+ "send ILSCtrlPopupEvent OnClickGetReward\nwait 2\nshow\nsend ILSCtrlPopupEvent OnClickGetReward\nwait 2\n");
		// This is restored before the asserts, so a failing assert still leaves the events
		// running.
		lock (World)
			World.StartEvents(false);		// the running events again, for the other tests
		Assert.Contains("ILSPanelClub/m_ctrlInven/m_ctrlEventView/m_grid/701/m_lblItemName = (Ended) Event ball", szOut);
		Assert.Contains("ILSPanelClub/m_ctrlInven/m_ctrlEventView/m_grid/701/m_lblTotal = 500P", szOut);
		// The first claim succeeds with ResultNumber 0; the second is refused with 1.
		Assert.Contains("EventItemRankReward => szRevMessage: {\"Message\":115000000,\"ResultNumber\":0,", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = The reward was sent to your mailbox.", szOut);
		Assert.Contains("EventItemRankReward => szRevMessage: {\"Message\":115000000,\"ResultNumber\":1,", szOut);
		Assert.Equal(3, club.m_listMail.Count);		// 1st: 2 S cards and 500 GP
		Assert.Equal(1014, club.m_listMail[0].m_iItemID);
		// The GP of the first reward is the third mail.
		Assert.Equal(500, club.m_listMail[2].m_iItemCount);
	}
}
