/*
 * Keeps the club's PlayWallet address and coin balance and carries coin purchases and payouts
 * through their server steps. The address is read from a local file in Awake, sent to the server
 * for checking, and replaced by whatever address the reply carries, together with the balance. A
 * purchase needs InitRequest first, because every later purchase request reuses the values it
 * stores; the server's receipt then leads to wallet approval, a check, and either completion or
 * cancel. A payout goes from its receipt straight to a check. The stored type chooses between the
 * transfer-market and tournament requests at each step.
 */
using UnityEngine;
using System;
using GameHub;

// PlayCoin 지갑 (GameHub PlayWallet 앱)
// 지갑 주소는 Wallet.inl 에 저장, 잔액은 서버가 CheckWalletAddress / RefreshPlayCoin 응답으로 알려준다 (1 PLC = 100)
// 결제: ...Request 응답(결제 번호, 금액) -> 지갑 앱 승인 -> ...Check -> ...Complete (승인 거절 시 ...Cancel)
// 정산(송금): ...AdjustmentRequest 응답(송금 번호, 금액) -> ...AdjustmentCheck
public class ILSGameHubManager : ILSSingleton<ILSGameHubManager>
{
	const string WALLET_URL = "playwallet://open";
	const string WALLET_MARKET_URL = "market://details?id=com.gamehub.playwallet";

	/// <summary>
	/// Written again on every address check reply, so the file always holds the last address the
	/// server returned.
	/// </summary>
	string filename = "Wallet.inl";

	/// <summary>
	/// Empty means no wallet, and then the login check sends nothing.
	/// </summary>
	string m_szWalletAddress = string.Empty;
	/// <summary>
	/// Hundredths of a coin, as ILSGlobal.CoinString shows them: 150 reads as 1.50.
	/// </summary>
	int m_iPlayCoin = 0;

	// InitRequest: 이적시장 ID 또는 토너먼트, 베팅 모드, 베팅한 경기들
	int m_nParam1;
	/// <summary>
	/// Only the tournament requests use this; m_arParam is sent only by the tournament completion.
	/// </summary>
	int m_nParam2;
	int[] m_arParam;

	// 1: 이적시장 구매 / 이적시장 정산, 2: 토너먼트 베팅 / 토너먼트 정산
	int m_iPaymentType;
	/// <summary>
	/// Kept apart from m_iPaymentType, so a payout reply does not change which purchase requests
	/// follow.
	/// </summary>
	int m_iTransferType;
	/// <summary>
	/// Holds the number of the purchase in progress from wallet approval until completion or
	/// cancel, when it is emptied.
	/// </summary>
	string m_szPaymentNo = string.Empty;
	/// <summary>
	/// Kept for the tournament adjustment popup, which gets it once the check succeeds.
	/// </summary>
	int m_iTransferPrice;

	void Awake()
	{
		// A null read keeps the empty address, so no login check is sent.
		string szRead = ILSFile.Read(filename);
		if (szRead != null)
		{
			m_szWalletAddress = szRead;
		}
	}

	public string GetWalletAddress() { return m_szWalletAddress; }

	public int GetPlayCoin() { return m_iPlayCoin; }

	public void OpenPlayWallet()
	{
		ILSSingleton<ILSAndroidManager>.inst.OpenPlayWallet(WALLET_URL, WALLET_MARKET_URL);
	}

