// Stand-in for Unity's AndroidJavaObject, standing for the app's Java side (the game's activity).
// Call runs the activity's method; where the C# side waits for an answer, the Java side gives it
// as it would: UnitySendMessage to the GameObject "ILSAndroidManager" with the answer's method
// (UUID, PhoneInfo, FCMRegisterID, PurchaseResultInfo, PurchaseRepairList).
// The device UUID stays the same for one data folder (a file under Application.persistentDataPath).
// Billing answers unpaid (the user cancels); only a test sets m_bBillingPaid to have it paid.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected const string ACTIVITY_CLASS = "com.unity3d.player.UnityPlayerActivity";
		// the GameObject the Java side sends its answers to
		const string RECEIVER = "ILSAndroidManager";
		const string UUID_FILE = "AndroidUUID.txt";

		// Google billing's answer codes

		// set by a test only: the next purchases go through as paid
		public static bool m_bBillingPaid = false;

		protected string m_szClassName;

		internal AndroidJavaObject(string className)
		{
			m_szClassName = className;
		}

		public void Call(string methodName, params object[] args)
		{
			if (m_szClassName != ACTIVITY_CLASS)
				throw new InvalidOperationException(string.Format("AndroidJavaObject {0}: no method {1}", m_szClassName, methodName));

			switch (methodName)
			{
				case "UUID":
					Answer("UUID", GetUUID());
					break;
				case "PhoneInfo":
					Dictionary<string, string> dicInfo = new Dictionary<string, string>();
					dicInfo["DeviceID"] = GetUUID().Replace("-", string.Empty).Substring(0, 16);
					dicInfo["PhoneNumber"] = string.Empty;		// no SIM card
					dicInfo["NetworkCountry"] = System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLowerInvariant();
					Answer("PhoneInfo", JsonSerializer.Serialize(dicInfo));
					break;
				case "FCMRegister":
					Answer("FCMRegisterID", "fcm-" + GetUUID().Replace("-", string.Empty));
					break;
				case "BuyGP":
					Answer("PurchaseResultInfo", Purchase((string)args[0], (string)args[1]));
					break;
				case "BuyGPRepair":
					// no bought item is left unconsumed
					Answer("PurchaseRepairList", "0");
					break;
				case "OpenWepSite":
				case "OpenActionView":
				case "OpenActionEdit":
					Application.OpenURL((string)args[0]);
					break;
				case "OpenPlayWallet":
					// the wallet app is there: it opens (else the market page would)
					Debug.Log(string.Format("Java OpenPlayWallet {0}", args[0]));
					GameHub.PlayWallet.Open();
					break;
				case "OpenGMail":
					Debug.Log(string.Format("Java OpenGMail to:{0} title:{1}", args[0], args[1]));
					break;
				case "Login":
				case "FELRegister":
					Debug.Log(string.Format("Java {0} {1}", methodName, string.Join(",", args)));
					break;
				default:
					throw new InvalidOperationException(string.Format("AndroidJavaObject {0}: no method {1}", m_szClassName, methodName));
			}
		}

		// UnityPlayer.UnitySendMessage
		static void Answer(string szMethod, string szValue)
		{
			GameObject go = GameObject.Find(RECEIVER);
			if (go == null)
			{
				Debug.LogError(string.Format("UnitySendMessage: object {0} not found", RECEIVER));
				return;
			}
			go.SendMessage(szMethod, szValue);
		}

		static string GetUUID()
		{
			string szPath = Path.Combine(Application.persistentDataPath, UUID_FILE);
			if (File.Exists(szPath))
			{
				string szUUID = File.ReadAllText(szPath).Trim();
				if (szUUID.Length > 0)
					return szUUID;
			}
			string szNew = Guid.NewGuid().ToString();
			Directory.CreateDirectory(Path.GetDirectoryName(szPath));
			File.WriteAllText(szPath, szNew);
			return szNew;
		}

		static string Purchase(string szItemID, string szPayload)
		{
			Dictionary<string, object> dicResult = new Dictionary<string, object>();
			if (!m_bBillingPaid)
			{
				Debug.Log(string.Format("Java BuyGP {0}: not paid", szItemID));
				dicResult["Result"] = (int)AndroidBillingResponseCodes.billingResponseResultUserCanceled;
				dicResult["Repair"] = "0";
				dicResult["OrderId"] = string.Empty;
				dicResult["DeveloperPayload"] = szPayload;
				dicResult["purchaseData"] = string.Empty;
				dicResult["signature"] = string.Empty;
				return JsonSerializer.Serialize(dicResult);
			}

			string szOrderId = "GPA." + Guid.NewGuid().ToString("N").Substring(0, 20);
			Dictionary<string, object> dicData = new Dictionary<string, object>();
			dicData["orderId"] = szOrderId;
			dicData["productId"] = szItemID;
			dicData["purchaseTime"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			dicData["purchaseState"] = 0;
			dicData["developerPayload"] = szPayload;
			dicData["purchaseToken"] = Guid.NewGuid().ToString("N");
			string szData = JsonSerializer.Serialize(dicData);

			Debug.Log(string.Format("Java BuyGP {0}: paid {1}", szItemID, szOrderId));
			dicResult["Result"] = (int)AndroidBillingResponseCodes.billingResponseResultOK;
			dicResult["Repair"] = "0";
			dicResult["OrderId"] = szOrderId;
			dicResult["DeveloperPayload"] = szPayload;
			dicResult["purchaseData"] = szData;
			dicResult["signature"] = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(szData)));
			return JsonSerializer.Serialize(dicResult);
		}
	}
}
