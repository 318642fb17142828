// Stand-in for the game server: the transfer market (cards on sale for PlayCoin, settled afterwards) and the
// auction (cards for SP, that go to the best tender when the auction closes).
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int MARKET_SEC = 86400;		// a card stays on sale a day
	public const int MARKET_SELL_MAX = 5;		// cards a club may have on sale at once
	public const int MARKET_TAX = 30;			// % of a sale the market keeps
	public const int AUCTION_SEC = 3600;		// an auction closes an hour after it opens

	// the states of a sale as the settlement tab shows them (ILSCtrlItemTransferMarketAdjustment)
	public const int SALE_ONSALE = 0, SALE_SOLD = 1, SALE_PURCHASE = 2, SALE_EXPIRY = 3, SALE_CANCEL = 4, SALE_REQUEST = 5, SALE_DONE = -1;

	public class Sale
	{
		public int m_iID;
		public Club m_seller;
		public Player m_player;
		public int m_iPrice;			// PLC
		public DateTime m_dtRegister;
		public int m_iSellerState = SALE_ONSALE;
		public Club m_buyer;			// the club paying or that paid
		public string m_szPaymentNo = string.Empty;
		public bool m_bPaid;
		public int m_iBuyerState = SALE_DONE;
	}

	public class Tender
	{
		public int m_iID;
		public Club m_club;
		public int m_iSP;
		public DateTime m_dtTender;
	}

	public class Auction
	{
		public int m_iID;
		public int m_iSlot;
		public Club m_seller;
		public Player m_player;
		public int m_iLowest;			// SP
		public DateTime m_dtClose;
		public List<Tender> m_listTender = new List<Tender>();
	}

	public List<Sale> m_listSale = new List<Sale>();
	public List<Auction> m_listAuction = new List<Auction>();
	int m_iNextSale = 1;
	int m_iNextTender = 1;

	#region Transfer market
	public Sale GetSale(int iID)
	{
		foreach (Sale sale in m_listSale)
		{
			if (sale.m_iID == iID)
				return sale;
		}
		return null;
	}

	// a sale nobody paid for ends its day expired
	public int SellerState(Sale sale)
	{
		if (sale.m_iSellerState == SALE_ONSALE && !sale.m_bPaid && SecondsLeft(sale.m_dtRegister.AddSeconds(MARKET_SEC)) == 0)
			sale.m_iSellerState = SALE_EXPIRY;
		return sale.m_iSellerState;
	}

	public int OnSaleCount(Club club)
	{
		int iCount = 0;
		foreach (Sale sale in m_listSale)
		{
			if (sale.m_seller == club && SellerState(sale) == SALE_ONSALE)
				iCount++;
		}
		return iCount;
	}

	// the card leaves the club for the market; 0 or the eILSServerErrorMessage code
	public int SellPlayer(Club club, Player player, int iPrice)
	{
		if (player.m_iFormation < (int)eILSFormation.Reserve || player.m_iLock != 0)
			return (int)eILSServerErrorMessage.TransferMarketSellPlayer_IsNotSell;
		if (iPrice < ILSGlobal.m_limitPlayerSellPLC[Math.Min(player.m_iGrade, ILSGlobal.m_limitPlayerSellPLC.Length - 1)])
			return (int)eILSServerErrorMessage.TransferMarketSellPlayer_LessThanMinimum;
		if (OnSaleCount(club) >= MARKET_SELL_MAX)
			return (int)eILSServerErrorMessage.TransferMarketSellPlayer_SellPlayerMaxOver;
		club.m_listPlayer.Remove(player);
		Sale sale = new Sale();
		sale.m_iID = m_iNextSale++;
		sale.m_seller = club;
		sale.m_player = player;
		sale.m_iPrice = iPrice;
		sale.m_dtRegister = Now();
		m_listSale.Add(sale);
		return 0;
	}

	// a club asks to buy: its wallet must hold the price; gives the payment for its wallet to approve
	public int BuyRequest(Club club, Account account, Sale sale, out Payment payment)
	{
		payment = null;
		if (sale == null || sale.m_iSellerState == SALE_CANCEL || sale.m_iSellerState == SALE_DONE && !sale.m_bPaid)
			return (int)eILSServerErrorMessage.TransferMarketBuyPlayerRequest_IsNotExistTransferMarket;
		if (sale.m_bPaid)
			return (int)eILSServerErrorMessage.TransferMarketBuyPlayerRequest_AlreadyBuyComplete;
		if (SellerState(sale) == SALE_EXPIRY)
			return (int)eILSServerErrorMessage.TransferMarketBuyPlayerRequest_PeriodTimeOver;
		if (sale.m_buyer != null)
			return (int)eILSServerErrorMessage.TransferMarketBuyPlayerRequest_AlreadyBuyRequest;
		if (sale.m_seller == club || account.m_szWallet == string.Empty || PlayCoin(account.m_szWallet) < sale.m_iPrice * 100)
			return (int)eILSServerErrorMessage.TransferMarketBuyPlayerRequest_IsNotBuy;
		sale.m_buyer = club;
		payment = NewPayment(account.m_szWallet, -sale.m_iPrice * 100, () => sale.m_bPaid = true);
		sale.m_szPaymentNo = payment.m_szNo;
		return 0;
	}

	// after the payment's check: sold for the seller, bought for the buyer (each settles it in the settlement tab)
	public int BuyComplete(Club club, Sale sale, string szPaymentNo)
	{
		if (sale == null || sale.m_buyer == null)
			return (int)eILSServerErrorMessage.TransferMarketBuyPlayerComplete_IsNotBuyRequest;
		if (sale.m_buyer != club || sale.m_szPaymentNo != szPaymentNo || !sale.m_bPaid)
			return (int)eILSServerErrorMessage.TransferMarketBuyPlayerComplete_IsNotMyBuyRequest;
		if (sale.m_iBuyerState != SALE_DONE || sale.m_iSellerState != SALE_ONSALE)
			return (int)eILSServerErrorMessage.TransferMarketBuyPlayerComplete_AlreadyBuyComplete;
		sale.m_iSellerState = SALE_SOLD;
		sale.m_iBuyerState = SALE_PURCHASE;
		return 0;
	}

	public int BuyCancel(Club club, Sale sale, string szPaymentNo)
	{
		if (sale == null || sale.m_buyer == null)
			return (int)eILSServerErrorMessage.TransferMarketBuyPlayerCancel_IsNotBuyRequest;
		if (sale.m_buyer != club || sale.m_szPaymentNo != szPaymentNo)
			return (int)eILSServerErrorMessage.TransferMarketBuyPlayerCancel_IsNotMyBuyRequest;
		if (sale.m_bPaid)
			return (int)eILSServerErrorMessage.TransferMarketBuyPlayerCancel_AlreadyBuyComplete;
		m_mapPayment.Remove(szPaymentNo);
		sale.m_buyer = null;
		sale.m_szPaymentNo = string.Empty;
		return 0;
	}

	// the sales and purchases of a club still to settle
	public List<Sale> Adjustments(Club club)
	{
		List<Sale> list = new List<Sale>();
		foreach (Sale sale in m_listSale)
		{
			if ((sale.m_seller == club && SellerState(sale) != SALE_DONE) || (sale.m_buyer == club && sale.m_iBuyerState != SALE_DONE))
				list.Add(sale);
		}
		return list;
	}

	// the card goes (back) to a club as a reserve
	public void ReceivePlayer(Club club, Player player)
	{
		player.m_iFormation = (int)eILSFormation.Reserve;
		club.m_listPlayer.Add(player);
	}
	#endregion

	#region Auction
	public Auction GetAuction(int iSlot)
	{
		foreach (Auction auction in m_listAuction)
		{
			if (auction.m_iSlot == iSlot)
				return auction;
		}
		return null;
	}

	public Auction RegisterAuction(Club club, int iSlot, Player player, int iLowest)
	{
		club.m_listPlayer.Remove(player);
		Auction auction = new Auction();
		auction.m_iID = m_iNextSale++;
		auction.m_iSlot = iSlot;
		auction.m_seller = club;
		auction.m_player = player;
		auction.m_iLowest = iLowest;
		auction.m_dtClose = Now().AddSeconds(AUCTION_SEC);
		m_listAuction.Add(auction);
		return auction;
	}

	// a club's tender holds its SP until the auction closes; a second one of the club replaces the first
	public int PlaceTender(Club club, Auction auction, int iSP)
	{
		if (auction == null || auction.m_seller == club || SecondsLeft(auction.m_dtClose) == 0)
			return (int)eILSServerErrorMessage.AuctionTender_IsNotTenderTime;
		if (iSP < auction.m_iLowest)
			return (int)eILSServerErrorMessage.AuctionTender_LessThanLowest;
		Tender old = null;
		foreach (Tender t in auction.m_listTender)
		{
			if (t.m_club == club)
				old = t;
		}
		if (club.m_iSP + (old != null ? old.m_iSP : 0) < iSP)
			return (int)eILSServerErrorMessage.AuctionTender_IsNotEnoughSP;
		if (old != null)
		{
			club.m_iSP += old.m_iSP;
			auction.m_listTender.Remove(old);
		}
		Tender tender = new Tender();
		tender.m_iID = m_iNextTender++;
		tender.m_club = club;
		tender.m_iSP = iSP;
		tender.m_dtTender = Now();
		auction.m_listTender.Add(tender);
		club.m_iSP -= iSP;
		return 0;
	}

	// the closed auctions: the card to the highest (first) tender, its SP to the seller, the others' back;
	// with no tender the card goes back to the seller
	public void CloseAuctions()
	{
		for (int i = m_listAuction.Count - 1; i >= 0; i--)
		{
			Auction auction = m_listAuction[i];
			if (SecondsLeft(auction.m_dtClose) > 0)
				continue;
			Tender best = null;
			foreach (Tender t in auction.m_listTender)
			{
				if (best == null || t.m_iSP > best.m_iSP)
					best = t;
			}
			foreach (Tender t in auction.m_listTender)
			{
				if (t != best)
					t.m_club.m_iSP += t.m_iSP;
			}
			if (best != null)
			{
				auction.m_seller.m_iSP += best.m_iSP;
				ReceivePlayer(best.m_club, auction.m_player);
			}
			else
				ReceivePlayer(auction.m_seller, auction.m_player);
			m_listAuction.RemoveAt(i);
		}
	}
	#endregion
}
