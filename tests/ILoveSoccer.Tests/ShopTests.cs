using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Xunit;

// the shop and its purchases, through the scene and the server stand-in
public class ShopTests : IClassFixture<ServerFixture>
{
	// Home's daily check closed, then the shop through the context menu
	const string SHOP = "send ILSCtrlPopupDailyCheck OnClickExit\nsend m_ctrlContext OnClickShop\nwait 2\n";

	ServerFixture m_fixture;

	public ShopTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	GameWorld World { get { return m_fixture.m_server.World; } }

	// the shop lists its first tab with prices; a card box and an equipment box bought on the list, SP bought
	// through the description: the world pays them and the popups show them
	[Fact]
	public void ShopListsAndSellsCardsEquipmentAndSP()
	{
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.Home("shopper", "Buyers") + SHOP + "show\n"
			+ "send ILSPanelShop OnClickPurchase 10004\nwait 4\nsend ILSPanelShop OnClickPurchase 10005\nwait 4\nshow\n"
			+ "send ILSPanelShop OnClickTab 4\nsend ILSPanelShop OnClickPurchase 10201\nwait 1\nshow\n"
			+ "send ILSCtrlPopupShopDesc OnClickBuy\nwait 2\nshow\nsend ILSCtrlBackButton OnClickBack\nwait 2\nsend m_ctrlContext OnClickCabinet\nwait 2\nshow\n");
		Assert.Contains("panel Shop", szOut);
		Assert.Contains("ILSPanelShop/m_ctrlView/m_grid/10004/m_lblTitle = Player card box", szOut);
		Assert.Contains("ILSPanelShop/m_ctrlView/m_grid/10006/m_lblPrice = 300", szOut);
		Assert.Contains("ILSCtrlPopupCardGet/m_lblTitle = New player!", szOut);
		Assert.Contains("ILSCtrlPopupEquipGet/m_Equip/m_lblGrade = C", szOut);
		Assert.Contains("ILSPanelShop/m_lblVIPLevelExp1 = (50/100)", szOut);
		Assert.Contains("ILSCtrlPopupShopDesc/m_lblContent2 = 50 GP\\n[ffffff]40[-] GP", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = You bought 5,000 SP.", szOut);
		GameWorld.Club club = World.FindClub("Buyers");
		Assert.Equal(GameWorld.START_GP - 30 - 20 - 10, club.m_iGP);
		Assert.Equal(ServerFixture.HOME_SP + 5000, club.m_iSP);
		Assert.Equal(19, club.m_listPlayer.Count);
		Assert.Equal(4, club.m_listEquip.Count);	// the three a new club has, and the one bought
		string szRow = string.Format("ILSPanelCabinet/m_ctrlView/m_grid/{0}/m_trmAttach/m_ctrlPrefabIcon(Clone)/m_lblTitle = ", club.m_listEquip[3].m_iID);
		Assert.Contains("ILSCtrlPopupEquipGet/m_Equip/m_lblTitle = " + szOut.Substring(szOut.IndexOf(szRow) + szRow.Length).Split('\n')[0] + "\n", szOut);
		Assert.Equal(60, club.m_iVIP);
	}

	// too little GP: the description shows the shortfall and the server refuses, the world pays nothing;
	// other items by count: 10 match point items for 50 GP
	[Fact]
	public void TooLittleGPIsRefusedAndItemsBuyByCount()
	{
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.Home("poor", "Poors") + SHOP
			+ "send ILSPanelShop OnClickPurchase 10006\nwait 1\nshow\nsend ILSCtrlPopupShopDesc OnClickBuy\nwait 2\n"
			+ "send ILSPanelShop OnClickTab 4\nsend ILSPanelShop OnClickPurchase 10202\nsend ILSCtrlPopupShopDesc OnClickItemCount 10\nwait 1\n"
			+ "send ILSCtrlPopupShopDesc OnClickBuy\nwait 2\nshow\n");
		Assert.Contains("ILSCtrlPopupShopDesc/m_lblContent2 = 100 GP\\n[ff0000]-200[-] GP", szOut);
		Assert.Contains("\"Message\":24000000,\"ResultNumber\":1,", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = You bought Match points.", szOut);
		GameWorld.Club club = World.FindClub("Poors");
		Assert.Equal(18, club.m_listPlayer.Count);
		Assert.Equal(GameWorld.START_GP - 50, club.m_iGP);
		Assert.Equal(10, club.m_iMatchPointItem);
		Assert.Equal(1, World.MissionCount(club, GameWorld.MISSION_SHOP));
	}

