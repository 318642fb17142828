using Xunit;

public class MailTests : IClassFixture<ServerFixture>
{
	ServerFixture m_fixture;

	public MailTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	GameWorld World { get { return m_fixture.m_server.World; } }

	// the script that logs the club's account in to Home and opens the mail box
	static string OpenMail(string szName)
	{
		return ServerFixture.Login(szName) + "send m_ctrlContext OnClickMail\nwait 2\nshow\n";
	}

	string Run(string szScript)
	{
		return m_fixture.RunGame(ServerFixture.NewDataPath(), szScript);
	}

	const string GRID = "ILSPanelMail/m_ctrlView/m_grid/";

	// the mail box lists the world's mails (a coupon's among them) newest first (or oldest first), by tab; takes an
	// attachment into the club with its popup (card, equipment, box), takes all currency mails, and deletes one
	[Fact]
	public void MailBoxListsTakesAndDeletes()
	{
		GameWorld.Club club = m_fixture.NewClub("Postmen");
		// The coupon's GP mail is the club's first, so its ID is the oldest.
		m_fixture.Post(club, eILSMessage.ReceiveCoupon, "GoldenBall");
		int iGP = club.m_listMail[0].m_iID;
		// In send order these are SP 500, a card, equipment, the lucky box and the C card.
		int iSP = World.SendMail(club, "ILS", "103", 1, 500, 0).m_iID;
		int iCard = World.SendMail(club, "ILS", "100", 1013, 1, 0).m_iID;
		int iEquip = World.SendMail(club, "ILS", "105", 2113, 1, 0).m_iID;
		int iBox = World.SendMail(club, "ILS", "105", 702, 1, 0).m_iID;
		int iOld = World.SendMail(club, "ILS", "100", 1011, 1, 0).m_iID;
		// The order flips to oldest first and the currency tab shows; tab 0 then takes card,
		// equipment and box, Get all takes the currency, and the C card is deleted.
		string szOut = Run(OpenMail("Postmen") + "send ILSPanelMail OnClickListOrder\nwait 2\nsend ILSPanelMail OnClickTab 2\nwait 1\nshow\n"
			+ string.Format("send ILSPanelMail OnClickTab 0\nsend ILSPanelMail OnClickMailGet {0}\nwait 5\nshow\nsend ILSPanelMail OnClickMailGet {1}\nwait 5\nshow\n", iCard, iEquip)
			+ string.Format("send ILSPanelMail OnClickMailGet {0}\nwait 3\nshow\nsend ILSPanelMail OnClickGetAll\nwait 5\n", iBox)
			+ string.Format("send ILSPanelMail OnClickMailDel {0}\nwait 1\nshow\nsend ILSPanelMail OnPopupOK {0}\nwait 2\nshow\n", iOld));

		Assert.DoesNotContain("_empty", szOut);
		// Newest first at the start: the box, sent after the coupon, lists before it.
		int iNewest = szOut.IndexOf(GRID + iBox + "/m_lblContent1 = Lucky box");
		Assert.True(iNewest > 0 && iNewest < szOut.IndexOf(GRID + iGP + "/m_lblContent1 = 50 GP"));
		Assert.Contains(GRID + iGP + "/m_lblContent2 = [999999]-[-] [FF602b]Coupon reward[-]", szOut);
		Assert.Contains(GRID + iCard + "/m_lblContent1 = A player card", szOut);
		Assert.Contains(GRID + iSP + "/m_lblContent2 = [999999]-[-] [FF602b]Daily check reward[-]", szOut);
		Assert.Contains("\"MailList\":[[\"" + iGP + "\"", szOut);		// oldest first after the order changed
		// The show after the oldest-first list is the currency tab.
		string szTab = szOut.Substring(szOut.IndexOf("panel Mail", szOut.IndexOf("\"MailList\":[[\"" + iGP + "\"")));
		Assert.Contains(GRID + iSP + "/m_lblContent1 = 500 SP", szTab);		// the currency tab only
		// Up to the next show, no card mail is listed.
		Assert.DoesNotContain(GRID + iCard + "/", szTab.Substring(0, szTab.IndexOf("panel Mail", 1)));
		// The taken card fills 19 of 30 slots.
		Assert.Contains("ILSCtrlPopupCardGet/m_lblCount = Cards [ffffff]19[-]/30", szOut);
		Assert.Contains("ILSCtrlPopupEquipGet/m_Equip/m_lblGrade = A", szOut);
		Assert.Contains("ILSCtrlPopupEventBox/m_ctrlRewardItem/m_lblName = Lucky box", szOut);
		Assert.Contains("You received 500 SP from Daily check reward.", szOut);
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = Delete C player card?", szOut);
		// Every mail is taken or deleted.
		Assert.EndsWith("ILSPanelMail/m_lblCount = 0/80\n", szOut);
		Assert.Equal(19, club.m_listPlayer.Count);
		Assert.Equal(4, club.m_listEquip.Count);	// the three a new club has, and the one taken
		Assert.Equal(1, club.m_mapInventory[702]);
		// The coupon's 50 GP is taken by Get all.
		Assert.Equal(GameWorld.START_GP + 50, club.m_iGP);
		Assert.Equal(ServerFixture.HOME_SP + 500, club.m_iSP);
		Assert.Empty(club.m_listMail);
	}

