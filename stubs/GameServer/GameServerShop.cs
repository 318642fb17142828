// Stand-in for the game server: the answers of shop and purchases from the world: the shop's list by the
// ShopItem table, buying cards, equipment, SP and other items for GP/SP/HP, purchases with money through a
// ticket and the store's receipt, the ad reward, and the Welvatix cash (its exchange for GP).
using System;
using System.Collections.Generic;

public partial class GameServer
{
	Random m_randShop = new Random(9);

	void AddShopHandlers()
	{
		// Param: the GP event's seconds left (no event in this world)
		m_mapHandler[eILSMessage.ShopList] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			List<string[]> listShop = new List<string[]>();
			foreach (GameWorld.ShopItem item in m_world.ShopItems())
			{
				string[] r = GameAnswer.Row((int)eILSMSGShop.Num);
				r[(int)eILSMSGShop.ItemID] = item.m_iID.ToString();
				r[(int)eILSMSGShop.ItemType] = item.m_iType.ToString();
				r[(int)eILSMSGShop.ShopCategory] = item.m_iCategory.ToString();
				r[(int)eILSMSGShop.PayType] = item.m_szPay;
				r[(int)eILSMSGShop.Price] = item.m_iPrice.ToString();
				r[(int)eILSMSGShop.PriceUSD] = item.m_fPriceUSD.ToString(System.Globalization.CultureInfo.InvariantCulture);
				r[(int)eILSMSGShop.BuyLimitCount] = item.m_iBuyLimit.ToString();
				r[(int)eILSMSGShop.BuyCount] = m_world.ShopBought(club, item.m_iID).ToString();
				listShop.Add(r);
			}
			int iAd = m_world.CheckAd(club);
			string[] arrAd = GameAnswer.Row((int)eILSMSGAdvertisement.Num);
			arrAd[(int)eILSMSGAdvertisement.CoolTime] = GameWorld.SecondsLeft(club.m_dtAdCool).ToString();
			arrAd[(int)eILSMSGAdvertisement.PlayCount] = club.m_iAdCount.ToString();
			arrAd[(int)eILSMSGAdvertisement.PlayLimitCount] = GameWorld.AD_DAY_LIMIT.ToString();
			answer.SetList("AdvertisementList", new List<string[]> { arrAd });
			answer.SetList("ShopBuyCoolList", new List<string[]>());
			answer.SetList("ShopList", listShop);
		};