	// a GP item asks for a ticket and goes to billing, which answers unpaid: no GP, and a receipt made by hand is refused;
	// with billing paid by the test's own switch, the store's receipt then credits the GP and its bonus once
	[Fact]
	public void UnpaidPurchaseCreditsNothingAndAReceiptCreditsOnce()
	{
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.Home("payer", "Payers") + SHOP
			+ "send ILSPanelShop OnClickTab 3\nsend ILSPanelShop OnClickPurchase 10101\nwait 1\nshow\nsend ILSCtrlPopupShopDesc OnClickBuy\nwait 2\n");
		Assert.Contains("ILSCtrlPopupShopDesc/m_lblPrice = TWD 1,000", szOut);
		Assert.Contains("Java BuyGP ils_10101: not paid", szOut);
		GameWorld.Club club = World.FindClub("Payers");
		Assert.Equal(GameWorld.START_GP, club.m_iGP);
		string szTicket = null;
		foreach (KeyValuePair<string, GameWorld.GPTicket> pair in World.m_mapGPTicket)
		{
			if (pair.Value.m_iClubID == club.m_iID && pair.Value.m_iItemID == 10101)
				szTicket = pair.Key;
		}
		Assert.NotNull(szTicket);

		string szData = JsonSerializer.Serialize(new Dictionary<string, object> { { "orderId", "GPA.1" }, { "productId", "ils_10101" } });
		string szSignature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(szData)));
		Assert.Contains("\"ResultNumber\":6,", m_fixture.Post(club, eILSMessage.BuyGP, szTicket, "GPA.1", szData, szSignature));
		Assert.Equal(GameWorld.START_GP, club.m_iGP);
		UnityEngine.AndroidJavaObject.m_bBillingPaid = true;
		Assert.Contains("\"ResultNumber\":6,", m_fixture.Post(club, eILSMessage.BuyGP, szTicket, "GPA.1", szData, "forged"));
		Assert.Contains("\"ResultNumber\":0,", m_fixture.Post(club, eILSMessage.BuyGP, szTicket, "GPA.1", szData, szSignature));
		UnityEngine.AndroidJavaObject.m_bBillingPaid = false;
		Assert.Equal(GameWorld.START_GP + 100 + 10, club.m_iGP);
		Assert.Contains("\"ResultNumber\":5,", m_fixture.Post(club, eILSMessage.BuyGP, szTicket, "GPA.1", szData, szSignature));
		Assert.Equal(GameWorld.START_GP + 110, club.m_iGP);
	}

	// the VIP popup lists the Reward_VIP levels; a package above the club's VIP level is refused: by the client
	// without VIP points, by the server's ticket below the level; GP spent gives VIP points and opens the VIP tab
	[Fact]
	public void VIPPackagesAreGatedByTheVIPLevel()
	{
		const string BUY_MP = "send ILSPanelShop OnClickPurchase 10202\nsend ILSCtrlPopupShopDesc OnClickItemCount 10\nsend ILSCtrlPopupShopDesc OnClickBuy\nwait 2\n";
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.Home("vip", "Vips") + SHOP + "send ILSPanelShop OnClickVIP\nwait 1\nshow\n"
			+ "send ILSCtrlPopupVIP OnClickExit\nsend ILSPanelShop OnClickPurchase 50005\nsend ILSCtrlPopupShopDesc OnClickBuy\nwait 1\nshow\n"
			+ "send ILSPanelShop OnClickTab 4\n" + BUY_MP + BUY_MP + "send ILSPanelShop OnClickTab 2\nwait 1\nshow\n"
			+ "send ILSPanelShop OnClickPurchase 50005\nsend ILSCtrlPopupShopDesc OnClickBuy\nwait 2\n");
		Assert.Contains("ILSCtrlPopupVIP/m_ctrlView/m_grid/19/m_lblUsedGP = 21,000 GP", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = Your VIP level is too low.", szOut);
		Assert.Contains("ILSPanelShop/m_lblVIPLevel1 = VIP [030303]Lv.[-]1", szOut);
		Assert.Contains("ILSPanelShop/m_ctrlView/m_grid/50001/m_lblTitle = VIP 1 package", szOut);
		Assert.DoesNotContain("m_grid/50005/m_lblTitle", szOut);
		Assert.Contains("\"Message\":31000000,\"ResultNumber\":2,", szOut);
		GameWorld.Club club = World.FindClub("Vips");
		Assert.Equal(100, club.m_iVIP);
		Assert.DoesNotContain(World.m_mapGPTicket.Values, t => t.m_iClubID == club.m_iID);
	}

	// the ad item plays its ad and the reward box shows the SP paid; the next ad waits for its cool-down
	[Fact]
	public void AdRewardPaysItsBoxThenCoolsDown()
	{
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.Home("viewer", "Viewers") + SHOP
			+ "send ILSPanelShop OnClickTab 4\nsend ILSPanelShop OnClickPurchase 11000\nwait 3\nshow\nsend ILSPanelShop OnClickPurchase 11000\nwait 1\nshow\n");
		Assert.Contains("AdVideo shown", szOut);
		Assert.Contains("ILSCtrlPopupEventBox/m_ctrlRewardItem/m_lblName = 100 SP", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = The next ad is not ready yet.", szOut);
		GameWorld.Club club = World.FindClub("Viewers");
		Assert.Equal(ServerFixture.HOME_SP + 100, club.m_iSP);
		Assert.Equal(1, club.m_iAdCount);
	}

	// a Welvatix user new to the platform has no cash (it is bought with money): the exchange popup shows 0 and
	// refuses; cash the test gives is exchanged, 100 of it for 80 GP; a developer account has no cash; Login.inl
	// keeps the account and not the password
	[Fact]
	public void WelvatixCashExchangesForGP()
	{
		string szData = ServerFixture.NewDataPath();
		string szOut = m_fixture.RunGame(szData, ServerFixture.SIGNUP
			+ "type m_inpAccountWelvatix wally\ntype m_inpPasswordWelvatix pw\nsend ILSPanelLogin OnClickWelvatixLogin\nwait 3\n"
			+ ServerFixture.CreateClub("Wallies") + SHOP + "send ILSPanelShop OnClickWelvatixShopExchange\nwait 2\nshow\n"
			+ "type m_inpPrice 102\nsend ILSCtrlPopupWelvatixShopExchange OnChangePriceAmount\nsend ILSCtrlPopupWelvatixShopExchange OnClickExchange\nwait 1\n"
			+ "send ILSCtrlPopupWelvatixShopExchange OnPopupOK 0\nwait 2\nshow\n", "wally");
		Assert.Contains("ILSCtrlPopupWelvatixShopExchange/m_lblCur = 0", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = Not enough cash to exchange.", szOut);
		Assert.Equal("5,wally,", System.IO.File.ReadAllText(System.IO.Path.Combine(szData, "Login.inl")));
		GameWorld.Club club = World.FindClub("Wallies");
		Assert.Equal(GameWorld.START_GP, club.m_iGP);
		World.m_mapWelvatixCash["wally"] = 1000;
		Assert.Contains("\"ResultNumber\":0,\"Param\":900", m_fixture.Post(club, eILSMessage.CreateGamePurchases, "wally", World.m_mapWelvatixUSN["wally"], 80, 100));
		Assert.Equal(GameWorld.START_GP + 80, club.m_iGP);
		Assert.Equal(900, World.m_mapWelvatixCash["wally"]);

		szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.Home("nocash", "Nocash") + SHOP
			+ "send ILSPanelShop OnClickWelvatixShopExchange\nwait 2\nshow\n");
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = The exchange failed.", szOut);
	}

}
