using Xunit;

// the transfer market (PlayCoin through the wallet stand-in) and the auction
public class MarketTests : IClassFixture<ServerFixture>
{
	/// <summary>
	/// Opens the market panel from the context menu; the handler name is spelled as the client
	/// defines it.
	/// </summary>
	const string MARKET = "send m_ctrlContext OnClickAcution\nwait 2\n";
	// the wallet: no address yet, so the purchase asks to open the wallet app, whose address is pasted and checked
	const string WALLET = "send ILSPanelTransferMarket OnClickPurchase\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 1\n"
		+ "send ILSCtrlPopupWallet OnClickPaste\nsend ILSCtrlPopupWallet OnClickVerify\nwait 2\n";
	/// <summary>
	/// Rows of the settlement tab are keyed by sale id, so a script reaches a sale's row by
	/// appending its m_iID to this path.
	/// </summary>
	const string ADJUST = "ILSDataManager/ILSPanelManager/ILSPanelTransferMarket/m_ctrlViewAdjust/m_grid/";

	ServerFixture m_fixture;

	public MarketTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	GameWorld World { get { return m_fixture.m_server.World; } }

	// a club made through the world's own calls, with a reserve card of the license
	GameWorld.Club OtherClub(string szName, int iLicense, out GameWorld.Player player)
	{
		// The account and the club share one name, which is how later FindAccount(eILSLogin.Dev,
		// name) calls find this account.
		GameWorld.Club club = World.CreateClub(World.NewAccount(eILSLogin.Dev, szName, "pw"), szName, 2);
		player = World.NewPlayer(iLicense);
		// The license card is added after CreateClub, so m_listPlayer[0] is the card the club was
		// created with, not this one.
		club.m_listPlayer.Add(player);
		return club;
	}

