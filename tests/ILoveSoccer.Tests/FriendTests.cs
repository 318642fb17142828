using System.IO;
using Xunit;

// friends and other clubs, with two clubs against one server
public class FriendTests : IClassFixture<ServerFixture>
{
	/// <summary>
	/// wait 4 lets the stored login reach Home before the friend panel opens.
	/// </summary>
	const string OPEN = "wait 4\nsend m_ctrlContext OnClickFriend\nwait 1\n";
	/// <summary>
	/// A tab number follows: 0 friends, 1 requests, 2 search.
	/// </summary>
	const string LIST = "ILSDataManager/ILSPanelManager/ILSPanelFriend/m_ctrlView";

	ServerFixture m_fixture;

	public FriendTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	// a guest's club up to Home; a later start on the folder logs in by itself
	GameWorld.Club Guest(string szData, string szClub)
	{
		m_fixture.RunGame(szData, ServerFixture.Guest(szClub));
		return m_fixture.m_server.World.FindClub(szClub);
	}

	// one club finds the other by name and asks; the other sees the request, accepts it and sends a trophy,
	// (send to all) that the world pays to the first by a mail; both then list each other
	[Fact]
	public void RequestAcceptedAndTrophySent()
	{
		// Each club has its own data folder, so each start logs in as that club.
		string szFalcons = ServerFixture.NewDataPath(), szHawks = ServerFixture.NewDataPath();
		GameWorld.Club falcons = Guest(szFalcons, "Falcons"), hawks = Guest(szHawks, "Hawks");

		// The search text is only a lower-case part of the name and still finds Hawks.
		string szOut = m_fixture.RunGame(szFalcons, OPEN + "send ILSPanelFriend OnClickTab 2\nwait 1\ntype ILSPanelFriend/m_input hawk\n"
			+ "send ILSPanelFriend OnClickFriendFind\nwait 1\nshow\nsend ILSPanelFriend OnClickFriendAdd " + hawks.m_iID + "\nwait 1\nshow\n");
		Assert.Contains(LIST + "2/m_grid/" + hawks.m_iID + "/m_lblClubName = Hawks", szOut);
		Assert.Contains("m_lblMessage0 = The friend request was sent.", szOut);

		szOut = m_fixture.RunGame(szHawks, OPEN + "send ILSPanelFriend OnClickTab 1\nwait 1\nshow\nsend ILSPanelFriend OnClickFriendAccept " + falcons.m_iID
			+ "\nwait 1\nsend ILSPanelFriend OnClickTab 0\nwait 1\nsend ILSPanelFriend OnClickSendAll\nwait 2\nshow\n");
		Assert.Contains(LIST + "1/m_grid/" + falcons.m_iID + "/m_lblClubName = Falcons", szOut);
		Assert.Contains("You are now friends with Falcons.", szOut);
		// A new friendship starts with no record.
		Assert.Contains(LIST + "0/m_grid/" + falcons.m_iID + "/m_lblState = 0W 0D 0L", szOut);
		Assert.Contains("[System] Sent.[-]", szOut);
		Assert.Equal(eILSFriendState.Complete, m_fixture.m_server.World.FriendState(hawks, falcons.m_iID));
		GameWorld.Mail mail = Assert.Single(falcons.m_listMail);
		Assert.Equal("Hawks", mail.m_szSender);
		Assert.Equal(GameWorld.ITEM_HP, mail.m_iItemID);
		// Send all pays the one friend a trophy of TROPHY_HP in ITEM_HP, by mail.
		Assert.Equal(GameWorld.TROPHY_HP, mail.m_iItemCount);
		// The sender's trophy mission counts it once.
		Assert.Equal(1, m_fixture.m_server.World.MissionCount(hawks, GameWorld.MISSION_TROPHY));

		// The first club's next start lists the new friend, one of 50.
		szOut = m_fixture.RunGame(szFalcons, OPEN + "show\n");
		Assert.Contains(LIST + "0/m_grid/" + hawks.m_iID + "/m_lblClubName = Hawks", szOut);
		Assert.Contains("ILSPanelFriend/m_lblCount = 1/50", szOut);
	}