	// a card with no free slot is refused: by the client from its ClubInfo, by the server with PlayerCardFull;
	// an attachment is taken only once
	[Fact]
	public void FullCardSlotIsRefusedAndAttachmentTakenOnce()
	{
		GameWorld.Club club = m_fixture.NewClub("Crowded");
		// The club is filled to its card limit before the script runs.
		lock (World)
		{
			while (club.m_listPlayer.Count < GameWorld.CardMax(club))
				club.m_listPlayer.Add(World.NewPlayer(10000));
		}
		int iCard = World.SendMail(club, "ILS", "100", 1011, 1, 0).m_iID;
		int iGP = World.SendMail(club, "ILS", "102", 2, 30, 0).m_iID;
		string szOut = Run(OpenMail("Crowded") + string.Format("send ILSPanelMail OnClickMailGet {0}\nwait 2\nshow\n", iCard));
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = No free slot. Make room first.", szOut);
		// The client refuses before asking the server.
		Assert.DoesNotContain("ReceiveMail =>", szOut);

		// The server refuses the card (2); the GP mail is taken (0) and then refused (1).
		Assert.Contains("\"ResultNumber\":2,", m_fixture.Post(club, eILSMessage.ReceiveMail, iCard.ToString()));
		Assert.Contains("\"ResultNumber\":0,", m_fixture.Post(club, eILSMessage.ReceiveMail, iGP.ToString()));
		Assert.Contains("\"ResultNumber\":1,", m_fixture.Post(club, eILSMessage.ReceiveMail, iGP.ToString()));
		Assert.Equal(GameWorld.START_GP + 30, club.m_iGP);
		// The refused card mail stays.
		Assert.Single(club.m_listMail);
	}

	// the leader accepts a join request mail and the asking club joins; an invitation to a club already in an
	// association is refused with AlreadyJoinOtherAssociation
	[Fact]
	public void AssociationMailsAreAccepted()
	{
		GameWorld.Club leader = m_fixture.NewClub("Chiefs"), asking = m_fixture.NewClub("Askers");
		lock (World)
		{
			// Chiefs leads 101; 102 has no leader set.
			World.m_mapAssociation[101] = new GameWorld.Association { m_iID = 101, m_szName = "Guild", m_iLeaderID = leader.m_iID };
			World.m_mapAssociation[102] = new GameWorld.Association { m_iID = 102, m_szName = "Others" };
			leader.m_iAssociationID = 101;
		}
		int iJoin = World.SendMail(leader, "Askers", "163", 901, 1, asking.m_iID).m_iID;
		// This is an invitation from 102 to a club already in 101.
		int iInvite = World.SendMail(leader, "Others", "160", 901, 1, 102).m_iID;
		string szOut = Run(OpenMail("Chiefs") + string.Format("send ILSPanelMail OnClickMailGet {0}\nwait 1\nshow\nsend ILSPanelMail OnPopupOK {0}\nwait 2\n"
			+ "send ILSPanelMail OnClickMailGet {1}\nwait 1\nshow\nsend ILSPanelMail OnPopupOK {1}\nwait 2\nshow\n", iJoin, iInvite));
		Assert.Contains("ILSPanelMail/m_ctrlView/m_grid/" + iJoin + "/m_lblContent1 = Association join request", szOut);
		Assert.Contains("Askers wants to join. Accept?", szOut);
		Assert.Contains("Others invites you. Join the association?", szOut);
		// The invitation is refused, so the leader stays in 101.
		Assert.Contains("AssociationInviteAccept => szRevMessage: {\"Message\":159000000,\"ResultNumber\":1,", szOut);
		Assert.Equal(101, asking.m_iAssociationID);
		Assert.Equal(101, leader.m_iAssociationID);
		// Both mails are removed once answered, the refused one too.
		Assert.Empty(leader.m_listMail);
	}

	// memos: a club writes to another by name (an unknown name is refused); that club's memo list shows it,
	// reads and deletes it
	[Fact]
	public void MemoIsSentReadAndDeleted()
	{
		GameWorld.Club writer = m_fixture.NewClub("Writers"), reader = m_fixture.NewClub("Readers");
		// The second memo goes to a name no club has.
		string szOut = Run(OpenMail("Writers") + "send ILSPanelMail OnClickMemo\nwait 2\nsend ILSCtrlPopupMemo OnClickSend\nwait 1\n"
			+ "type m_inpClubName Readers\ntype m_inpContents Hello there\nsend ILSCtrlPopupEMail OnClickSend\nwait 2\nshow\n"
			+ "send ILSCtrlPopupMemo OnClickSend\nwait 1\ntype m_inpClubName Nobody\ntype m_inpContents Hi\nsend ILSCtrlPopupEMail OnClickSend\nwait 2\nshow\n");
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = Sent.", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = The memo could not be sent.", szOut);
		GameWorld.Memo memo = Assert.Single(reader.m_listMemo);

		szOut = Run(OpenMail("Readers") + "send ILSPanelMail OnClickMemo\nwait 2\nshow\n"
			+ string.Format("send ILSCtrlPopupMemo OnClickMemoGet {0}\nwait 2\nshow\nsend ILSCtrlPopupEMailRead OnClickDelete\nwait 2\n", memo.m_iID));
		Assert.DoesNotContain("_empty", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = You have a new memo.", szOut);
		Assert.Contains("ILSCtrlPopupMemo/m_ctrlView/m_grid/" + memo.m_iID + "/m_lblContent2 = [999999]-[-] [FF602b]Writers[-]", szOut);
		Assert.Contains("ILSCtrlPopupEMailRead/m_lblSendName = Writers", szOut);
		Assert.Contains("ILSCtrlPopupEMailRead/m_lblContents = Hello there", szOut);
		Assert.Empty(reader.m_listMemo);
		// The sender keeps no copy.
		Assert.Empty(writer.m_listMemo);
	}
}
