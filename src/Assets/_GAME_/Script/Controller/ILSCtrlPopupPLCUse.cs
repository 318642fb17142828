/*
 * One popup with four panels for transfer-market and tournament actions: sell a player card, buy
 * one, request settlement of a sale, and place a bet. Each SetPopup method opens the popup, takes
 * the input collider, and shows only its own panel (0 sell, 1 buy, 2 settlement, 3 bet). It stores
 * its arguments in m_nParam1, m_nParam2 and m_arParam for the matching click handler, which sends
 * the web request and closes the popup. Amounts are entered and shown with thousands separators.
 * Balances are checked against amount × 100 play coins. limitPLY is the minimum amount: a
 * grade-based floor for selling, or 10 for betting.
 */
using System;
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlPopupPLCUse : ILSCtrl
{
    public ILSCtrlCard m_ctrlCard;
    public UILabel m_lblTitle;

    public Transform[] m_trmContents;       // 판매, 구매, 정산신청, 베팅
    public UIImageButton[] m_btnButtons;
    public UIInput m_inpSellPrice;
    public UILabel[] m_lblBuy;

    public UILabel[] m_lblSettlement;

    public UILabel[] m_lblBetting;          // 베팅
    public UIInput m_inpBetAmount;

    private int m_nParam1;
    private int m_nParam2;
    /// <summary>
    /// Extra arguments passed with m_nParam1 and m_nParam2 to InitRequest. SetPopupBetting replaces
    /// this array with the caller's array reference.
    /// </summary>
    private int[] m_arParam = new int[8];

    // 특정 카드만 판매 적용
    public static int sellPlayerGrade = 0;
    public static int sellPlayerReinforce = 0;
    public static int sellPlayerLicence = 0;
    /// <summary>
    /// Set only after a sell request is sent, to the amount that was requested.
    /// </summary>
    public static int sellPlayerPrice = 0;
    /// <summary>
    /// Shared minimum for the sell and bet inputs; whichever of SetPopupSell or SetPopupBetting ran
    /// last sets it.
    /// </summary>
    private int limitPLY = 1;

    private void OnClickExit()
    {
        this.gameObject.SetActive(false);
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
    }

    public void SetPopupSell(int playerID, ILSCtrlCard playerCard)
    {
        this.gameObject.SetActive(true);
        ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);

        for (int i = 0; i < m_trmContents.Length; ++i)
        {
            m_trmContents[i].gameObject.SetActive((i == 0) ? true : false);
        }

        m_nParam1 = playerID;
        sellPlayerGrade = playerCard.GetGrade();
        sellPlayerReinforce = playerCard.GetReinforce();
        // Only the last four digits of the license are kept and used as the player name key, e.g.
        // 120045 gives 45.
        sellPlayerLicence = playerCard.GetLicense() % 10000;

        // The sell floor comes from a table indexed by card grade and is also the starting price
        // in the input field.
        limitPLY = ILSGlobal.m_limitPlayerSellPLC[sellPlayerGrade];

        m_inpSellPrice.text = string.Format("{0:n0}", limitPLY);

        m_lblTitle.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "plcUseTitle"), playerCard.GetReinforce(), ILSGlobal.m_szGradeName[playerCard.GetGrade()], ILSSingleton<ILSDataManager>.inst.GetString("player", playerCard.GetLicense() % 10000));
    }

    public void SetPopupBuy(int playerID, int price, ILSCtrlCard playerCard)
    {
        this.gameObject.SetActive(true);
        ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);

        for (int i = 0; i < m_trmContents.Length; ++i)
        {
            m_trmContents[i].gameObject.SetActive((i == 1) ? true : false);
        }

        m_nParam1 = playerID;

        m_lblTitle.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "plcUseTitle"), playerCard.GetReinforce(), ILSGlobal.m_szGradeName[playerCard.GetGrade()], ILSSingleton<ILSDataManager>.inst.GetString("player", playerCard.GetLicense() % 10000));

        // Remaining coins after buying at price × 100. A 5000 balance with price 30 leaves 2000,
        // and the button is enabled. Price 60 leaves −1000, and the button is disabled.
        int coin = ILSSingleton<ILSGameHubManager>.inst.GetPlayCoin() - price * 100;

        m_lblBuy[0].text = string.Format("{0:n0}", price);
        m_lblBuy[1].text = ILSGlobal.CoinString(coin);

        m_btnButtons[1].isEnabled = coin < 0 ? false : true;
    }

    public void SetPopupSettlement(int marketID, int type, int price, ILSCtrlCard playerCard)
    {
        this.gameObject.SetActive(true);
        ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);

        for (int i = 0; i < m_trmContents.Length; ++i)
        {
            m_trmContents[i].gameObject.SetActive((i == 2) ? true : false);
        }

        m_nParam1 = marketID;
        m_nParam2 = type;

        m_lblTitle.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "plcUseTitle"), playerCard.GetReinforce(), ILSGlobal.m_szGradeName[playerCard.GetGrade()], ILSSingleton<ILSDataManager>.inst.GetString("player", playerCard.GetLicense() % 10000));

        // 30% tax in coin units. Price 50 gives a gross of 5000, tax 1500 and net 3500; the int
        // cast drops any fraction.
        float marketTax = price * 0.3f * 100.0f;

        m_lblSettlement[0].text = ILSGlobal.CoinString(price * 100);
        m_lblSettlement[1].text = ILSGlobal.CoinString((int)marketTax);
        m_lblSettlement[2].text = ILSGlobal.CoinString(price * 100 - (int)marketTax);
    }

    public void SetPopupBetting(int tourIndex, int betMode, int[] betMatch)
    {
        this.gameObject.SetActive(true);
        ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);

        for (int i = 0; i < m_trmContents.Length; ++i)
        {
            m_trmContents[i].gameObject.SetActive((i == 3) ? true : false);
        }

        m_nParam1 = tourIndex;
        m_nParam2 = betMode;
        m_arParam = betMatch;

        // Betting has a fixed minimum of 10 units.
        limitPLY = 10;
        m_inpBetAmount.text = string.Format("{0:n0}", limitPLY);

        // The title text comes from the key betTypeName plus the bet mode number.
        m_lblTitle.text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("betTypeName{0}", m_nParam2)));

        int coin = ILSSingleton<ILSGameHubManager>.inst.GetPlayCoin() - limitPLY * 100;

        m_lblBetting[0].text = ILSGlobal.CoinString(coin);

        m_btnButtons[3].isEnabled = coin < 0 ? false : true;
    }

    void OnClickSell()
    {
        int plc;
        // Commas are stripped because the field shows n0 formatting. Text that cannot be parsed
        // counts as 0 and so falls below the minimum.
        if (!int.TryParse(m_inpSellPrice.text.Replace(",", string.Empty), out plc)) plc = 0;

        // Below the floor, no request is sent: the field is reset to the floor and a message
        // shows, so the user must confirm again.
        if (plc < limitPLY)
        {
            plc = limitPLY;
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("transferMarketSellFailed"), sellPlayerGrade, ILSGlobal.m_limitPlayerSellPLC[sellPlayerGrade]));

            m_inpSellPrice.text = string.Format("{0:n0}", plc);
            return;
        }

        ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketSellPlayer(m_nParam1, plc);

        sellPlayerPrice = plc;

        OnClickExit();
    }

    void OnClickBuy()
    {
        // 플레이어 구매
        ILSSingleton<ILSGameHubManager>.inst.InitRequest(m_nParam1, m_nParam2, m_arParam);
        // Only the player id goes to the buy request; InitRequest gets the stored parameters
        // first.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketBuyPlayerRequest(m_nParam1);

        OnClickExit();
    }

    void OnClickSettlement()
    {
        // 판매 정산 신청
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketAdjustmentRequest(m_nParam1, m_nParam2, ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress());

        // Closes at once without waiting for the settlement reply.
        OnClickExit();
    }

    void OnClickBetting()
    {
        int bet;
        if (!int.TryParse(m_inpBetAmount.text.Replace(",", string.Empty), out bet)) bet = 0;

        if (bet < limitPLY)
        {
            bet = limitPLY;
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("betttingFailed"), 10));

            m_inpBetAmount.text = string.Format("{0:n0}", bet);
            return;
        }

        // A bet that would leave a negative balance returns silently, leaving the popup open.
        int coin = ILSSingleton<ILSGameHubManager>.inst.GetPlayCoin() - bet * 100;
        if (coin < 0)
        {
            return;
        }

        // 토너먼트 베팅
        ILSSingleton<ILSGameHubManager>.inst.InitRequest(m_nParam1, m_nParam2, m_arParam);
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentBettingRequest(m_nParam1, m_nParam2, bet);

        OnClickExit();
    }

    /// <summary>
    /// Re-validates the sell field after edits. An empty field is refilled with the floor, and a
    /// value below the floor is raised to it with a message. The result is reformatted, e.g. "1500"
    /// becomes "1,500".
    /// </summary>
    public void OnChangeSellPrice()
    {
        if (m_inpSellPrice.text == string.Empty)
        {
            m_inpSellPrice.text = string.Format("{0:n0}", limitPLY);
        }

        int requestPlc;
        if (!int.TryParse(m_inpSellPrice.text.Replace(",", string.Empty), out requestPlc)) requestPlc = 0;
        if (requestPlc < limitPLY)
        {
            requestPlc = limitPLY;
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("transferMarketSellFailed"), sellPlayerGrade, ILSGlobal.m_limitPlayerSellPLC[sellPlayerGrade]));
        }
        m_inpSellPrice.text = string.Format("{0:n0}", requestPlc);
    }

    /// <summary>
    /// Same checks as the sell field, plus a refreshed balance and bet button. A 2000 balance with
    /// 25 entered gives −500 and disables betting.
    /// </summary>
    public void OnChangeBetAmount()
    {
        if (m_inpBetAmount.text == string.Empty)
        {
            m_inpBetAmount.text = string.Format("{0:n0}", limitPLY);
        }

        int amount;
        if (!int.TryParse(m_inpBetAmount.text.Replace(",", string.Empty), out amount)) amount = 0;
        if (amount < limitPLY)
        {
            amount = limitPLY;
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("betttingFailed"), 10));
        }
        m_inpBetAmount.text = string.Format("{0:n0}", amount);

        int coin = ILSSingleton<ILSGameHubManager>.inst.GetPlayCoin() - amount * 100;

        m_lblBetting[0].text = ILSGlobal.CoinString(coin);

        m_btnButtons[3].isEnabled = coin < 0 ? false : true;
    }
}