	// 로그인 후: 저장된 주소 확인
	public void CheckWalletAddress()
	{
		if (m_szWalletAddress != string.Empty)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerCheckWalletAddress(m_szWalletAddress);
		}
	}

	// 지갑 팝업: 새 주소 등록 (빈 주소는 등록 해제)
	public void CheckWalletAddress(string szWalletAddress)
	{
		// Unlike the login check, an empty address is sent here too.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerCheckWalletAddress(szWalletAddress);
	}

	public void OnReceiveCheckWalletAddress(CPlayCoin cPlayCoin)
	{
		// The address in the reply, not the one sent, is stored and written to the file, even when
		// it is empty.
		m_szWalletAddress = cPlayCoin.param[(int)eILSMSGPlayCoin.WalletAddress];
		// Convert.ToInt32 throws on text that is not a number, so the reply must carry a numeric
		// balance.
		m_iPlayCoin = Convert.ToInt32(cPlayCoin.param[(int)eILSMSGPlayCoin.PlayCoin]);
		ILSFile.Write(filename, m_szWalletAddress);
		UpdateStateBar();

		ILSCtrlPopupWallet popupWallet = (ILSCtrlPopupWallet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWallet);
		// The popup is closed and a message shown only while it is open, so the check after login
		// stays silent.
		if (popupWallet != null && popupWallet.gameObject.activeInHierarchy == true)
		{
			popupWallet.OnClickExit();
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("complete"));
		}
	}

	public void RefreshPlayCoin()
	{
		ILSSingleton<ILSWebServer>.inst.RequestWebServerRefreshPlayCoin(m_szWalletAddress);
	}

	public void OnReceiveRefreshPlayCoin(CPlayCoin cPlayCoin)
	{
		m_iPlayCoin = Convert.ToInt32(cPlayCoin.param[(int)eILSMSGPlayCoin.PlayCoin]);
		UpdateStateBar();
	}

	// 상태바의 코인 표시
	void UpdateStateBar()
	{
		ILSCtrlStateBar stateBar = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.BottomChat).GetComponent<ILSCtrlStateBar>();
		if (stateBar != null)
		{
			stateBar.ForceUpdateCoin();
		}
	}

	// 결제 요청 전에 요청 내용 보관
	public void InitRequest(int nParam1, int nParam2, int[] arParam)
	{
		// Must run before the payment request, because nothing else sets these values for the
		// check, complete and cancel steps.
		m_nParam1 = nParam1;
		m_nParam2 = nParam2;
		m_arParam = arParam;
	}

	#region Payment
	public void OnSuccessPaymentRequest(int iType, CPlayCoinReceipt cPlayCoinReceipt)
	{
		// Recorded first so that the check, the completion and a cancel all take the same branch.
		m_iPaymentType = iType;
		m_szPaymentNo = cPlayCoinReceipt.param[(int)eILSMSGPlayCoinReceipt.Number];
		int iPrice = Convert.ToInt32(cPlayCoinReceipt.param[(int)eILSMSGPlayCoinReceipt.Price]);

		// A false return from the wallet cancels at once, without asking the server to check.
		if (PlayWallet.Pay(m_szPaymentNo, iPrice) == true)
		{
			// Type 1 sends the market id to the transfer-market check; any other value is treated
			// as a tournament bet.
			if (m_iPaymentType == 1)
				ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketBuyPlayerCheck(m_nParam1, m_szPaymentNo);
			else
				ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentBettingCheck(m_nParam1, m_nParam2, m_szPaymentNo);
		}
		else
		{
			CancelPayment();
		}
	}

	// MessageNumber 0: 결제됨
	public void OnSuccessCheckPaymentRequest(CPlayCoinCheck cPlayCoinCheck)
	{
		// Any message number other than the text "0" shows the server's message and cancels.
		if (cPlayCoinCheck.param[(int)eILSMSGPlayCoinCheck.MessageNumber] == "0")
		{
			if (m_iPaymentType == 1)
				ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketBuyPlayerComplete(m_nParam1, m_szPaymentNo);
			else
				ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentBettingComplete(m_nParam1, m_nParam2, m_arParam, m_szPaymentNo);
		}
		else
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(cPlayCoinCheck.param[(int)eILSMSGPlayCoinCheck.Message]);
			CancelPayment();
		}
	}

	void CancelPayment()
	{
		if (m_iPaymentType == 1)
			ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketBuyPlayerCancel(m_nParam1, m_szPaymentNo);
		// Emptied for both types, so no later step can reuse the number.
		m_szPaymentNo = string.Empty;
	}

	// cTournamentBetting: 토너먼트 베팅이면 베팅 내용, 이적시장 구매면 null
	public void OnSuccessPaymentComplete(CTournamentBetting cTournamentBetting)
	{
		m_szPaymentNo = string.Empty;
		// The payment changed the balance, so it is fetched again.
		RefreshPlayCoin();

		if (cTournamentBetting != null)
		{
			// If no open betting panel is found, the result is shown nowhere.
			ILSPanelMatchTourBetting panelTourBetting = (ILSPanelMatchTourBetting)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.MatchTourBetting);
			if (panelTourBetting != null)
			{
				panelTourBetting.OnReceiveBettingComplete(cTournamentBetting);
			}
		}
		else
		{
			ILSPanelTransferMarket panelTransferMarket = (ILSPanelTransferMarket)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.TransferMarket);
			if (panelTransferMarket != null)
			{
				panelTransferMarket.OnSuccessTransferMarketBuyPlayerComplete();
			}
		}
	}
	#endregion

	#region Transfer
	public void OnSuccessTransferRequest(int iType, CPlayCoinReceipt cPlayCoinReceipt)
	{
		m_iTransferType = iType;
		// Only the price is kept; the transfer number goes straight into the check request.
		m_iTransferPrice = Convert.ToInt32(cPlayCoinReceipt.param[(int)eILSMSGPlayCoinReceipt.Price]);
		string szTransferNo = cPlayCoinReceipt.param[(int)eILSMSGPlayCoinReceipt.Number];

		if (m_iTransferType == 1)
			ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketAdjustmentCheck(szTransferNo);
		else
			ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentAdjustmentCheck(szTransferNo);
	}

	// MessageNumber 0: 송금됨
	public void OnSuccessCheckTransferRequest(CPlayCoinCheck cPlayCoinCheck)
	{
		// A failed check only shows the server's message; the balance and the screens stay as they
		// were.
		if (cPlayCoinCheck.param[(int)eILSMSGPlayCoinCheck.MessageNumber] != "0")
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(cPlayCoinCheck.param[(int)eILSMSGPlayCoinCheck.Message]);
			return;
		}

		RefreshPlayCoin();

		if (m_iTransferType == 1)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("complete"));
			// A market payout then asks the server for the market adjustment again.
			ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketAdjustment();
		}
		else
		{
			ILSCtrpPopupAdjustment popupAdjustment = (ILSCtrpPopupAdjustment)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAdjustment);
			if (popupAdjustment != null)
			{
				// A tournament payout hands the price from the receipt to the popup instead of
				// showing a message.
				popupAdjustment.OnReceiveAdjustmentComplete(m_iTransferPrice);
			}
		}
	}
	#endregion
}
