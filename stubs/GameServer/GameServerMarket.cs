// Stand-in for the game server: the answers of transfer market and auction from the world, and the
// PlayCoin wallet's check-in and balance.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddMarketHandlers()
	{
		#region PlayCoin
		// an empty address checks the wallet out; another must be a wallet app's address
		m_mapHandler[eILSMessage.CheckWalletAddress] = (req, answer) => {
			string szWallet = req.P(0);
			if (szWallet != string.Empty && !GameWorld.IsWalletAddress(szWallet))
			{
				answer.m_iResult = 1;
				return;
			}
			req.m_account.m_szWallet = szWallet;
			answer.Set("PlayCoin", PlayCoinRow(szWallet));
		};
		m_mapHandler[eILSMessage.RefreshPlayCoin] = (req, answer) => answer.Set("PlayCoin", PlayCoinRow(req.m_account.m_szWallet));
		#endregion

		#region Transfer market
		// the cards of other clubs on sale; Param 0 0 from the client: all of them
		m_mapHandler[eILSMessage.TransferMarketPlayerList] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			List<string[]> listSale = new List<string[]>(), listPlayer = new List<string[]>();
			foreach (GameWorld.Sale sale in m_world.m_listSale)
			{
				if (sale.m_seller == club || m_world.SellerState(sale) != GameWorld.SALE_ONSALE || sale.m_bPaid)
					continue;
				string[] r = GameAnswer.Row((int)eILSMSGTransferMarket.Num);
				r[(int)eILSMSGTransferMarket.TransferMarketrID] = sale.m_iID.ToString();
				r[(int)eILSMSGTransferMarket.PlayerID] = sale.m_player.m_iID.ToString();
				r[(int)eILSMSGTransferMarket.ReaminTime] = GameWorld.SecondsLeft(sale.m_dtRegister.AddSeconds(GameWorld.MARKET_SEC)).ToString();
				r[(int)eILSMSGTransferMarket.Price] = sale.m_iPrice.ToString();
				r[(int)eILSMSGTransferMarket.BuyRequest] = sale.m_buyer != null ? "1" : "0";
				listSale.Add(r);
				listPlayer.Add(PlayerRow(sale.m_seller, sale.m_player));
			}
			answer.SetList("TransferMarketList", listSale);
			answer.SetList("PlayerList", listPlayer);
		};
		m_mapHandler[eILSMessage.TransferMarketSellPlayer] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Player player = MarketPlayer(club, req.PInt(0));
			int iError = m_world.SellPlayer(club, player, req.PInt(1));
			if (iError != 0)
				answer.m_iResult = iError - (int)eILSMessage.TransferMarketSellPlayer;
		};
		m_mapHandler[eILSMessage.TransferMarketBuyPlayerRequest] = (req, answer) => {
			GameWorld.Payment payment;
			int iError = m_world.BuyRequest(req.MyClub(), req.m_account, m_world.GetSale(req.PInt(0)), out payment);
			if (iError != 0)
			{
				answer.m_iResult = iError - (int)eILSMessage.TransferMarketBuyPlayerRequest;
				return;
			}
			answer.Set("PlayCoinReceipt", new string[] { payment.m_szNo, (-payment.m_iCoin).ToString() });
		};
		m_mapHandler[eILSMessage.TransferMarketBuyPlayerCheck] = (req, answer) => answer.Set("PlayCoinCheck", PlayCoinCheckRow(req.P(1)));
		m_mapHandler[eILSMessage.TransferMarketBuyPlayerComplete] = (req, answer) => {
			int iError = m_world.BuyComplete(req.MyClub(), m_world.GetSale(req.PInt(0)), req.P(1));
			if (iError != 0)
				answer.m_iResult = iError - (int)eILSMessage.TransferMarketBuyPlayerComplete;
		};
		m_mapHandler[eILSMessage.TransferMarketBuyPlayerCancel] = (req, answer) => {
			int iError = m_world.BuyCancel(req.MyClub(), m_world.GetSale(req.PInt(0)), req.P(1));
			if (iError != 0)
				answer.m_iResult = iError - (int)eILSMessage.TransferMarketBuyPlayerCancel;
		};
		m_mapHandler[eILSMessage.TransferMarketAdjustment] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			List<string[]> list = new List<string[]>();
			foreach (GameWorld.Sale sale in m_world.Adjustments(club))
			{
				GameWorld.Player player = sale.m_player;
				string[] r = GameAnswer.Row((int)eILSMSGTransferMarketAdjustment.Num);
				r[(int)eILSMSGTransferMarketAdjustment.TransferMarketrID] = sale.m_iID.ToString();
				r[(int)eILSMSGTransferMarketAdjustment.PlayerID] = player.m_iID.ToString();
				r[(int)eILSMSGTransferMarketAdjustment.License] = player.m_iLicense.ToString();
				r[(int)eILSMSGTransferMarketAdjustment.Grade] = player.m_iGrade.ToString();
				r[(int)eILSMSGTransferMarketAdjustment.Level] = player.m_iLevel.ToString();
				r[(int)eILSMSGTransferMarketAdjustment.Enhance] = player.m_iEnhance.ToString();
				r[(int)eILSMSGTransferMarketAdjustment.Time] = sale.m_dtRegister.ToString("yyyy-MM-dd HH:mm:ss");
				r[(int)eILSMSGTransferMarketAdjustment.Price] = sale.m_iPrice.ToString();
				r[(int)eILSMSGTransferMarketAdjustment.Type] = (sale.m_seller == club ? sale.m_iSellerState : sale.m_iBuyerState).ToString();
				list.Add(r);
			}
			answer.SetList("TransferMarketAdjustmentList", list);
		};
		// by the row's state: 0 cancels the sale, 1 asks the sale's coins less the tax into the wallet (Param 1
		// with the transfer), 2~4 take the card (Param the state, PlayerList the card)
		m_mapHandler[eILSMessage.TransferMarketAdjustmentRequest] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Sale sale = m_world.GetSale(req.PInt(0));
			int iType = req.PInt(1);
			List<string[]> listPlayer = new List<string[]>();
			answer.m_iParam = iType;
			int iState = sale == null ? GameWorld.SALE_DONE : sale.m_seller == club ? m_world.SellerState(sale) : sale.m_buyer == club ? sale.m_iBuyerState : GameWorld.SALE_DONE;
			if (iState == GameWorld.SALE_DONE || iState != iType)
				answer.Refuse(eILSServerErrorMessage.TransferMarketAdjustmentRequest_AlreadyAdjustmentComplete);
			else if (iType == GameWorld.SALE_ONSALE)
			{
				if (sale.m_buyer != null)
					answer.Refuse(eILSServerErrorMessage.TransferMarketAdjustmentRequest_AlreadyBuyRequest);
				else
				{
					sale.m_iSellerState = GameWorld.SALE_CANCEL;
					answer.m_iParam = 5;		// the client: "sale cancelled"
				}
			}
			else if (iType == GameWorld.SALE_SOLD)
			{
				if (!GameWorld.IsWalletAddress(req.P(2)))
				{
					answer.Refuse(eILSServerErrorMessage.TransferMarketAdjustmentRequest_FailedTransferNo);
					return;
				}
				sale.m_iSellerState = GameWorld.SALE_REQUEST;
				GameWorld.Payment transfer = m_world.NewPayment(req.P(2), sale.m_iPrice * (100 - GameWorld.MARKET_TAX), () => sale.m_iSellerState = GameWorld.SALE_DONE);
				answer.Set("PlayCoinReceipt", new string[] { transfer.m_szNo, transfer.m_iCoin.ToString() });
			}
			else if (iType == GameWorld.SALE_PURCHASE || iType == GameWorld.SALE_EXPIRY || iType == GameWorld.SALE_CANCEL)
			{
				m_world.ReceivePlayer(club, sale.m_player);
				if (iType == GameWorld.SALE_PURCHASE)
					sale.m_iBuyerState = GameWorld.SALE_DONE;
				else
					sale.m_iSellerState = GameWorld.SALE_DONE;
				listPlayer.Add(PlayerRow(club, sale.m_player));
			}
			else
				answer.Refuse(eILSServerErrorMessage.TransferMarketAdjustmentRequest_ImpossibleCancel);
			answer.SetList("PlayerList", listPlayer);
		};
		m_mapHandler[eILSMessage.TransferMarketAdjustmentCheck] = (req, answer) => answer.Set("PlayCoinCheck", PlayCoinCheckRow(req.P(0)));
		#endregion

		#region Auction
		m_mapHandler[eILSMessage.AuctionInfo] = (req, answer) => m_world.CloseAuctions();
		// P0 the slot, P1 the card, P2 the lowest tender (SP)
		m_mapHandler[eILSMessage.AuctionRegister] = (req, answer) => {
			m_world.CloseAuctions();
			GameWorld.Club club = req.MyClub();
			GameWorld.Player player = MarketPlayer(club, req.PInt(1));
			if (m_world.GetAuction(req.PInt(0)) != null || player.m_iFormation < (int)eILSFormation.Reserve || player.m_iLock != 0 || req.PInt(2) <= 0)
				throw new FormatException("slot taken or card not free");
			m_world.RegisterAuction(club, req.PInt(0), player, req.PInt(2));
		};
		m_mapHandler[eILSMessage.AuctionTenderList] = (req, answer) => {
			m_world.CloseAuctions();
			GameWorld.Auction auction = m_world.GetAuction(req.PInt(0));
			List<string[]> list = new List<string[]>();
			if (auction != null)
			{
				foreach (GameWorld.Tender tender in auction.m_listTender)
				{
					string[] r = GameAnswer.Row((int)eILSMSGAuctionTender.Num);
					r[(int)eILSMSGAuctionTender.ID] = tender.m_iID.ToString();
					r[(int)eILSMSGAuctionTender.AuctionID] = auction.m_iID.ToString();
					r[(int)eILSMSGAuctionTender.ClubID] = tender.m_club.m_iID.ToString();
					r[(int)eILSMSGAuctionTender.ClubName] = tender.m_club.m_szName;
					r[(int)eILSMSGAuctionTender.ClubNation] = tender.m_club.m_szNation;
					r[(int)eILSMSGAuctionTender.ClubLevel] = tender.m_club.m_iLevel.ToString();
					r[(int)eILSMSGAuctionTender.ClubEmblem] = tender.m_club.m_iEmblem.ToString();
					r[(int)eILSMSGAuctionTender.Tender] = tender.m_iSP.ToString();
					r[(int)eILSMSGAuctionTender.RegTime] = tender.m_dtTender.ToString("yyyy-MM-dd HH:mm:ss");
					list.Add(r);
				}
			}
			answer.SetList("AuctionTenderList", list);
		};
		m_mapHandler[eILSMessage.AuctionTender] = (req, answer) => {
			m_world.CloseAuctions();
			int iError = m_world.PlaceTender(req.MyClub(), m_world.GetAuction(req.PInt(0)), req.PInt(1));
			if (iError != 0)
				answer.m_iResult = iError - (int)eILSMessage.AuctionTender;
		};
		#endregion
	}

	string[] PlayCoinRow(string szWallet)
	{
		return new string[] { szWallet, m_world.PlayCoin(szWallet).ToString() };
	}

	// the wallet's answer on a payment or transfer: MessageNumber 0 when the coins moved
	string[] PlayCoinCheckRow(string szNo)
	{
		if (m_world.CheckPayment(szNo))
			return new string[] { string.Empty, "0" };
		return new string[] { "PlayWallet: the payment was refused (balance too small or unknown payment).", "1" };
	}

	// a card of the club; another answers AbnormalMessage
	static GameWorld.Player MarketPlayer(GameWorld.Club club, int iPlayerID)
	{
		foreach (GameWorld.Player player in club.m_listPlayer)
		{
			if (player.m_iID == iPlayerID)
				return player;
		}
		throw new FormatException("no card " + iPlayerID);
	}
}