	// a request is answered once: a second accept, a request to a friend, a cancel of nothing and a second
	// trophy of the day are refused with their codes; a rejected request and a cancelled one leave no friendship,
	// a deleted friend is gone on both sides
	[Fact]
	public void RequestsAnsweredOnce()
	{
		GameWorld world = m_fixture.m_server.World;
		string szOwls = ServerFixture.NewDataPath();
		GameWorld.Club owls = Guest(szOwls, "Owls"), crows = Guest(ServerFixture.NewDataPath(), "Crows");
		GameWorld.Club doves = Guest(ServerFixture.NewDataPath(), "Doves"), rooks = Guest(ServerFixture.NewDataPath(), "Rooks");
		// Three requests to Owls; one becomes a friendship whose trophy of the day is already
		// sent.
		world.RequestFriend(crows, owls);
		world.RequestFriend(doves, owls);
		world.RequestFriend(rooks, owls);
		world.MakeFriends(rooks, owls);
		world.SendTrophy(owls, rooks);

		// The script accepts twice, rejects, asks a friend, sends a second trophy, then deletes
		// the friend.
		string szOut = m_fixture.RunGame(szOwls, OPEN + "send ILSPanelFriend OnClickTab 1\nwait 1\n"
			+ "send ILSPanelFriend OnClickFriendAccept " + crows.m_iID + "\nwait 1\nsend ILSPanelFriend OnClickFriendAccept " + crows.m_iID + "\nwait 1\n"
			+ "send ILSPanelFriend OnClickFriendReject " + doves.m_iID + "\nsend ILSCtrlPopupMsg OnClickOK\nwait 1\n"
			+ "send ILSPanelFriend OnClickFriendAdd " + crows.m_iID + "\nwait 1\nshow\n"
			+ "send ILSPanelFriend OnClickTab 0\nwait 1\nsend ILSPanelFriend OnClickFriendTrophy " + rooks.m_iID + "\nwait 1\n"
			+ "send ILSPanelFriend OnClickFriendDetails " + rooks.m_iID + "\nwait 1\nsend ILSCtrlPopupClubInfo OnClickFriendDel\nsend ILSCtrlPopupMsg OnClickOK\nwait 1\nshow\n");
		// Each refusal shows as its message with ResultNumber 1.
		Assert.Contains("\"Message\":38000000,\"ResultNumber\":1", szOut);
		Assert.Contains("\"Message\":35000000,\"ResultNumber\":1", szOut);
		Assert.Contains("A request can't be sent to this club.", szOut);
		Assert.Contains("\"Message\":42000000,\"ResultNumber\":1", szOut);
		Assert.Contains("m_lblMessage0 = Rooks was deleted.", szOut);
		Assert.Equal(eILSFriendState.Complete, world.FriendState(crows, owls.m_iID));
		// Ready stands for no friendship: a rejected request and a deleted friend both end there.
		Assert.Equal(eILSFriendState.Ready, world.FriendState(doves, owls.m_iID));
		Assert.Equal(eILSFriendState.Ready, world.FriendState(rooks, owls.m_iID));
		// This is only the trophy sent before the script.
		Assert.Single(rooks.m_listMail);

		// the sender cancels its own request; a second cancel finds none
		world.RequestFriend(owls, doves);
		szOut = m_fixture.RunGame(szOwls, OPEN + "send ILSPanelFriend OnClickTab 2\nwait 1\ntype ILSPanelFriend/m_input Doves\nsend ILSPanelFriend OnClickFriendFind\nwait 1\n"
			+ "send ILSPanelFriend OnClickFriendCancel " + doves.m_iID + "\nsend ILSCtrlPopupMsg OnClickOK\nwait 1\nshow\n");
		Assert.Contains("m_lblMessage0 = Cancelled.", szOut);
		Assert.Equal(eILSFriendState.Ready, world.FriendState(doves, owls.m_iID));
	}

