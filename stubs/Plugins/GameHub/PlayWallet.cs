// Stand-in for the GameHub PlayCoin wallet app on the device. Its user is the one named by the
// setting ILS_SIGNIN_USER; with none set, the wallet has no account: it gives no address and
// refuses to pay. Opening the app copies the wallet address to the clipboard, as its user would
// to paste it into the game. A payment (PlayCoin is bought with money: billing) is refused, as the
// Android billing stand-in answers unpaid; only a test sets m_bWalletPaid to have it approved.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace GameHub
{
	public static class PlayWallet
	{
		// set by a test only: the next payments are approved (when the wallet has an account)
		public static bool m_bWalletPaid = false;

		// the wallet's address: "PLC" and 32 hex digits drawn from its user's name
		static string address
		{
			get
			{
				string szUser = Environment.GetEnvironmentVariable("ILS_SIGNIN_USER");
				if (string.IsNullOrEmpty(szUser))
					return string.Empty;
				byte[] arHash = SHA256.HashData(Encoding.UTF8.GetBytes("PlayWallet:" + szUser));
				return "PLC" + Convert.ToHexString(arHash, 0, 16);
			}
		}

		public static void Open()
		{
			string szAddress = address;
			Debug.Log(string.Format("PlayWallet opened, address: {0}", szAddress));
			if (szAddress.Length > 0)
				UniClipboard.SetText(szAddress);
		}

		public static bool Pay(string szPaymentNo, int iPrice)
		{
			bool bPaid = m_bWalletPaid && address.Length > 0;
			Debug.Log(string.Format("PlayWallet payment {0} of {1}: {2}", szPaymentNo, iPrice, bPaid ? "approved" : "refused"));
			return bPaid;
		}
	}
}
