using Xunit;

// the equipment cabinet, its item popups, and wearing from the player detail popup
public class CabinetTests : IClassFixture<ServerFixture>
{
	/// <summary>
	/// opens the cabinet from the context menu; the wait lets the panel come up before the next
	/// send
	/// </summary>
	const string CABINET = "send m_ctrlContext OnClickCabinet\nwait 2\n";
	/// <summary>
	/// confirms the question popup that the sell, combine and socket steps raise first; those steps
	/// go on only after it
	/// </summary>
	const string OK = "wait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\n";

	ServerFixture m_fixture;

	public CabinetTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	GameWorld World { get { return m_fixture.m_server.World; } }

	// a first start to Home; the data folder for the next start
	GameWorld.Club StartClub(string szAccount, string szClub, out string szData)
	{
		// a new folder for each club; the later run is given the same one so it logs in again
		szData = ServerFixture.NewDataPath();
		m_fixture.RunGame(szData, ServerFixture.Home(szAccount, szClub));
		// asserts after a later run read this same object, so they rely on the world changing it
		// in place
		return World.FindClub(szClub);
	}

	// the cabinet lists a new club's three items; the description upgrades one and sells another, asked first; a tab
	// shows its wear type only
	[Fact]
	public void CabinetListsUpgradesAndSells()
	{
		string szData;
		GameWorld.Club club = StartClub("cab1", "Cabinet1", out szData);
		// list order decides the roles: the first is upgraded, the second sold, the third is the
		// only one expected on tab 3
		int iUp = club.m_listEquip[0].m_iID, iSell = club.m_listEquip[1].m_iID, iShoes = club.m_listEquip[2].m_iID;
		string szOut = m_fixture.RunGame(szData, ServerFixture.Login("cab1", false) + CABINET + "show\n"
			+ string.Format("send ILSPanelCabinet OnClickSelected {0}\nsend ILSPanelCabinet OnClickCabientDesc {0}\nwait 1\nshow\n", iUp)
			+ "send ILSCtrlPopupItemDesc OnClickUpgrade\nwait 5\nshow\nsend ILSCtrlPopupEquipUpgrade OnClickExit\nsend ILSCtrlPopupItemDesc OnClickExit\n"
			+ string.Format("send ILSPanelCabinet OnClickCabientDesc {0}\nwait 1\nsend ILSCtrlPopupItemDesc OnClickSell\n", iSell) + OK + "show\n"
			+ "send ILSPanelCabinet OnClickTab 3\nshow\n");
		Assert.Contains("panel Cabinet", szOut);
		// three items out of room for 30, from the first show, before the sale
		Assert.Contains("ILSPanelCabinet/m_lblCount = 3/30", szOut);
		Assert.Contains(string.Format("ILSPanelCabinet/m_ctrlView/m_grid/{0}/m_lblAbility = Attack +1.5", iUp), szOut);
		Assert.Contains("ILSCtrlPopupItemDesc/m_lblContent3 = Reinforce cost : 100 SP", szOut);
		Assert.Contains("ILSCtrlPopupEquipUpgrade/m_lblResultSuccess = Upgrade succeeded!", szOut);
		Assert.Contains(string.Format("ILSPanelCabinet/m_ctrlView/m_grid/{0}/m_trmAttach/m_ctrlPrefabIcon(Clone)/m_lblLevel = +1", iUp), szOut);
		Assert.Contains("was sold for 50SP.", szOut);
		// only the last dump, after OnClickTab 3, is checked; the earlier ones list every item and
		// would pass the checks below by themselves
		string szTab = szOut.Substring(szOut.LastIndexOf("\npanel "));
		Assert.Contains(string.Format("ILSPanelCabinet/m_ctrlView/m_grid/{0}/m_lblContent = ", iShoes), szTab);
		Assert.DoesNotContain(string.Format("ILSPanelCabinet/m_ctrlView/m_grid/{0}/m_lblContent = ", iUp), szTab);
		Assert.Equal(2, club.m_listEquip.Count);
		Assert.Null(World.FindEquipment(club, iSell));
		Assert.Equal(1, World.FindEquipment(club, iUp).m_iLevel);
		// 100 SP for the upgrade, 50 back for the sale
		Assert.Equal(ServerFixture.HOME_SP - 100 + 50, club.m_iSP);
	}

