/*
 * Loads a saved pair of values from a small file, gets the current Unity Android activity, and
 * asks it to run its UUID, PhoneInfo and FCMRegister methods. Outgoing requests all go through
 * CallActivity, which calls a Java method by name on that activity. Methods that take a single
 * string parse it as an integer or as LitJson JSON, keep the results in fields that the getters
 * return, and in some cases send them on to the web server. CheckWebView and ServerFCMRegister
 * change the saved pair and rewrite the file.
 */
using UnityEngine;

using System;				// For DateTime Class
using System.IO;			// For File Class

using LitJson;				// For JsonData

public class ILSAndroidManager : ILSSingleton<ILSAndroidManager>
{
	public AndroidJavaObject activity;

	/// <summary>
	/// The file holds one line, "WebViewTime,FCMRegister", which WriteFile produces and ReadFile
	/// splits.
	/// </summary>
	string 			filename = "Android.inl";
	public static string	m_szWebViewTime = "2017-01-01";

	string			m_szUUID = string.Empty;

	string			m_szDeviceID = string.Empty;
	string			m_szPhoneNumber = string.Empty;
	string			m_szNetworkCountry = string.Empty;

	string			m_szFCMID = string.Empty;
	/// <summary>
	/// Stays 1 until ReadFile loads a stored value or ServerFCMRegister replaces it.
	/// </summary>
	int				m_nFCMRegister = 1;

	// 자동로그인 사용 Flag
	bool			m_bAutoLogin = true;
	// 자동로그인 Login
	eILSLogin		m_eLogin;

	public void Awake()
	{
		// The file is read before any activity call, so the stored values are in place first.
		ReadFile();
		
		AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
        // activity option은 unity안에 들어있기 때문에 안드로이드 스튜디오 activity option은 exception 처리가 된다.
        // unity activity option 생성
		activity = androidClass.GetStatic<AndroidJavaObject>("currentActivity");

		// Android UUID
		CallActivity("UUID");

		// Android Phone Info
		CallActivity("PhoneInfo");

		// Android FCM Device ID
		CallActivity("FCMRegister");
	}
	
	void ReadFile()
	{
		string szRead = ILSFile.Read(filename);

		if (szRead != null)
		{
			// At least two comma-separated fields are needed, and the second must be an integer.
			// For example, "X,0" gives m_szWebViewTime "X" and m_nFCMRegister 0.
			string[]			szParse = szRead.Split(",".ToCharArray());

			m_szWebViewTime = szParse[0];
			m_nFCMRegister = Convert.ToInt32(szParse[1]);
		}
	}

	void WriteFile()
	{
		// Writes the same two-field layout that ReadFile parses, so a comma inside m_szWebViewTime
		// would shift the fields on the next read.
		string	szWrite = string.Format("{0},{1}", m_szWebViewTime, m_nFCMRegister);
		
		ILSFile.Write(filename, szWrite);
	}

	public void SetAutoLogin(bool bAutoLogin) 
	{ 
		m_bAutoLogin = bAutoLogin; 
	}

	public bool IsAutoLogin() 
	{ 
		return m_bAutoLogin; 
	}

	public void SetLogin(eILSLogin eLogin) 
	{ 
		// Choosing a login type also turns auto-login back on.
		m_bAutoLogin = true;		
		m_eLogin = eLogin;
	}

	public eILSLogin GetLogin() 
	{ 
		return m_eLogin; 
	}

    public UnityEngine.AndroidJavaObject GetActivity()
    {
        return activity;
    }

	/// <summary>
	/// Call Function
	/// </summary>
	public void CallActivity(string methodName, params object[] args)
	{
		// The Java method name is passed exactly as given, along with args as its parameters, and
		// no return value is read.
		activity.Call(methodName, args);
	}

	/// <summary>
	/// Android Log
	/// </summary>
	public void AndroidLog(string szMessage)
	{
        Debug.Log(string.Format("AndroidLog szMessage:{0}",szMessage));
    }

	/// <summary>
	/// Android UUID
	/// </summary>
	public void UUID(string szOriUUID)
	{
		// ‘-' 를 제거해서 Unique String 생성
		m_szUUID = szOriUUID;
		Debug.Log(string.Format("UUID: {0}", m_szUUID));

		string szUUID = string.Empty;

		if (m_szUUID != string.Empty)
		{
			// Joins the pieces between hyphens, so "ab-cd-ef" is stored as "abcdef". An empty UUID
			// stays empty.
			string[] szParse = m_szUUID.Split("-".ToCharArray());

			if (szParse.Length > 0)
			{
				for (int i = 0; i < szParse.Length; i++)
				{
					szUUID += szParse[i];	
				}

				m_szUUID = szUUID;
			}
		}
	}

	public string GetUUID() 
	{ 
		return m_szUUID; 
	}