	// the club info popup of a friend: a memo popup to it, a whisper to it, a no-manner report that takes the
	// world's manner points, and a chat cut-out kept in Cutout.inl over a new start, until its release
	[Fact]
	public void ClubInfoActs()
	{
		string szData = ServerFixture.NewDataPath();
		GameWorld.Club swans = Guest(szData, "Swans"), geese = Guest(ServerFixture.NewDataPath(), "Geese");
		// The two clubs are made friends in the world, not through the panel.
		m_fixture.m_server.World.RequestFriend(swans, geese);
		m_fixture.m_server.World.MakeFriends(swans, geese);
		string szOut = m_fixture.RunGame(szData, OPEN + "send ILSPanelFriend OnClickFriendDetails " + geese.m_iID + "\nwait 1\nshow\n"
			+ "send ILSCtrlPopupClubInfo OnClickSendMail\nwait 1\nshow\nsend ILSCtrlPopupEMail OnClickExit\n"
			+ "send ILSCtrlPopupClubInfo OnClickNoManner\nwait 1\nsend ILSCtrlPopupClubInfo OnClickCutout\nwait 1\n"
			+ "send ILSPanelFriend OnClickFriendDetails " + geese.m_iID + "\nwait 1\nsend ILSCtrlPopupClubInfo OnClickWhisper\nwait 1\nshow\n");
		Assert.Contains("ILSCtrlPopupClubInfo/m_lblTargetName = Geese", szOut);
		Assert.Contains("ILSCtrlPopupEMail/m_inpClubName = Geese", szOut);
		Assert.Contains("You reported Geese.", szOut);
		Assert.Contains("The club was blocked in chat.", szOut);
		Assert.Contains("ctrl ILSCtrlPopupChatting", szOut);
		// One report takes MANNER_REPORT from a full MANNER_MAX.
		Assert.Equal(GameWorld.MANNER_MAX - GameWorld.MANNER_REPORT, geese.m_iMannerPoint);
		Assert.Equal("1,Geese", File.ReadAllText(Path.Combine(szData, "Cutout.inl")).Trim());

		// the cut-out club's lines stay out of the chat; a chat line's club info lists it for release
		m_fixture.m_server.World.AddChat(geese, eILSChatType.General, 3, "honk");
		m_fixture.m_server.World.AddChat(swans, eILSChatType.General, 3, "quack");
		// wait 10 gives the chat list time to fill.
		szOut = m_fixture.RunGame(szData, "wait 4\nsend ILSCtrlChat OnClickChat\nwait 10\nsend ILSCtrlPopupChatting/Scroll/m_grdOutput/0 OnClick\nwait 1\nshow\n"
			+ "send btnRelease OnClick\nwait 1\nshow\n");
		Assert.Contains("Swans: quack", szOut);
		Assert.DoesNotContain("honk", szOut);
		Assert.Contains("/lblTitle = Geese", szOut);
		Assert.Contains("The club was unblocked in chat.", szOut);
		// The release leaves the file empty, not removed.
		Assert.Equal(string.Empty, File.ReadAllText(Path.Combine(szData, "Cutout.inl")));
	}

	// a friendly match from the friends tab: the confirm with its point cost, the friend's team in the live match,
	// the whole match to its result, which both friends keep; a rematch that day costs 5 match points
	[Fact]
	public void FriendlyMatchIsPlayedThroughItsResult()
	{
		GameWorld world = m_fixture.m_server.World;
		string szData = ServerFixture.NewDataPath();
		GameWorld.Club bears = Guest(szData, "Bears"), wolves = Guest(ServerFixture.NewDataPath(), "Wolves");
		lock (world)
		{
			world.RequestFriend(bears, wolves);
			world.MakeFriends(wolves, bears);
		}
		string szOut = m_fixture.RunGame(szData, OPEN + "send ILSPanelFriend OnClickFriendMatch " + wolves.m_iID + "\nwait 1\nshow\n"
			+ "send ILSCtrlPopupMsg OnClickOK\nwait 3\nshow\nsend ILSPanelLivePrevious OnClickStart\nwait 20\nshow\nwait 95\nshow\n");
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = Start the match? It uses 1 match points and 0 condition.", szOut);
		Assert.Contains("ILSPanelLivePrevious/m_lblTeame1 = Wolves", szOut);
		Assert.Contains("ILSPanelLive/m_ctrlScore/m_lblName1 = Wolves", szOut);
		GameWorld.Match match = bears.m_match;
		Assert.Equal(eILSMatchType.Friendly, match.m_eType);
		Assert.True(match.m_bResult);
		Assert.Contains(string.Format("ILSCtrlPopupLiveResult/m_lblScore = {0}:{1}", match.m_iMyScore, match.m_iOppScore), szOut);
		// Outcome index: 0 win, 1 draw, 2 loss.
		int iOutcome = match.m_iMyScore > match.m_iOppScore ? 0 : (match.m_iMyScore == match.m_iOppScore ? 1 : 2);
		Assert.Equal(1, bears.m_mapFriend[wolves.m_iID].m_arrRecord[iOutcome]);
		// The friend's record mirrors it: a win at 0 is its loss at 2, and a draw stays at 1.
		Assert.Equal(1, wolves.m_mapFriend[bears.m_iID].m_arrRecord[2 - iOutcome]);
		// One match point is used, as the confirm says.
		Assert.Equal(99, bears.m_iMatchPoint);
		// A second match that day costs 5.
		Assert.Equal(5, world.FriendMatchCost(bears, wolves.m_iID));
	}
}