	// two items combine into one shown by the equipment popup; the sale by grade then empties the cabinet
	[Fact]
	public void CombineThenSellByGrade()
	{
		string szData;
		GameWorld.Club club = StartClub("cab2", "Cabinet2", out szData);
		// the third item is left out of the combine and stays until the sale by grade
		int iFirst = club.m_listEquip[0].m_iID, iSecond = club.m_listEquip[1].m_iID;
		string szOut = m_fixture.RunGame(szData, ServerFixture.Login("cab2", false) + CABINET
			+ string.Format("send ILSPanelCabinet OnClickSelected {0}\nsend ILSPanelCabinet OnClickCombine\nwait 1\n", iFirst)
			+ string.Format("send ILSCtrlPopupItemCombine OnClickItemSelect\nwait 1\nsend ILSCtrlPopupCabinetSelectItem OnClickCabinetList {0}\n", iSecond)
			+ "send ILSCtrlPopupCabinetSelectItem OnClickApply\nwait 1\nshow\nsend ILSCtrlPopupItemCombine OnClickApply\n" + OK + "show\n"
			+ "send ILSCtrlPopupEquipGet OnClickExit\nsend ILSPanelCabinet OnClickSellGradeType\nwait 1\nsend ILSCtrlPopupCabinetSell OnClickSellGradeType 2\n"
			+ "show\nsend ILSCtrlPopupCabinetSell OnClickSell\n" + OK + "show\n");
		Assert.Contains("ILSCtrlPopupItemCombine/m_lblPrice = 500", szOut);
		Assert.Contains("ctrl ILSCtrlPopupEquipGet", szOut);
		// three items, less the two combined, plus the one made: 2
		Assert.Contains("ILSCtrlPopupEquipGet/m_lblCount = Items [ffffff]2[-]/30", szOut);
		// grade 2 shows as B; the made item and the third are both at most grade 2, so the sale
		// empties the cabinet
		Assert.Contains("ILSCtrlPopupCabinetSell/m_lblResult = Sell 2 B-grade items for ", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = Item was sold for ", szOut);
		Assert.Contains("ILSPanelCabinet/m_lblCount = 0/30", szOut);
		Assert.Empty(club.m_listEquip);
	}

	// from the player detail popup: wear an item, upgrade it on the card, open, enhance and remove its socket, take it off
	[Fact]
	public void WearUpgradeSocketAndDetachFromDetail()
	{
		string szData;
		GameWorld.Club club = StartClub("cab3", "Cabinet3", out szData);
		GameWorld.Player player = null;
		// the last player on Sub0 wins; the detail popup is opened on this card
		foreach (GameWorld.Player p in club.m_listPlayer)
		{
			if (p.m_iFormation == (int)eILSFormation.Sub0)
				player = p;
		}
		GameWorld.Equipment equip = null;
		// wear type 0 matches equip field 0, which is pressed in the detail popup
		foreach (GameWorld.Equipment e in club.m_listEquip)
		{
			if (e.m_iWearType == 0)
				equip = e;
		}
		// the one expansion item the socket step uses up; its count must be 0 afterwards
		World.Give(club, GameWorld.ITEM_SOCKET_EXPANSION, 1);
		string szOut = m_fixture.RunGame(szData, ServerFixture.Login("cab3", false) + "send m_ctrlMenu OnClickManagement\nwait 2\n"
			+ string.Format("send ILSDataManager/ILSPanelManager/ILSPanelPlayer/m_ctrlView/m_grid/{0} OnActivateCheckMark\n", player.m_iID)
			+ "send ILSPanelPlayer OnClickCard\nwait 1\nsend ILSCtrlPopupDetail OnClickEquipField 0\nwait 2\nshow\n"
			+ string.Format("send ILSCtrlPopupCabinet OnClickCabinetList {0}\nsend ILSCtrlPopupCabinet OnClickEquip\nwait 2\nshow\n", equip.m_iID)
			+ "send ILSCtrlPopupDetail OnClickEquipItem 0\nwait 1\nsend ILSCtrlPopupItemDesc OnClickUpgrade\nwait 5\nsend ILSCtrlPopupEquipUpgrade OnClickExit\n"
			+ "send ILSCtrlPopupItemDesc OnClickSocketExpantion\n" + OK + "send ILSCtrlPopupItemDesc OnClickSocketInfo\nwait 1\nshow\n"
			+ "send ILSCtrlPopupSocketInfo OnClickSocketEnhance\n" + OK + "show\nsend ILSCtrlPopupItemDesc OnClickSocketInfo\nwait 1\n"
			+ "send ILSCtrlPopupSocketInfo OnClickSocketRemove\n" + OK + "show\nsend ILSCtrlPopupItemDesc OnClickDetach\nwait 2\nshow\n");
		Assert.Contains(string.Format("ILSCtrlPopupCabinet/m_ctrlView/m_grid/{0}/m_lblContent = ", equip.m_iID), szOut);
		Assert.Contains("ILSCtrlPopupDetail/m_ctrlItemIcon0/m_lblTitle = [000000][Attack C][-] [FF0000]+1[-]", szOut);
		Assert.Contains("ILSCtrlPopupSocketInfo/m_lblCost = 1,000SP", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = The socket was enhanced!", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = Socket was deleted.", szOut);
		// taken off, the slot is empty and the item is still in the cabinet list
		Assert.Null(player.m_arrEquip[0]);
		Assert.Contains(equip, club.m_listEquip);
		Assert.Equal(1, equip.m_iLevel);
		// -1 is what the socket slot holds after removal
		Assert.Equal(-1, player.m_arrEquipSocket[0]);
		Assert.Equal(0, club.m_mapInventory[GameWorld.ITEM_SOCKET_EXPANSION]);
		// 100 SP for the upgrade, 1,000 SP for the socket enhance as the popup showed, then the
		// removal price
		Assert.Equal(ServerFixture.HOME_SP - 100 - 1000 - GameWorld.SOCKET_REMOVE_SP, club.m_iSP);
	}

	// the screens refuse first: an upgrade with too little SP, a combine with no item of the same grade
	[Fact]
	public void ScreensSayTooLittleSPAndNoPartner()
	{
		string szData;
		GameWorld.Club club = StartClub("cab4", "Cabinet4", out szData);
		GameWorld.Equipment equip = club.m_listEquip[0];
		// the other two get grades 2 and 3 so the first has no partner of its grade
		club.m_listEquip[1].m_iGrade = 2;
		club.m_listEquip[2].m_iGrade = 3;
		// 50 SP is under the 100 an upgrade costs
		club.m_iSP = 50;
		string szOut = m_fixture.RunGame(szData, ServerFixture.Login("cab4", false) + CABINET
			+ string.Format("send ILSPanelCabinet OnClickCabientDesc {0}\nwait 1\nsend ILSCtrlPopupItemDesc OnClickUpgrade\nwait 1\nshow\n", equip.m_iID)
			+ "send ILSCtrlPopupMsg OnClickCancel\nsend ILSCtrlPopupItemDesc OnClickExit\n"
			+ string.Format("send ILSPanelCabinet OnClickSelected {0}\nsend ILSPanelCabinet OnClickCombine\nwait 1\n", equip.m_iID)
			+ "send ILSCtrlPopupItemCombine OnClickItemSelect\nwait 1\nshow\n");
		Assert.Contains("= Not enough SP. Go to the shop?", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = This item can't be worn by this player.", szOut);
		// neither refusal changes the item or the list
		Assert.Equal(0, equip.m_iLevel);
		Assert.Equal(3, club.m_listEquip.Count);
	}

	// an upgrade is refused for too little SP and at the top level; the item stays as it was
	[Fact]
	public void UpgradeRefusedForTooLittleSPOrTopLevel()
	{
		// made in the world only; Post sends the message without a client run
		GameWorld.Club club = m_fixture.NewClub("CabUp");
		GameWorld.Equipment equip = club.m_listEquip[0];
		// one SP under the 100 the upgrade costs; ResultNumber 2 is that refusal
		club.m_iSP = 99;
		Assert.Contains("\"ResultNumber\":2,", m_fixture.Post(club, eILSMessage.UpgradeEquipment, equip.m_iID, 0));
		Assert.Equal(0, equip.m_iLevel);
		Assert.Equal(99, club.m_iSP);
		// enough SP again, so only the top level can refuse, with ResultNumber 1, and nothing is
		// taken
		equip.m_iLevel = GameWorld.EQUIP_LEVEL_MAX;
		club.m_iSP = GameWorld.START_SP;
		Assert.Contains("\"ResultNumber\":1,", m_fixture.Post(club, eILSMessage.UpgradeEquipment, equip.m_iID, 0));
		Assert.Equal(GameWorld.START_SP, club.m_iSP);
	}

	// a sale by grade sells the equipment items up to that grade only, and pays their price; none left: refused
	[Fact]
	public void SaleByGradeSellsOnlyUpToThatGrade()
	{
		GameWorld.Club club = m_fixture.NewClub("CabSell");
		// the first item (grade 3) must stay; the second (grade 2) and the untouched third are
		// sold
		club.m_listEquip[0].m_iGrade = 3;
		club.m_listEquip[1].m_iGrade = 2;
		// Param is the sum paid for the two sold: 50 + 150 = 200
		Assert.Contains("\"ResultNumber\":0,\"Param\":200", m_fixture.Post(club, eILSMessage.SellEquipmentGrade, 2));
		Assert.Single(club.m_listEquip);
		Assert.Equal(3, club.m_listEquip[0].m_iGrade);
		Assert.Equal(GameWorld.START_SP + 50 + 150, club.m_iSP);
		// nothing up to grade 2 is left: ResultNumber 1
		Assert.Contains("\"ResultNumber\":1,", m_fixture.Post(club, eILSMessage.SellEquipmentGrade, 2));
	}

	// combining needs two items of one type and grade; a worn item can't be sold; a full socket takes no more
	[Fact]
	public void RefusalsOfCombineSaleAndSocket()
	{
		GameWorld.Club club = m_fixture.NewClub("CabRefuse");
		GameWorld.Equipment equip1 = club.m_listEquip[0], equip2 = club.m_listEquip[1];
		equip2.m_iGrade = 2;
		// different grades, then the same item twice: both are refused and nothing is consumed
		Assert.Contains("\"ResultNumber\":1,", m_fixture.Post(club, eILSMessage.CombineEquipment, equip1.m_iID, equip2.m_iID));
		Assert.Contains("\"ResultNumber\":1,", m_fixture.Post(club, eILSMessage.CombineEquipment, equip1.m_iID, equip1.m_iID));
		Assert.Equal(3, club.m_listEquip.Count);

		GameWorld.Player player = club.m_listPlayer[0];
		Assert.Contains("\"ResultNumber\":0,", m_fixture.Post(club, eILSMessage.WearEquipment, player.m_iID, equip1.m_iID, equip1.m_iWearType));
		// a worn item is refused for sale and stays in its slot
		Assert.Contains("\"ResultNumber\":1,", m_fixture.Post(club, eILSMessage.SellEquipment, equip1.m_iID));
		Assert.Same(equip1, player.m_arrEquip[equip1.m_iWearType]);

		// the socket is at the maximum for the player's grade; the enhance is refused and no SP is
		// taken
		player.m_arrEquipSocket[0] = ILSGlobal.m_socketEnchanceMAX[player.m_iGrade];
		Assert.Contains("\"ResultNumber\":1,", m_fixture.Post(club, eILSMessage.SocketEnhance, player.m_iID, (int)eILSSocketType.Item, 0));
		Assert.Equal(GameWorld.START_SP, club.m_iSP);
		// (wear type + 1) % 3 is another of the three slots, e.g. 2 gives 0, so this item is not
		// there to take off
		Assert.Contains("\"ResultNumber\":2,", m_fixture.Post(club, eILSMessage.DetachEquipment, player.m_iID, (equip1.m_iWearType + 1) % 3));
	}
}
