/*
 * Exchanges game cash in steps of 5, with 80% of the amount shown as the result.
 * SetPopupWelvatixShopExchange shows the popup, resets the fields and asks for a cash refresh.
 * OnReceiveRefreshGameCash then sets the upper limit or closes the popup on a nonzero result.
 * OnChangePriceAmount clamps and rounds the user's input. OnPopupOK reads both amounts back from
 * the label texts and starts the purchase.
 */
using UnityEngine;
using System;

public class ILSCtrlPopupWelvatixShopExchange : ILSCtrl
{
	public UILabel m_lblCur;
	public UILabel m_lblAfter;
	public UIInput m_inpPrice;
	public UIImageButton m_btnExchange;

	/// <summary>
	/// The exchange step; every amount is rounded down to a multiple of this.
	/// </summary>
	const int unitExchange = 5;
	int exchangeAmountMax;

	void OnClickExit()
	{
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	public void SetPopupWelvatixShopExchange()
	{
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);

		ILSSingleton<ILSWelvatixManager>.inst.RefreshGameCash();
		m_lblAfter.text = "0";
		m_lblAfter.text = "0";
		m_inpPrice.text = "0";
		m_btnExchange.isEnabled = false;
	}

	public void OnReceiveRefreshGameCash(int allAmount, int result)
	{
		if (result != 0)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("welvatixShopExcahngeFailed"));
			OnClickExit();
			return;
		}

		// The limit rounds down to a multiple of 5; for example, 23 gives a limit of 20, which
		// shows 16 after exchange.
		exchangeAmountMax = allAmount / unitExchange * unitExchange;
        m_lblCur.text =  string.Format("{0:n0}", allAmount);

        m_inpPrice.text = string.Format("{0:n0}", exchangeAmountMax);
        m_lblAfter.text = string.Format("{0:n0}", exchangeAmountMax * 0.8f);
        // The button stays off when the limit is 0, because 0 × 0.8 truncates to 0.
        m_btnExchange.isEnabled = (int)(exchangeAmountMax * 0.8f) > 0 ? true : false;
	}

    public void OnChangePriceAmount()
    {
        // An empty field is replaced with the minimum step.
        if (m_inpPrice.text == string.Empty)
        {
            m_inpPrice.text = string.Format("{0:n0}", unitExchange);
        }

        // Commas from the n0 format are removed before parsing.
        int nInput = System.Convert.ToInt32(m_inpPrice.text.Replace(",", string.Empty));

        if (nInput < unitExchange)
        {
            nInput = unitExchange;
        }
       
        // The limit is applied after the minimum, so a limit below 5 (such as 0) wins over it.
        if (nInput > exchangeAmountMax)
        {
			nInput = exchangeAmountMax;

        }

		// Rounds down to a multiple of 5; for example, 17 becomes 15 and shows 12.
		nInput = (nInput / unitExchange) * unitExchange;

        m_inpPrice.text = string.Format("{0:n0}", nInput);
        m_lblAfter.text = string.Format("{0:n0}", nInput * 0.8f);
		m_btnExchange.isEnabled = (int)(nInput * 0.8f) > 0 ? true : false;
    }

    void OnClickExchange()
    {
        string szMessage = ILSSingleton<ILSDataManager>.inst.GetPopupMessage("welvatixShopConfirmExchange");
		ILSSingleton<ILSCtrlManager>.inst.ActivePopup((int)eCtrlWelvatixShopPopupType.ExchangeCash, gameObject, ePopupType.Confirm, szMessage);
    }

    void OnPopupOK(int handle)
    {
		// The amounts are parsed from the displayed texts, so they match what the player saw. The
		// handle is not checked.
		int nExchangeAfter = System.Convert.ToInt32(m_lblAfter.text.Replace(",", string.Empty));
        int nExchangePrice = System.Convert.ToInt32(m_inpPrice.text.Replace(",", string.Empty));
        if (nExchangeAfter < 1)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("welvatixShopNotEnoughCash"));
            return;
        }

		ILSSingleton<ILSWelvatixManager>.inst.CreateGamePurchases(nExchangeAfter, nExchangePrice);
		m_btnExchange.isEnabled = false;
    }
}
