using Xunit;

// chat between two clubs against one server
public class ChatTests : IClassFixture<ServerFixture>
{
	/// <summary>
	/// the wait lets the start reach Home before the chat button is pressed
	/// </summary>
	const string CHAT = "wait 4\nsend ILSCtrlChat OnClickChat\nwait 1\n";
	const string TICKER = "ILSDataManager/ILSCtrlManager/ILSCtrlChat/Scroll/m_grdOutput/";
	/// <summary>
	/// the popup's lines, kept apart from the ticker's
	/// </summary>
	const string POPUP = "ILSDataManager/ILSCtrlManager/ILSCtrlPopupChatting/Scroll/m_grdOutput/";

	ServerFixture m_fixture;

	public ChatTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	// a guest's club up to Home at the level that may chat; a later start on the folder logs in by itself
	GameWorld.Club Guest(string szData, string szClub)
	{
		m_fixture.RunGame(szData, ServerFixture.Guest(szClub));
		GameWorld.Club club = m_fixture.m_server.World.FindClub(szClub);
		// set in the world between runs; the next start on this folder reads it
		club.m_iLevel = 3;
		return club;
	}

	// a line in the chosen colour with an emoticon, its bad words (in any case) replaced by the ChatFilter table, reaches the
	// other player's ticker and chat popup; a whisper reaches it too, one to a club that does not exist is refused
	[Fact]
	public void LineSentIsSeenByTheOther()
	{
		string szRavens = ServerFixture.NewDataPath(), szRobins = ServerFixture.NewDataPath();
		Guest(szRavens, "Ravens");
		Guest(szRobins, "Robins");
		// colour 1 arrives as FFD200; "/w" with a club name makes a whisper
		string szOut = m_fixture.RunGame(szRavens, CHAT + "send ILSCtrlPopupChatting OnClickColorTable\nsend m_ctrlChatColorTable OnClickColorPick 1\n"
			+ "type ILSCtrlPopupChatting/m_inpChat Cheat what a stupid goal\nsend ILSCtrlPopupChatting OnClickChatSend\nwait 1\n"
			+ "send ILSCtrlPopupChatting OnClickEmiticon\nsend m_ctrlChatEmoticon OnClickEmoticon 6\nwait 1\n"
			+ "type ILSCtrlPopupChatting/m_inpChat /w Robins  see you\nsend ILSCtrlPopupChatting OnClickChatSend\nwait 1\n"
			+ "type ILSCtrlPopupChatting/m_inpChat /w Nobody  hi\nsend ILSCtrlPopupChatting OnClickChatSend\nwait 1\nshow\n");
		Assert.Contains("That club does not exist.", szOut);

		// the wait lets Ravens' lines reach this start
		szOut = m_fixture.RunGame(szRobins, CHAT + "wait 10\nshow\n");
		Assert.Contains(POPUP, szOut);
		// "Cheat" with a capital and "stupid" both come out as the filter's replacement
		Assert.Contains("/m_lblOutput = [FFFFFF]Ravens: [FFD200](*｀д´) what a (*｀д´) goal[-][-]", szOut);
		Assert.Contains("/m_lblOutput = [FFFFFF]Ravens: [FFD200]^^[-][-]", szOut);
		Assert.Contains("/m_lblOutput = [FF7ED2][Whisper]Ravens>Robins: [FFD200]see you[-][-]", szOut);
		Assert.Contains(TICKER, szOut);
	}

