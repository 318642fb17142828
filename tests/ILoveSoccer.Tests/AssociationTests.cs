using Xunit;

// the association, with two clubs against one server
public class AssociationTests : IClassFixture<ServerFixture>
{
	const string OPEN = "wait 4\nsend m_ctrlContext OnClickAssosiation\nwait 1\n";

	ServerFixture m_fixture;

	public AssociationTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	// a club that may found one (level and SP given by the test) founds it
	GameWorld.Club Leader(string szData, string szClub, string szAssociation)
	{
		m_fixture.RunGame(szData, ServerFixture.Guest(szClub));
		GameWorld.Club club = m_fixture.m_server.World.FindClub(szClub);
		club.m_iLevel = GameWorld.ASSOCIATION_FOUND_LEVEL;
		club.m_iSP = GameWorld.ASSOCIATION_FOUND_SP;
		string szOut = m_fixture.RunGame(szData, OPEN + "send ILSPanelAssosiation OnClickFound\ntype ILSCtrlPopupAssosiationFound/m_inpClubName "
			+ szAssociation + "\nsend ILSCtrlPopupAssosiationFound OnClickApply\nwait 2\nshow\n");
		Assert.Contains("ILSPanelAssosiation/m_lblName = " + szAssociation, szOut);
		return club;
	}

	// rights and rules are the world's: a member is refused the leader's notice, attends and donates once a day
	// and buys from the shop with its own contribution; the leader's level-up and building upgrade take the
	// AssociationLevel and AssociationBuildingLevel tables' contribution from the fund
	[Fact]
	public void MemberRightsAttendanceDonationAndLevelUp()
	{
		GameWorld world = m_fixture.m_server.World;
		string szLeader = ServerFixture.NewDataPath(), szMember = ServerFixture.NewDataPath();
		m_fixture.RunGame(szLeader, ServerFixture.Guest("Barons"));
		m_fixture.RunGame(szMember, ServerFixture.Guest("Vassals"));
		GameWorld.Club leader = world.FindClub("Barons"), member = world.FindClub("Vassals");
		GameWorld.Association association = world.NewAssociation(leader, "Manor");
		world.JoinAssociation(association, member);
		association.m_iTotalContribution = world.AssociationLevelRow(1)[0] + world.BuildingUpgradeCost(0, 1) + GameWorld.ASSOCIATION_RENAME;

		string szOut = m_fixture.RunGame(szMember, OPEN + "type m_inpNotice Hello\nsend ILSPanelAssosiation OnClickAssociationNotice\nwait 1\n"
			+ "send ILSPanelAssosiation OnClickAssociationAttendance\nwait 1\nsend ILSPanelAssosiation OnClickAssociationAttendance\nwait 1\n"
			+ "send ILSPanelAssosiation OnClickDonate\nsend ILSCtrlPopupAssosiationDonation OnClickDonation\nwait 1\n"
			+ "send ILSPanelAssosiation OnClickDonate\nsend ILSCtrlPopupAssosiationDonation OnClickDonation\nwait 1\n"
			+ "send ILSPanelAssosiation OnClickTab 3\nwait 1\nsend ILSPanelAssosiation OnClickItemBuy 80001\nwait 1\nshow\n");
		Assert.Contains("\"Message\":155000000,\"ResultNumber\":2", szOut);
		Assert.Equal(string.Empty, association.m_szNotice);
		Assert.Contains("\"Message\":162000000,\"ResultNumber\":2", szOut);
		Assert.Contains("\"Message\":161000000,\"ResultNumber\":2", szOut);
		Assert.Equal(GameWorld.ASSOCIATION_ATTENDANCE + GameWorld.ASSOCIATION_DONATION_CONTRIBUTION[0], member.m_iContributionTotal);
		Assert.Equal(ServerFixture.HOME_SP - GameWorld.ASSOCIATION_DONATION_SP[0], member.m_iSP);
		Assert.Equal(10, member.m_iContributionUse);
		Assert.Equal(GameWorld.ASSOCIATION_DONATION_TICKET[0] + 5, member.m_mapInventory[GameWorld.ITEM_AUTO_MATCH]);

		szOut = m_fixture.RunGame(szLeader, OPEN + "send ILSPanelAssosiation OnClickLevelUp\nsend ILSCtrlPopupAssosiationLevelUp OnClickLevelUp\nwait 2\n"
			+ "send ILSPanelAssosiation OnClickUpgrade 1\nsend ILSCtrlPopupAssosiationUpgrade OnClickUpgrade\nwait 2\n"
			+ "type m_inpNotice Train\nsend ILSPanelAssosiation OnClickAssociationNotice\nsend ILSPanelAssosiation OnClickChangeName\n"
			+ "type ILSCtrlPopupAssosiationChangeName/m_inpClubName Castle\nsend ILSCtrlPopupAssosiationChangeName OnClickApply\nwait 2\nshow\n"
			+ "send ILSPanelAssosiation OnClickTab 1\nwait 1\nsend ILSPanelAssosiation OnClickMemberList " + member.m_iID + "\n"
			+ "send ILSPanelAssosiation OnClickMemberMandate\nsend ILSCtrlPopupAssosiationMandate OnClickApply\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\n"
			+ "send ILSPanelAssosiation OnClickMemberList " + member.m_iID + "\nsend ILSPanelAssosiation OnClickMemberRelease\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\n");
		Assert.Contains("ILSPanelAssosiation/m_lblLevel = [030303]Lv.[-]2", szOut);
		Assert.Contains("m_grid/1/m_lblBuffLevel = [030303]Lv.[-]1", szOut);
		Assert.Contains("ILSPanelAssosiation/m_inpNotice = Train", szOut);
		Assert.Contains("ILSPanelAssosiation/m_lblName = Castle", szOut);
		Assert.Equal(GameWorld.ASSOCIATION_ATTENDANCE + GameWorld.ASSOCIATION_DONATION_CONTRIBUTION[0], world.AssociationFund(association));
		Assert.Equal(0, member.m_iAssociationID);
		Assert.Equal("161", member.m_listMail[0].m_szTitle);
	}

	// a club founds an association; another finds it by name, asks to join through the leader's club info
	[Fact]
	public void ClubFoundsAnotherAsksToJoin()
	{
		GameWorld.Club leader = Leader(ServerFixture.NewDataPath(), "Knights", "RoundTable");
		Assert.Equal(0, leader.m_iSP);
		string szData = ServerFixture.NewDataPath();
		m_fixture.RunGame(szData, ServerFixture.Guest("Squires"));
		m_fixture.m_server.World.FindClub("Squires").m_iLevel = GameWorld.ASSOCIATION_JOIN_LEVEL;
		string szOut = m_fixture.RunGame(szData, OPEN + "send ILSPanelAssosiation OnClickTab 2\nwait 1\ntype m_inputFind Round\nsend ILSPanelAssosiation OnClickFind\nwait 1\nshow\n"
			+ "send ILSPanelAssosiation OnClickContact " + leader.m_iID + "\nwait 1\nsend ILSCtrlPopupClubInfo OnClickAssosiationJoin\nwait 1\nshow\n");
		Assert.Contains("m_ctrlView2/m_grid/" + leader.m_iID + "/m_lblName = RoundTable", szOut);
		Assert.Contains("ILSCtrlPopupClubInfo/m_lblTargetAssociation = RoundTable", szOut);
		Assert.Single(leader.m_listMail);
	}
}
