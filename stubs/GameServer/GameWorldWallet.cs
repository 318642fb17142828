// Stand-in for the game server: the PlayCoin wallets (GameHub) that the market and the tournament bets pay
// through. A wallet is known by its address; its balance is in hundredths of a PLC, as the client counts it.
// Payments and transfers are numbered: a request gives the number, its check moves the coins.
// A payment reaches its check only once the wallet app approved it, which its stand-in refuses (PlayWallet).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public partial class GameWorld
{
	public const int START_PLAYCOIN = 100000;	// a wallet the world first sees holds 1000 PLC

	public partial class Account
	{
		public string m_szWallet = string.Empty;	// the address checked in (CheckWalletAddress)
	}

	// a payment from a wallet or a transfer to it, between its request and its check
	public class Payment
	{
		public string m_szNo;
		public string m_szWallet;
		public int m_iCoin;			// hundredths of a PLC; < 0 a payment, > 0 a transfer
		public Action m_actDone;	// what the check does once the coins moved
	}

	public Dictionary<string, int> m_mapWallet = new Dictionary<string, int>();
	public Dictionary<string, Payment> m_mapPayment = new Dictionary<string, Payment>();
	int m_iNextPayment = 1;

	// the wallet app's addresses: "PLC" and 32 hex digits
	public static bool IsWalletAddress(string szAddress)
	{
		return Regex.IsMatch(szAddress, "^PLC[0-9A-F]{32}$");
	}

	public int PlayCoin(string szWallet)
	{
		if (szWallet == string.Empty)
			return 0;
		if (!m_mapWallet.ContainsKey(szWallet))
			m_mapWallet[szWallet] = START_PLAYCOIN;
		return m_mapWallet[szWallet];
	}

	public Payment NewPayment(string szWallet, int iCoin, Action actDone)
	{
		Payment payment = new Payment();
		payment.m_szNo = string.Format("{0}{1:D8}", iCoin < 0 ? "PAY" : "TRN", m_iNextPayment++);
		payment.m_szWallet = szWallet;
		payment.m_iCoin = iCoin;
		payment.m_actDone = actDone;
		m_mapPayment[payment.m_szNo] = payment;
		return payment;
	}

	// moves the coins of a payment once; false when it is unknown or the wallet holds too little
	public bool CheckPayment(string szNo)
	{
		Payment payment;
		if (!m_mapPayment.TryGetValue(szNo, out payment) || PlayCoin(payment.m_szWallet) + payment.m_iCoin < 0)
			return false;
		m_mapPayment.Remove(szNo);
		m_mapWallet[payment.m_szWallet] += payment.m_iCoin;
		if (payment.m_actDone != null)
			payment.m_actDone();
		return true;
	}
}