	/// <summary>
	/// Android Phone Info
	/// </summary>
	public void PhoneInfo(string szPhoneInfo)
	{
		// The JSON object must contain the keys DeviceID, PhoneNumber and NetworkCountry.
		JsonData item = JsonMapper.ToObject(szPhoneInfo);

		m_szDeviceID = item["DeviceID"].ToString();
		m_szPhoneNumber = item["PhoneNumber"].ToString();
		m_szNetworkCountry = item["NetworkCountry"].ToString();

		Debug.Log(string.Format("ILSAndroidManager::DeviceID: {0}, PhoneNumber: {1}, NetworkCountry: {2}", m_szDeviceID, m_szPhoneNumber, m_szNetworkCountry));
	}

	public string GetDeviceID() 
	{ 
		return m_szDeviceID; 
	}

	public string GetPhoneNumber() 
	{ 
		return m_szPhoneNumber; 
	}

	public string GetNetworkCountry() 
	{ 
		return m_szNetworkCountry; 
	}

	/// <summary>
	/// Android FCM Device ID
	/// </summary>
	public int IsFCMRegister()
	{
		return m_nFCMRegister;
	}

	public void FCMRegisterID(string szFCMID)
	{
		m_szFCMID = szFCMID;
	}

	public string GetFCMID()
	{
		return m_szFCMID;
	}

	public void ServerFCMRegister(int nFCMRegister)
	{
		m_nFCMRegister = nFCMRegister;

		// Sends the ID stored by FCMRegisterID, which is still an empty string if that method has
		// not run yet, and then saves the new flag.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerFCMRegister(GetFCMID(), m_nFCMRegister);
		WriteFile();
	}

	public void CheckWebView(string szCheck)
	{
		int nCheck = Convert.ToInt32(szCheck);

        // "1" stamps today's date in yyyy-MM-dd form. Any other integer puts back the default
        // value from the field initializer. Both branches save the file.
        if (nCheck == 1)
		{
			m_szWebViewTime = System.DateTime.Today.ToString("yyyy-MM-dd");
			WriteFile();
		}
		else//서버에서 구글플레이 인증 초기화
		{
			m_szWebViewTime = "2017-01-01";
			WriteFile();
		}
	}

	public void OpenWebSite(string UrlAddress)
	{
        CallActivity("OpenWepSite",UrlAddress);
	}

	public void OpenActionView(string UrlAddress, string Package)
	{
        CallActivity("OpenActionView",UrlAddress,Package);
    }

	public void OpenActionEdit(string UrlAddress, string Package)
	{
        CallActivity("OpenActionEdit",UrlAddress,Package);
    }
	
	public void OpenGMail(string UrlAddress, string title = "", string contents = "")
	{
		CallActivity("OpenGMail",UrlAddress,title,contents);
	}

	public void OpenPlayWallet(string UrlAddress, string MarketUrlAddress)
	{
        CallActivity("OpenPlayWallet",UrlAddress,MarketUrlAddress);
    }

	public void FELRegister(string Title, string Key, string Value)
	{
        CallActivity("FELRegister",Title,Key,Value);
    }

	public void BuyGPRepair()
	{
        CallActivity("BuyGPRepair");
    }

	public void BuyGP(string ItemID, string Payload)
	{
        CallActivity("BuyGP",ItemID,Payload);
    }

	public void PurchaseRepairList(string szListCount)
	{
		int		nListCount = Convert.ToInt32(szListCount);

		// An empty list reports a failure only when PurchaseResultInfo has marked a repair. The
		// flag is then cleared so the message shows once.
		if (nListCount == 0 && ILSGlobal.mIsPurchaseRepair)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("billingRecoveryFailed"));
			ILSGlobal.mIsPurchaseRepair = false;
		}
	}

	public void PurchaseIabHelperInfo(string szResult)
	{
		int		nResult = Convert.ToInt32(szResult);
	}

	public void PurchaseResultInfo(string szResult)
	{
		JsonData item = JsonMapper.ToObject(szResult);

		// Every key read below must be present in the JSON.
		int nResult = Convert.ToInt32(item["Result"].ToString());
        string PurchaseRepair = item["Repair"].ToString();

		string OrderID = item["OrderId"].ToString();
		string DeveloperPayload = item["DeveloperPayload"].ToString();
		string RealPurchaseData = item["purchaseData"].ToString();
		string RealSignature = item["signature"].ToString();

        // This flag is what PurchaseRepairList checks later.
        ILSGlobal.mIsPurchaseRepair = ((PurchaseRepair == "1") ? true : false);

        // Only the OK response code does anything further. Any other code just sets the repair
        // flag.
        switch (nResult)
        {
            case (int)AndroidBillingResponseCodes.billingResponseResultOK :
            {
                
				string szUserInfo = ILSSingleton<ILSWelvatixManager>.inst.GetAccount();
				string userId = ILSSingleton<ILSWelvatixManager>.inst.GetUserID();
				string nationCode = ILSSingleton<ILSWelvatixManager>.inst.GetNationCode();

				// Account, user ID and nation code are combined with the purchase's order ID,
				// payload, data and signature into a single web server request.
				ILSSingleton<ILSWebServer>.inst.RequestWebServerBuyGPWelvatix(szUserInfo, userId, nationCode, DeveloperPayload, OrderID, RealPurchaseData, RealSignature);
            }
            break;
        }
	}
}
