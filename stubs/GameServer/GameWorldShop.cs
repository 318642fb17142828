// Stand-in for the game server: the shop's world: the ShopItem table's items with their Item rows, what a
// club bought (buy limits), VIP points from GP spent, the ad reward's cool-down, the tickets of purchases
// with money, and the Welvatix platform's cash of each Welvatix user.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

public partial class GameWorld
{
	public const int AD_ITEM = 11000;			// the shop's ad item (free SP)
	public const int AD_COOL_SEC = 300;			// an ad may be watched again after 5 minutes
	public const int AD_DAY_LIMIT = 5;			// ads a day
	public const int WELVATIX_START_CASH = 0;	// cash of a Welvatix user new to the platform: none (it is bought with money)
	public const int WELVATIX_UNIT = 5;			// cash is exchanged by 5, 80% of it as GP

	// an Item table row sold in the shop
	public class ShopItem
	{
		public int m_iID;
		public int m_iType;
		public string m_szKeyType;
		public int m_iCategory;
		public string m_szPay;
		public int m_iPrice;
		public float m_fPriceUSD;
		public int[] m_arrG = new int[6];	// G1: count, G2: bonus or VIP level, G3~G4: grade range
		public int m_iBuyLimit;			// PackageItem's limit, 0: none
		public int[,] m_arrPackage;		// PackageItem's items and counts
		public string m_szSKU = string.Empty;
	}

	// a purchase with money waiting for the store's receipt
	public class GPTicket
	{
		public int m_iClubID;
		public int m_iItemID;
	}

	public partial class Club
	{
		public Dictionary<int, int> m_mapShopBuy = new Dictionary<int, int>();	// shop item id: times bought
		public int m_iAdCount;
		public DateTime m_dtAdDay;
		public DateTime m_dtAdCool;
	}

	public Dictionary<string, GPTicket> m_mapGPTicket = new Dictionary<string, GPTicket>();
	public HashSet<string> m_setOrderID = new HashSet<string>();			// store orders already paid
	public Dictionary<string, int> m_mapWelvatixCash = new Dictionary<string, int>();	// cash by Welvatix account

	List<ShopItem> m_listShopItem;
	Dictionary<int, ShopItem> m_mapItemRow;

	// the Item table's rows by id, the shop's (those of the ShopItem table) in m_listShopItem
	public ShopItem GetItemRow(int iItemID)
	{
		if (m_mapItemRow == null)
		{
			m_mapItemRow = new Dictionary<int, ShopItem>();
			ReadTable("Item", csv => {
				ShopItem s = new ShopItem();
				s.m_iID = csv.GetFieldToInt(0); s.m_iType = csv.GetFieldToInt(2); s.m_szKeyType = csv.GetField(3);
				s.m_iCategory = csv.GetFieldToInt(7); s.m_szPay = csv.GetField(9); s.m_iPrice = csv.GetFieldToInt(12);
				float.TryParse(csv.GetField(11), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s.m_fPriceUSD);
				for (int i = 0; i < 6; i++)
					s.m_arrG[i] = csv.GetFieldToInt(14 + i);
				m_mapItemRow[s.m_iID] = s;
			});
			ReadTable("PackageItem", csv => {
				ShopItem s;
				if (!m_mapItemRow.TryGetValue(csv.GetFieldToInt(0), out s))
					return;
				s.m_iBuyLimit = csv.GetFieldToInt(1);
				s.m_arrPackage = new int[5, 2];
				for (int i = 0; i < 5; i++)
				{
					s.m_arrPackage[i, 0] = csv.GetFieldToInt(2 + i * 2);
					s.m_arrPackage[i, 1] = csv.GetFieldToInt(3 + i * 2);
				}
			});
			ReadTable("itemSKU", csv => {
				ShopItem s;
				if (m_mapItemRow.TryGetValue(csv.GetFieldToInt(0), out s))
					s.m_szSKU = csv.GetField(3);
			});
			m_listShopItem = new List<ShopItem>();
			ReadTable("ShopItem", csv => {
				ShopItem s;
				if (m_mapItemRow.TryGetValue(csv.GetFieldToInt(0), out s))
					m_listShopItem.Add(s);
			});
		}
		ShopItem item;
		m_mapItemRow.TryGetValue(iItemID, out item);
		return item;
	}

	public List<ShopItem> ShopItems()
	{
		GetItemRow(0);
		return m_listShopItem;
	}

	public int ShopBought(Club club, int iItemID)
	{
		int iCount;
		club.m_mapShopBuy.TryGetValue(iItemID, out iCount);
		return iCount;
	}