		m_mapHandler[eILSMessage.BuyPlayerCard] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.ShopItem item = ShopItemOf(req, "card", "herocard");
			int iCount = Math.Max(1, req.PInt(1));
			if (club.m_listPlayer.Count + iCount * item.m_arrG[0] > GameWorld.CARD_BASE + (club.m_iLevel - 1) * GameWorld.CARD_PER_LEVEL + club.m_iExpansionCard)
				answer.Refuse(eILSServerErrorMessage.BuyPlayerCard_PlayerCardFull);
			else if (!m_world.Pay(club, item, GameWorld.ShopPrice(item, iCount)))
				answer.Refuse(eILSServerErrorMessage.BuyPlayerCard_IsNotEnoughSP);
			else
			{
				Bought(club, item, iCount);
				List<string[]> list = new List<string[]>();
				foreach (GameWorld.Player player in m_world.NewShopPlayers(club, item, iCount * item.m_arrG[0], m_randShop))
					list.Add(PlayerRow(club, player));
				answer.SetList("PlayerList", list);
			}
		};

		m_mapHandler[eILSMessage.BuyEquipment] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.ShopItem item = ShopItemOf(req, "equip", "magicequip", "rareequip");
			int iCount = Math.Max(1, req.PInt(1));
			if (club.m_listEquip.Count + iCount * item.m_arrG[0] > GameWorld.CABINET_BASE + club.m_iExpansionCabinet)
				answer.Refuse(eILSServerErrorMessage.BuyEquipment_CabinetFull);
			else if (!m_world.Pay(club, item, GameWorld.ShopPrice(item, iCount)))
				answer.Refuse(eILSServerErrorMessage.BuyEquipment_IsNotEnoughSP);
			else
			{
				Bought(club, item, iCount);
				answer.SetList("CabinetList", CabinetRows(m_world.NewShopEquipment(club, item, iCount * item.m_arrG[0], m_randShop)));
			}
		};

		// SP for GP (or the free SP of the ad item, which comes only through its ad)
		m_mapHandler[eILSMessage.BuySP] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.ShopItem item = ShopItemOf(req, "SP");
			if (item.m_szPay == "FREE")
				throw new FormatException("the free SP comes with its ad");
			if (!m_world.Pay(club, item, item.m_iPrice))
				answer.Refuse(eILSServerErrorMessage.BuySP_IsNotEnoughSP);
			else
			{
				m_world.Give(club, 1, item.m_arrG[0]);
				Bought(club, item, 1);
			}
		};

		m_mapHandler[eILSMessage.BuyETC] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.ShopItem item = ShopItemOf(req);
			int iCount = Math.Max(1, req.PInt(1));
			int iAmount = item.m_arrG[0] * iCount;
			if (item.m_szPay == "WON" || item.m_szPay == "FREE" || item.m_szKeyType == "card" || item.m_szKeyType == "equip" || item.m_szKeyType == "SP")
				throw new FormatException("not sold as an other item");
			if (!m_world.Pay(club, item, item.m_iPrice * iCount))
			{
				answer.Refuse(eILSServerErrorMessage.BuyETC_IsNotEnoughSP);
				return;
			}
			Bought(club, item, iCount);

			string[] r = GameAnswer.Row((int)eILSMSGReceiveItem.Num);
			r[(int)eILSMSGReceiveItem.ItemID] = item.m_iID.ToString();
			r[(int)eILSMSGReceiveItem.ItemType] = item.m_iType.ToString();
			r[(int)eILSMSGReceiveItem.Count] = iAmount.ToString();
			switch (item.m_szKeyType)
			{
				case "SlotExtent": club.m_iExpansionCard += iAmount; break;
				case "CabientExtent": club.m_iExpansionCabinet += iAmount; break;
				case "MPRecovery": club.m_iMatchPoint = m_world.GetClubLevel(club.m_iLevel).iStamina; break;
				case "CPRecovery": club.m_iCondition = GameWorld.CONDITION_MAX; break;
				case "TrophyExchange":
					if (item.m_iType == 1)
					{
						GameWorld.Player player = m_world.NewShopPlayers(club, item, iAmount, m_randShop)[0];
						r[(int)eILSMSGReceiveItem.LicenseID] = player.m_iLicense.ToString();
						r[(int)eILSMSGReceiveItem.Grade] = player.m_iGrade.ToString();
					}
					else
						m_world.Give(club, item.m_iType == 22 ? 2 : 1, iAmount);
					break;
				default:
					int iBase = m_world.BaseItem(item);
					if (!m_world.Give(club, iBase != 0 ? iBase : item.m_iID, iAmount))
					{
						int iHave;
						club.m_mapInventory.TryGetValue(item.m_iID, out iHave);
						club.m_mapInventory[item.m_iID] = iHave + iAmount;
					}
					break;
			}
			answer.SetList("ReceiveItemList", new List<string[]> { r });
		};

		// a purchase with money: a ticket for the store, refused over the buy limit or below the VIP level
		m_mapHandler[eILSMessage.GPTicket] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.ShopItem item = ShopItemOf(req, "GP", "Package", "VIPPackage", "Subscription", "RandomBox");
			if (item.m_iBuyLimit > 0 && m_world.ShopBought(club, item.m_iID) >= item.m_iBuyLimit)
				answer.Refuse(eILSServerErrorMessage.GPTicket_AvailableBuyLimitOverAccount);
			else if (item.m_szKeyType == "VIPPackage" && m_world.VIPLevel(club) < item.m_arrG[1])
				answer.Refuse(eILSServerErrorMessage.GPTicket_LowVIPLevel);
			else
			{
				string szTicket = Guid.NewGuid().ToString("N");
				GameWorld.GPTicket ticket = new GameWorld.GPTicket();
				ticket.m_iClubID = club.m_iID;
				ticket.m_iItemID = item.m_iID;
				m_world.m_mapGPTicket[szTicket] = ticket;
				string[] r = GameAnswer.Row((int)eILSMSGGPTicket.Num);
				r[(int)eILSMSGGPTicket.GPTicket] = szTicket;
				r[(int)eILSMSGGPTicket.GPID] = item.m_iID.ToString();
				answer.Set("GPTicket", r);
			}
		};
		m_mapHandler[eILSMessage.BuyGP] = (req, answer) => BuyGP(req, answer, 0, (int)eILSMessage.BuyGP);
		m_mapHandler[eILSMessage.BuyGPIOS] = (req, answer) => BuyGP(req, answer, 0, (int)eILSMessage.BuyGPIOS);
		m_mapHandler[eILSMessage.BuyGPWelvatix] = (req, answer) => BuyGP(req, answer, 3, (int)eILSMessage.BuyGPWelvatix);

		// the ad item's reward once its ad was watched to the end
		m_mapHandler[eILSMessage.AdvertisementReward] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			int iCheck = m_world.CheckAd(club);
			if (iCheck < 0)
			{
				answer.Refuse(iCheck == -1 ? eILSServerErrorMessage.AdvertisementReward_IsNotCanRewardCool
					: eILSServerErrorMessage.AdvertisementReward_RewardCountLimit);
				return;
			}
			GameWorld.ShopItem item = m_world.GetItemRow(GameWorld.AD_ITEM);
			club.m_iAdCount++;
			club.m_dtAdCool = GameWorld.Now().AddSeconds(GameWorld.AD_COOL_SEC);
			m_world.Give(club, 1, item.m_arrG[0]);
			string[] r = GameAnswer.Row((int)eILSMSGReceiveItem.Num);
			r[(int)eILSMSGReceiveItem.ItemID] = "1";
			r[(int)eILSMSGReceiveItem.ItemType] = "21";
			r[(int)eILSMSGReceiveItem.Count] = item.m_arrG[0].ToString();
			answer.SetList("ReceiveItemList", new List<string[]> { r });
		};

		// the Welvatix platform's cash of the signed-in Welvatix user (Param), and its exchange for GP
		m_mapHandler[eILSMessage.RefreshGameCash] = (req, answer) => {
			if (!IsWelvatixUser(req, req.P(0), req.P(1)))
				answer.Refuse(eILSServerErrorMessage.RefreshGameCash_Failed);
			else
				answer.m_iParam = m_world.WelvatixCash(req.P(0));
		};
		m_mapHandler[eILSMessage.CreateGamePurchases] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			int iGP = req.PInt(2), iPrice = req.PInt(3);
			if (!IsWelvatixUser(req, req.P(0), req.P(1)) || iPrice <= 0 || iPrice % GameWorld.WELVATIX_UNIT != 0
				|| iPrice > m_world.WelvatixCash(req.P(0)) || iGP != (int)(iPrice * 0.8f))
			{
				answer.Refuse(eILSServerErrorMessage.CreateGamePurchases_Failed);
				return;
			}
			m_world.m_mapWelvatixCash[req.P(0)] -= iPrice;
			club.m_iGP += iGP;
			answer.m_iParam = m_world.WelvatixCash(req.P(0));
		};
	}

	// a purchase that went through: the times the item was bought, and the daily shop mission
	void Bought(GameWorld.Club club, GameWorld.ShopItem item, int iCount)
	{
		club.m_mapShopBuy[item.m_iID] = m_world.ShopBought(club, item.m_iID) + iCount;
		m_world.AddMission(club, GameWorld.MISSION_SHOP, 1);
	}

	// the Item table's row of the request's item (P0), sold in the shop as one of these key types
	GameWorld.ShopItem ShopItemOf(Request req, params string[] arrKeyType)
	{
		GameWorld.ShopItem item = m_world.GetItemRow(req.PInt(0));
		if (item == null || item.m_iCategory == 0 || !m_world.ShopItems().Contains(item) || (arrKeyType.Length > 0 && Array.IndexOf(arrKeyType, item.m_szKeyType) < 0))
			throw new FormatException("not a shop item " + req.P(0));
		return item;
	}

	// the account signed in by the Welvatix user's number (USN)
	bool IsWelvatixUser(Request req, string szAccount, string szUSN)
	{
		int iUSN;
		return req.m_account.m_eLogin == eILSLogin.Welvatix && req.m_account.m_szLoginID == szUSN
			&& m_world.m_mapWelvatixUSN.TryGetValue(szAccount, out iUSN) && iUSN.ToString() == szUSN;
	}

	// the store's receipt for a ticket (P(i): ticket, order, purchase data, signature): pays the GP item's GP and
	// bonus, or the package's items, once per order
	void BuyGP(Request req, GameAnswer answer, int i, int iMessage)
	{
		GameWorld.Club club = req.MyClub();
		GameWorld.GPTicket ticket;
		string szTicket = req.P(i), szOrder = req.P(i + 1);
		if (!m_world.m_mapGPTicket.TryGetValue(szTicket, out ticket) || ticket.m_iClubID != club.m_iID || szOrder == string.Empty)
		{
			answer.Refuse(eILSServerErrorMessage.BuyGP_IsNotExistOrderID);
			return;
		}
		GameWorld.ShopItem item = m_world.GetItemRow(ticket.m_iItemID);
		if (m_world.m_setOrderID.Contains(szOrder))
			answer.Refuse(eILSServerErrorMessage.BuyGP_AlreadyReceive);
		else if (!GameWorld.CheckReceipt(item.m_szSKU, req.P(i + 2), req.P(i + 3)))
			answer.Refuse(eILSServerErrorMessage.BuyGP_FailedVerify1);
		if (answer.m_iResult != 0)
			return;

		m_world.m_setOrderID.Add(szOrder);
		m_world.m_mapGPTicket.Remove(szTicket);
		Bought(club, item, 1);
		if (item.m_szKeyType == "GP")
		{
			club.m_iGP += item.m_arrG[0] + item.m_arrG[1];
			return;
		}
		for (int j = 0; item.m_arrPackage != null && j < 5; j++)
		{
			int iItem = item.m_arrPackage[j, 0], iCount = item.m_arrPackage[j, 1];
			GameWorld.ShopItem content = m_world.GetItemRow(iItem);
			if (iItem == 0 || content == null)
				continue;
			if (content.m_iType >= 1 && content.m_iType <= 4)
				m_world.NewShopPlayers(club, content, iCount, m_randShop);
			else if (content.m_iType >= 11 && content.m_iType <= 13)
				m_world.NewShopEquipment(club, content, iCount, m_randShop);
			else
				m_world.Give(club, iItem, iCount);
		}
	}
}