	// a card of another club is listed, shown by its position (DF) through the sort list; its purchase from the
	// wallet is refused by the wallet app and nothing changes hands; a card of the club is put on sale. Paid through
	// the world, the card is taken in the settlement tab, and the club's own sale, bought by another club, is settled
	// into the wallet
	[Fact]
	public void BuyCardFromWalletAndSellItAgain()
	{
		GameWorld.Player player, mine;
		GameWorld.Club seller = OtherClub("MSellers", 30003, out player);
		GameWorld.Player keeper = World.NewPlayer(30000);
		seller.m_listPlayer.Add(keeper);
		Assert.Equal(0, World.SellPlayer(seller, keeper, 8));
		// The keeper is listed first so that the last sale is the player's. At price 7 the
		// purchase is a wallet payment of 700, shown as 993.00 left of 1,000.00, so the wallet
		// counts hundredths.
		Assert.Equal(0, World.SellPlayer(seller, player, 7));
		GameWorld.Sale sale = World.m_listSale[World.m_listSale.Count - 1];
		GameWorld.Club buyer = OtherClub("MBuyers", 10004, out mine);

		string szData = ServerFixture.NewDataPath();
		// "9a" is typed and sold twice before the plain "9"; only the price 9 sale is read back
		// below. The last step searches by the keeper's name.
		string szOut = m_fixture.RunGame(szData, ServerFixture.Login("MBuyers") + MARKET + "show\n"
			+ "type ILSPanelTransferMarket/m_popupListBuy0 DF\nwait 1\nshow\n" + WALLET + "wait 3\nshow\n"
			+ "send ILSPanelTransferMarket OnClickPurchase\nwait 1\nshow\nsend ILSCtrlPopupPLCUse OnClickBuy\nwait 3\nshow\n"
			+ "send ILSPanelTransferMarket OnClickTab 1\nwait 2\nsend ILSPanelTransferMarket OnClickSelling\nwait 1\n"
			+ "type m_inpSellPrice 9a\nsend ILSCtrlPopupPLCUse OnChangeSellPrice\ntype m_inpSellPrice 9a\nsend ILSCtrlPopupPLCUse OnClickSell\n"
			+ "type m_inpSellPrice 9\nsend ILSCtrlPopupPLCUse OnClickSell\nwait 2\nsend ILSPanelTransferMarket OnClickTab 2\nwait 2\nshow\n"
			+ "send ILSPanelTransferMarket OnClickTab 0\nwait 2\nsend ILSPanelTransferMarket OnClickSearchPopup\ntype m_inpSearch Min-jun\n"
			+ "send ILSPanelTransferMarket OnSubmitFindPlayer\nwait 1\nshow\n", "mbuyer");
		string szCard = "ILSPanelTransferMarket/m_ctrlView/m_grid/" + player.m_iID + "/";
		// Each show starts a "panel" line. Piece 1 is the list before the DF sort, piece 2 the
		// list after it, and the last piece is the name search.
		string[] arrShow = szOut.Split("\npanel ");
		Assert.Contains(szCard + "m_lblName = Oliver Smith", arrShow[2]);
		Assert.DoesNotContain("No players are registered.", arrShow[2]);
		Assert.Contains("/m_grid/" + keeper.m_iID + "/m_lblName = Min-jun Park", arrShow[1]);
		// The keeper is in the unfiltered list but not in the DF list.
		Assert.DoesNotContain("/m_grid/" + keeper.m_iID + "/", arrShow[2]);
		Assert.Contains("/m_grid/" + keeper.m_iID + "/m_lblName = Min-jun Park", arrShow[arrShow.Length - 1]);
		Assert.DoesNotContain(szCard, arrShow[arrShow.Length - 1]);
		Assert.Contains(szCard + "m_lblState = 7", szOut);
		Assert.Contains("ILSCtrlStateBar/m_lblCoin = 1,000.00", szOut);
		Assert.Contains("ILSCtrlPopupPLCUse/m_lblBuy1 = 993.00", szOut);
		// The refused payment must leave the coins at 1,000.00, with no buyer, no card moved and
		// the wallet at START_PLAYCOIN.
		Assert.Matches("PlayWallet payment PAY[0-9]+ of 700: refused", szOut);
		Assert.DoesNotContain("ILSCtrlStateBar/m_lblCoin = 993.00", szOut);
		Assert.Contains("/m_lblState1 = On sale", szOut);
		GameWorld.Account account = World.FindAccount(eILSLogin.Dev, "MBuyers");
		Assert.Null(sale.m_buyer);
		Assert.Equal(GameWorld.SALE_ONSALE, World.SellerState(sale));
		Assert.DoesNotContain(player, buyer.m_listPlayer);
		Assert.Equal(GameWorld.START_PLAYCOIN, World.PlayCoin(account.m_szWallet));
		// The club's own sale at price 9 is the newest sale in the world.
		GameWorld.Sale resale = World.m_listSale[World.m_listSale.Count - 1];
		Assert.Same(mine, resale.m_player);
		Assert.Same(buyer, resale.m_seller);

		// the purchase paid: its check moves the coins; another club buys the club's own sale
		GameWorld.Payment payment;
		// A purchase must go request, CheckPayment, complete, in that order; only the checked
		// payment moves the 700 out of the wallet.
		Assert.Equal(0, World.BuyRequest(buyer, account, sale, out payment));
		Assert.True(World.CheckPayment(payment.m_szNo));
		Assert.Equal(0, World.BuyComplete(buyer, sale, payment.m_szNo));
		Assert.Equal(GameWorld.START_PLAYCOIN - 700, World.PlayCoin(account.m_szWallet));
		Assert.Equal(GameWorld.SALE_SOLD, sale.m_iSellerState);
		GameWorld.Account other = World.NewAccount(eILSLogin.Dev, "mthird", "pw");
		GameWorld.Club third = World.CreateClub(other, "MThirds", 2);
		// Each test uses its own wallet address because the fixture's world is shared across the
		// class and balances are kept per address.
		other.m_szWallet = "PLC" + new string('0', 32);
		Assert.Equal(0, World.BuyRequest(third, other, resale, out payment));
		Assert.True(World.CheckPayment(payment.m_szNo));
		Assert.Equal(0, World.BuyComplete(third, resale, payment.m_szNo));

		// the next start takes the card and settles the sale into the wallet
		szOut = m_fixture.RunGame(szData, ServerFixture.Login("MBuyers", false) + MARKET + "send ILSPanelTransferMarket OnClickTab 2\nwait 2\nshow\n"
			+ "send " + ADJUST + sale.m_iID + " OnClickComplete 1\nwait 2\nshow\nsend " + ADJUST + resale.m_iID + " OnClickComplete 2\nwait 1\nshow\n"
			+ "send ILSCtrlPopupPLCUse OnClickSettlement\nwait 4\nshow\n", "mbuyer");
		Assert.Contains("m_ctrlViewAdjust/m_grid/" + sale.m_iID + "/m_lblState1 = Bought", szOut);
		Assert.Contains("m_ctrlViewAdjust/m_grid/" + resale.m_iID + "/m_lblState1 = Sold", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = You got a new player card.", szOut);
		// 6.30 is the price 9 (900) less 30%: 630 reaches the seller's wallet.
		Assert.Contains("ILSCtrlPopupPLCUse/m_lblSettlement2 = 6.30", szOut);
		// 1,000.00 − 7.00 + 6.30 = 999.30.
		Assert.Contains("ILSCtrlStateBar/m_lblCoin = 999.30", szOut);
		Assert.Contains(player, buyer.m_listPlayer);
		Assert.Equal(GameWorld.START_PLAYCOIN - 700 + 630, World.PlayCoin(account.m_szWallet));
		Assert.Equal(GameWorld.SALE_DONE, resale.m_iSellerState);
	}

	// a sale a buyer is paying for can't be cancelled: the world refuses and the screen says so
	[Fact]
	public void SaleCancelRefusedWhileBuyerPays()
	{
		string szData = ServerFixture.NewDataPath();
		// This first run only creates the account and club, so the world can find "CSellers"
		// afterwards.
		m_fixture.RunGame(szData, ServerFixture.Home("cseller", "CSellers"));
		GameWorld.Club seller = World.FindClub("CSellers");
		GameWorld.Player player = World.NewPlayer(10004);
		seller.m_listPlayer.Add(player);
		// Price 3 is accepted for this card, while price 4 is refused for the 30003 card below, so
		// the minimum depends on the card.
		Assert.Equal(0, World.SellPlayer(seller, player, 3));
		GameWorld.Sale sale = World.m_listSale[World.m_listSale.Count - 1];
		GameWorld.Player third;
		OtherClub("CThirds", 10005, out third);
		GameWorld.Account other = World.FindAccount(eILSLogin.Dev, "CThirds");
		other.m_szWallet = "PLC" + new string('1', 32);
		GameWorld.Payment payment;
		// A request with no CheckPayment leaves the sale mid-payment.
		Assert.Equal(0, World.BuyRequest(World.FindClub("CThirds"), other, sale, out payment));

		string szOut = m_fixture.RunGame(szData, ServerFixture.Login("cseller", false) + MARKET + "send ILSPanelTransferMarket OnClickTab 2\nwait 2\n"
			+ "send " + ADJUST + sale.m_iID + " OnClickComplete 0\nwait 2\nshow\n");
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = It is already requested.", szOut);
		Assert.Equal(GameWorld.SALE_ONSALE, sale.m_iSellerState);
		// A listed card stays off the club's list until the cancel goes through.
		Assert.DoesNotContain(player, seller.m_listPlayer);
	}

	// the market's rules: squad, locked and cheap cards are not sold, nor more than the limit; a wallet too small
	// neither asks nor pays
	[Fact]
	public void MarketRefusesWhatCantBeDone()
	{
		GameWorld.Player player;
		GameWorld.Club club = OtherClub("XSellers", 30003, out player);
		Assert.Equal((int)eILSServerErrorMessage.TransferMarketSellPlayer_IsNotSell, World.SellPlayer(club, club.m_listPlayer[0], 50));
		// The lock is cleared again so the next call reaches the price rule.
		player.m_iLock = 1;
		Assert.Equal((int)eILSServerErrorMessage.TransferMarketSellPlayer_IsNotSell, World.SellPlayer(club, player, 50));
		player.m_iLock = 0;
		Assert.Equal((int)eILSServerErrorMessage.TransferMarketSellPlayer_LessThanMinimum, World.SellPlayer(club, player, 4));
		// MARKET_SELL_MAX price-1 sales fill the club's limit, so a valid price is then refused by
		// count alone and the card stays.
		for (int i = 0; i < GameWorld.MARKET_SELL_MAX; i++)
		{
			GameWorld.Player p = World.NewPlayer(10004);
			club.m_listPlayer.Add(p);
			Assert.Equal(0, World.SellPlayer(club, p, 1));
		}
		Assert.Equal((int)eILSServerErrorMessage.TransferMarketSellPlayer_SellPlayerMaxOver, World.SellPlayer(club, player, 50));
		Assert.Contains(player, club.m_listPlayer);

		GameWorld.Player other;
		GameWorld.Club buyer = OtherClub("XBuyers", 10005, out other);
		GameWorld.Account account = World.FindAccount(eILSLogin.Dev, "XBuyers");
		// This is a price-1 sale, which needs 100 in the wallet. A missing address or a balance of
		// 99 is refused, and 100 is enough.
		GameWorld.Sale sale = World.m_listSale[World.m_listSale.Count - 1];
		GameWorld.Payment payment;
		Assert.Equal((int)eILSServerErrorMessage.TransferMarketBuyPlayerRequest_IsNotBuy, World.BuyRequest(buyer, account, sale, out payment));
		account.m_szWallet = "PLC" + new string('2', 32);
		World.m_mapWallet[account.m_szWallet] = 99;
		Assert.Equal((int)eILSServerErrorMessage.TransferMarketBuyPlayerRequest_IsNotBuy, World.BuyRequest(buyer, account, sale, out payment));
		Assert.Null(sale.m_buyer);
		World.m_mapWallet[account.m_szWallet] = 100;
		Assert.Equal(0, World.BuyRequest(buyer, account, sale, out payment));
		// The balance drops below 100 after the request, so the check fails, takes nothing and
		// leaves the sale unpaid.
		World.m_mapWallet[account.m_szWallet] = 50;
		Assert.False(World.CheckPayment(payment.m_szNo));
		Assert.Equal(50, World.m_mapWallet[account.m_szWallet]);
		Assert.False(sale.m_bPaid);
	}

	// the auction: tenders hold their SP; at the close the card goes to the best one, its SP to the seller and
	// the others' SP back
	[Fact]
	public void AuctionCardGoesToBestTender()
	{
		GameWorld.Player player, p1, p2;
		GameWorld.Club seller = OtherClub("ASellers", 30003, out player);
		GameWorld.Club c1 = OtherClub("ATender1", 10004, out p1), c2 = OtherClub("ATender2", 10005, out p2);
		// 900 is the auction's id for GetAuction, and 1000 the lowest tender accepted; the card
		// leaves the seller at registration.
		GameWorld.Auction auction = World.RegisterAuction(seller, 900, player, 1000);
		Assert.DoesNotContain(player, seller.m_listPlayer);
		Assert.Equal((int)eILSServerErrorMessage.AuctionTender_LessThanLowest, World.PlaceTender(c1, auction, 999));
		Assert.Equal((int)eILSServerErrorMessage.AuctionTender_IsNotEnoughSP, World.PlaceTender(c1, auction, GameWorld.START_SP + 1));
		Assert.Equal(0, World.PlaceTender(c1, auction, 3000));
		Assert.Equal(0, World.PlaceTender(c2, auction, 2000));
		Assert.Equal(GameWorld.START_SP - 3000, c1.m_iSP);
		// Before m_dtClose the close pass leaves the auction open.
		World.CloseAuctions();
		Assert.NotNull(World.GetAuction(900));
		auction.m_dtClose = GameWorld.Now();
		World.CloseAuctions();
		Assert.Null(World.GetAuction(900));
		Assert.Contains(player, c1.m_listPlayer);
		// The seller gets the best tender of 3000, and c2's 2000 comes back in full.
		Assert.Equal(GameWorld.START_SP + 3000, seller.m_iSP);
		Assert.Equal(GameWorld.START_SP, c2.m_iSP);
	}
}