	// the VIP level of the club's VIP points: the highest Reward_VIP level whose points it has
	public int VIPLevel(Club club)
	{
		int iLevel = 0;
		ReadTable("Reward_VIP", csv => {
			if (csv.GetFieldToInt(0) > 0 && club.m_iVIP >= csv.GetFieldToInt(1))
				iLevel = Math.Max(iLevel, csv.GetFieldToInt(0));
		});
		return iLevel;
	}

	// the price of iCount with the GP discount for several (ILSGlobal.m_shopDiscount, as the shop shows it)
	public static int ShopPrice(ShopItem item, int iCount)
	{
		float fPrice = item.m_iPrice * iCount;
		if (item.m_szPay == "GP" && iCount > 1)
			fPrice -= (int)(fPrice * ILSGlobal.m_shopDiscount[iCount == 10 ? 2 : 1]);
		return (int)fPrice;
	}

	// takes the price in the item's currency; GP spent gives as many VIP points. false: too little
	public bool Pay(Club club, ShopItem item, int iPrice)
	{
		switch (item.m_szPay)
		{
			case "GP":
				if (club.m_iGP < iPrice) return false;
				club.m_iGP -= iPrice;
				club.m_iVIP += iPrice;
				return true;
			case "SP":
				if (club.m_iSP < iPrice) return false;
				club.m_iSP -= iPrice;
				return true;
			case "HP":
				if (club.m_iHP < iPrice) return false;
				club.m_iHP -= iPrice;
				return true;
			case "TP":
				if (club.m_iTP < iPrice) return false;
				club.m_iTP -= iPrice;
				return true;
		}
		return iPrice == 0;
	}

	// new cards of a card item: grades G3~G4, hero cards of a herocard item
	public List<Player> NewShopPlayers(Club club, ShopItem item, int iCount, Random rand)
	{
		List<int> listLicense = new List<int>();
		int iHero = item.m_szKeyType == "herocard" ? 1 : 0;
		foreach (sDataPlayer d in m_mapPlayerTable.Values)
		{
			int iGrade = d.iID / 10000;
			if (d.iType == iHero && iGrade >= item.m_arrG[2] && iGrade <= item.m_arrG[3])
				listLicense.Add(d.iID);
		}
		List<Player> list = new List<Player>();
		for (int i = 0; i < iCount && listLicense.Count > 0; i++)
		{
			Player player = NewPlayer(listLicense[rand.Next(listLicense.Count)]);
			club.m_listPlayer.Add(player);
			list.Add(player);
		}
		return list;
	}

	// new equipment of an equipment item: the Item table's equipment of the same type in the grades G3~G4
	public List<Equipment> NewShopEquipment(Club club, ShopItem item, int iCount, Random rand)
	{
		List<int> listItem = new List<int>();
		foreach (ShopItem e in m_mapItemRow.Values)
		{
			if (e.m_iCategory == 0 && e.m_iType == item.m_iType && e.m_arrG[2] >= item.m_arrG[2] && e.m_arrG[2] <= item.m_arrG[3])
				listItem.Add(e.m_iID);
		}
		List<Equipment> list = new List<Equipment>();
		for (int i = 0; i < iCount && listItem.Count > 0; i++)
			list.Add(NewEquipment(club, listItem[rand.Next(listItem.Count)]));
		return list;
	}

	// the Item table's own item of a shop item's key type (SP, MP, AutoMatch...), 0: none
	public int BaseItem(ShopItem item)
	{
		foreach (ShopItem e in m_mapItemRow.Values)
		{
			if (e.m_iCategory == 0 && e.m_szKeyType == item.m_szKeyType)
				return e.m_iID;
		}
		return 0;
	}

	// the ad reward: after its cool-down, up to AD_DAY_LIMIT a day; -1 in cool-down, -2 over the limit
	public int CheckAd(Club club)
	{
		if (club.m_dtAdDay.Date != Now().Date)
		{
			club.m_dtAdDay = Now();
			club.m_iAdCount = 0;
		}
		if (SecondsLeft(club.m_dtAdCool) > 0)
			return -1;
		if (club.m_iAdCount >= AD_DAY_LIMIT)
			return -2;
		return 0;
	}

	// a store receipt as the billing stand-in makes it: the order's data with the product, signed by its hash; as
	// billing answers unpaid, one is taken only while a test has set the stand-in's paid switch
	public static bool CheckReceipt(string szSKU, string szData, string szSignature)
	{
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(szData))
			{
				if (doc.RootElement.GetProperty("productId").GetString() != szSKU)
					return false;
			}
		}
		catch (Exception)
		{
			return false;
		}
		return UnityEngine.AndroidJavaObject.m_bBillingPaid && szSignature == Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(szData)));
	}

	public int WelvatixCash(string szAccount)
	{
		int iCash;
		if (!m_mapWelvatixCash.TryGetValue(szAccount, out iCash))
			m_mapWelvatixCash[szAccount] = iCash = WELVATIX_START_CASH;
		return iCash;
	}
}
