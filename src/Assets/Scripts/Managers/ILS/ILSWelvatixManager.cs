/*
 * Logs in to an account in two steps. When the SDK login callback succeeds, the manager stores the
 * account, sets m_bWaitLogin and asks the web server for the account. OnReceiveWelvatixAccount
 * then reads the server's reply. The flag decides how that reply is handled: as a login, which
 * stores the USN and nation code on a Result of 0, or otherwise shows the message and logs out of
 * the SDK; or as a logout, which clears all three strings. Each login outcome reaches the login
 * panel through OnAuth. The cash refresh and purchase requests send the stored account and user
 * ID.
 */
using UnityEngine;
using System;
using Welvatix;

// Welvatix 계정: 로그인 (Welvatix SDK 로그인 후 서버가 계정 정보 USN, NationCode 를 돌려준다), 캐시
public class ILSWelvatixManager : ILSSingleton<ILSWelvatixManager>
{
	string m_szAccount = string.Empty;
	string m_szUserID = string.Empty;
	string m_szNationCode = string.Empty;

	// WelvatixAccountLogin 응답 대기
	bool m_bWaitLogin = false;

	// 로그인 - 결과는 ILSPanelLogin.OnWelvatixAuth 로
	public void Login(string szAccount, string szPassword)
	{
		WelvatixAuth.Login(szAccount, szPassword, (bool bResult) => {
			if (bResult == true)
			{
				m_szAccount = szAccount;
				m_bWaitLogin = true;
				ILSSingleton<ILSWebServer>.inst.RequestWebServerWelvatixAccountLogin(szAccount, WelvatixAuth.AccessToken);
			}
			else
			{
				OnAuth(false);
			}
		});
	}

	public void Logout()
	{
		ILSSingleton<ILSWebServer>.inst.RequestWebServerWelvatixAccountLogout(m_szAccount);
		WelvatixAuth.Logout();
	}

	// WelvatixAccountLogin / WelvatixAccountLogout 응답
	public void OnReceiveWelvatixAccount(CWelvatixAccount cWelvatixAccount)
	{
		int iResult = Convert.ToInt32(cWelvatixAccount.param[(int)eILSMSGWelvatixAccount.Result]);

		if (m_bWaitLogin == true)
		{
			m_bWaitLogin = false;

			if (iResult == 0)
			{
				m_szUserID = cWelvatixAccount.param[(int)eILSMSGWelvatixAccount.USN];
				m_szNationCode = cWelvatixAccount.param[(int)eILSMSGWelvatixAccount.NationCode];
				OnAuth(true);
			}
			else
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(cWelvatixAccount.param[(int)eILSMSGWelvatixAccount.Message]);
				WelvatixAuth.Logout();
				OnAuth(false);
			}
		}
		else
		{
			// A reply that arrives with no login pending is taken as the logout answer, so the
			// stored account, user ID and nation code are all forgotten.
			m_szAccount = string.Empty;
			m_szUserID = string.Empty;
			m_szNationCode = string.Empty;
		}
	}

	void OnAuth(bool bResult)
	{
		ILSPanelLogin panelLogin = (ILSPanelLogin)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Login);
		if (panelLogin != null)
		{
			panelLogin.OnWelvatixAuth(bResult);
		}
	}

	// Welvatix 캐시 조회 - 응답 RefreshGameCash (Param: 캐시)
	public void RefreshGameCash()
	{
		ILSSingleton<ILSWebServer>.inst.RequestWebServerRefreshGameCash(m_szAccount, m_szUserID);
	}

	// Welvatix 캐시 nExchangePrice 를 GP nExchangeAfter 로 교환 - 응답 CreateGamePurchases
	public void CreateGamePurchases(int nExchangeAfter, int nExchangePrice)
	{
		ILSSingleton<ILSWebServer>.inst.RequestWebServerCreateGamePurchases(m_szAccount, m_szUserID, nExchangeAfter, nExchangePrice);
	}

	public string GetAccount() { return m_szAccount; }

	public string GetUserID() { return m_szUserID; }

	public string GetNationCode() { return m_szNationCode; }
}