	// the general chat is the channel's own; the association chat (OnClickChatType) reaches its members; a boast
	// (a card won, sent by another screen) shows on every channel as a system line
	[Fact]
	public void ChannelAssociationAndBoasts()
	{
		GameWorld world = m_fixture.m_server.World;
		string szData = ServerFixture.NewDataPath();
		GameWorld.Club larks = Guest(szData, "Larks"), wrens = Guest(ServerFixture.NewDataPath(), "Wrens");
		GameWorld.Association nest = world.NewAssociation(wrens, "Nest");
		world.JoinAssociation(nest, larks);
		// general lines on channels 5 and 3; Larks sees only the one on 3, and the boast on 0
		// reaches it too
		world.AddChat(wrens, eILSChatType.General, 5, "in five");
		world.AddChat(wrens, eILSChatType.Boast, 0, "type2,Wrens,S,Pele");
		world.AddChat(wrens, eILSChatType.General, 3, "in three");
		string szOut = m_fixture.RunGame(szData, CHAT + "send ILSCtrlPopupChatting OnClickChatType 1\ntype ILSCtrlPopupChatting/m_inpChat hello nest\n"
			+ "send ILSCtrlPopupChatting OnClickChatSend\nwait 10\nshow\n");
		Assert.Contains("m_lblOutput = [FFD200]Wrens got a S card: Pele![-]", szOut);
		Assert.Contains("m_lblOutput = [FFFFFF]Wrens: in three[-]", szOut);
		Assert.Contains("m_lblOutput = [7EFF7E](Association)Larks: [FFFFFF]hello nest[-][-]", szOut);
		Assert.DoesNotContain("in five", szOut);
		// the last line, the association one, carries the association's ID
		Assert.Equal(nest.m_iID.ToString(), world.m_listChat[world.m_listChat.Count - 1][(int)eILSMSGChat.ReceiveAssociationID]);
	}

	// a GM's block from a chat line's club info: the blocked club's lines stop showing and its next line is refused
	// for the time left; a friend request from the same popup; a report takes manner points that come back after their cool
	[Fact]
	public void BlockedClubAndMannerPoints()
	{
		GameWorld world = m_fixture.m_server.World;
		string szGM = ServerFixture.NewDataPath(), szTroll = ServerFixture.NewDataPath();
		GameWorld.Club gm = Guest(szGM, "Referees"), troll = Guest(szTroll, "Trolls");
		gm.m_iAdmin = (int)eILSAdminType.GM;
		// cleared so the two lines sit at grid rows 0 and 1; row 1 is Trolls'
		world.m_listChat.Clear();
		world.AddChat(gm, eILSChatType.General, 3, "welcome");
		world.AddChat(troll, eILSChatType.General, 3, "spam");
		// ChatBlock 2 blocks for two hours
		string szOut = m_fixture.RunGame(szGM, CHAT + "wait 10\nshow\nsend ILSCtrlPopupChatting/Scroll/m_grdOutput/1 OnClick\nwait 1\nshow\nsend ILSCtrlPopupChatting OnClickChatBlock 2\nwait 1\nshow\n"
			+ "send ILSCtrlPopupClubInfo OnClickInvite\nwait 1\n");
		Assert.Contains(POPUP + "1/m_lblOutput = [FFFFFF]Trolls: spam[-]", szOut);
		Assert.Contains("ILSCtrlPopupClubInfo/m_lblTargetName = Trolls", szOut);
		Assert.Contains(" - Chat Block 2H", szOut);
		Assert.True(world.IsChatBlocked(troll));
		Assert.Equal(eILSFriendState.Receive, world.FriendState(troll, gm.m_iID));

		world.ReportNoManner(troll);
		// the cool ends now, so the next start finds the points back at MANNER_MAX
		troll.m_dtMannerCool = GameWorld.Now();
		szOut = m_fixture.RunGame(szTroll, CHAT + "type ILSCtrlPopupChatting/m_inpChat more spam\nsend ILSCtrlPopupChatting OnClickChatSend\nwait 10\nshow\n");
		// two hours with a few seconds gone shows as 1h 59m
		Assert.Contains("You can chat again in 1h 59m left.", szOut);
		Assert.DoesNotContain("Trolls: spam", szOut);
		Assert.Equal(GameWorld.MANNER_MAX, troll.m_iMannerPoint);
	}
}
