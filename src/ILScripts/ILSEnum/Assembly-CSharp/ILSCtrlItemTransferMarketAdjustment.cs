/*
 * Shows one transfer-market settlement row and sends the player's choice on it.
 * SetTransferMarketAdjustmentData parses positional strings into market ID, price and type, sets
 * state text and which buttons show, builds a CPlayer for the card and restarts the StartUpgrade
 * countdown. Click type 2 opens a settlement popup once a wallet address exists; other types send
 * an adjustment request with the address. Without an address a confirm popup is raised whose OK
 * returns to OnPopupOK here.
 */
using System;
using System.Collections;
using UnityEngine;

public class ILSCtrlItemTransferMarketAdjustment : ILSCtrl
{
    public ILSCtrlCard m_ctrlCard;
    public UILabel m_lblDate;
    public UILabel m_lblPrice;
    public UILabel m_lblState1;
    public UILabel m_lblState2;
    public UIImageButton m_btnReceive;
    public UIImageButton m_btnAdjust;
    public UIImageButton m_btnCancel;

    private int m_playerID;
    private int mTransferMarketrID;
    private eAdjustType mType;
    private int m_price;
    /// <summary>
    /// Seconds elapsed since registration, not time left.
    /// </summary>
    private float m_fRegisterCool;

    public void SetTransferMarketAdjustmentData(CTransferMarketAdjustment item)
    {
        mTransferMarketrID = System.Convert.ToInt32(item.param[0]);
        m_playerID = System.Convert.ToInt32(item.param[1]);
        var szRegisterDate = item.param[6];
        m_price = System.Convert.ToInt32(item.param[7]);
        mType = (eAdjustType)(System.Convert.ToInt32(item.param[8]));

        name = string.Format("{0}", mTransferMarketrID);

        // A future registration date makes ts negative, so Max clamps to 0 and no countdown runs.
        var regTime = ILSGlobal.ConvertTimeToSystem(szRegisterDate);
        var ts = DateTime.Now - regTime;
        m_fRegisterCool = System.Math.Max(0, (int)ts.TotalSeconds);

        // Stopping first keeps a reused row from running two countdowns; Unity can't start a
        // coroutine on an inactive object, so an inactive row keeps its old date text.
        StopCoroutine("StartUpgrade");

        if (gameObject.activeInHierarchy)
        {
            StartCoroutine("StartUpgrade");
        }

        m_lblPrice.text = (m_price == 0) ? string.Format("-") : string.Format("{0:n0}", m_price);

        // A value outside the enum matches no case and keeps the previous texts and buttons.
        // OnSale shows cancel enabled, Request shows it disabled.
        switch (mType)
        {
            case eAdjustType.OnSale:
                m_lblState1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "saleRegister"));
                m_btnReceive.gameObject.SetActive(false);
                m_btnAdjust.gameObject.SetActive(false);
                m_btnCancel.gameObject.SetActive(true);
                m_btnCancel.isEnabled = true;
                break;
            case eAdjustType.Sale:
                m_lblState1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "saleComplete"));
                m_btnReceive.gameObject.SetActive(false);
                m_btnAdjust.gameObject.SetActive(true);
                m_btnCancel.gameObject.SetActive(false);
                break;
            case eAdjustType.Purchase:
                m_lblState1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "purchaseComplete"));
                m_btnReceive.gameObject.SetActive(true);
                m_btnAdjust.gameObject.SetActive(false);
                m_btnCancel.gameObject.SetActive(false);
                break;
            case eAdjustType.Expiry:
                m_lblState1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "expiration"));
                m_btnReceive.gameObject.SetActive(true);
                m_btnAdjust.gameObject.SetActive(false);
                m_btnCancel.gameObject.SetActive(false);
                m_lblPrice.text = "-";
                break;
            case eAdjustType.Cancel:
                m_lblState1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "saleCancel"));
                m_btnReceive.gameObject.SetActive(true);
                m_btnAdjust.gameObject.SetActive(false);
                m_btnCancel.gameObject.SetActive(false);
                break;
            case eAdjustType.Request:
                m_lblState1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "paying"));
                m_btnReceive.gameObject.SetActive(false);
                m_btnAdjust.gameObject.SetActive(false);
                m_btnCancel.gameObject.SetActive(true);
                m_btnCancel.isEnabled = false;
                break;
        }

        var playerIndex = System.Convert.ToInt32(item.param[2]);
        var overall = System.Convert.ToInt32(item.param[3]);
        var growth = System.Convert.ToInt32(item.param[4]);
        var type = System.Convert.ToInt32(item.param[5]);

        sDataPlayer data = ILSSingleton<ILSDataManager>.inst.GetPlayer(playerIndex);
        var player = new CPlayer();
        player.param[0] = string.Format("{0}", mTransferMarketrID);
        // The name key is the ID modulo 10000, e.g. 123456 reads 3456; param[0] carries the market
        // ID.
        player.param[7] = ILSSingleton<ILSDataManager>.inst.GetString("player", data.iID % 10000);
        player.param[3] = string.Format("{0}", data.iID);
        player.param[4] = string.Format("{0}", data.iType);
        player.param[10] = string.Format("{0}", growth);
        player.param[38] = string.Format("{0}", data.iPosition);
        player.param[5] = string.Format("{0}", overall);

        m_ctrlCard.SetPlayerData(eDisplayCardType.List, player);
        // Cleared after SetPlayerData so this label is blank whatever that call wrote.
        m_ctrlCard.m_lblState.text = string.Empty;
    }

    private void OnClickComplete(int type)
    {
        // Without a wallet address only the confirm popup appears, with this GameObject as
        // receiver.
        if (type == 2)
        {
            if (ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress() == string.Empty)
            {
                ILSSingleton<ILSCtrlManager>.inst.ActivePopup((int)ePopup_Processing.OpenWallet, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("openWallet"));
                return;
            }

            var ctrlPopupPLCUse = (ILSCtrlPopupPLCUse)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPLCUse);
            ctrlPopupPLCUse.SetPopupSettlement(mTransferMarketrID, (int)mType, m_price, m_ctrlCard);
        }
        else if (type == 1)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketAdjustmentRequest(mTransferMarketrID, (int)mType, ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress());
        }
        else
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketAdjustmentRequest(mTransferMarketrID, (int)mType, ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress());
        }
    }

    private void OnPopupOK(int handle)
    {
        // Only handle 0 is acted on; if the address is still empty after opening the wallet, the
        // wallet popup shows when that control exists.
        if (handle == 0)
        {
            ILSSingleton<ILSGameHubManager>.inst.OpenPlayWallet();

            if (ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress() == string.Empty)
            {
                var ctrlPopupWallet = (ILSCtrlPopupWallet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWallet);
                if (ctrlPopupWallet)
                {
                    ctrlPopupWallet.SetPopup();
                }
            }
        }
    }

    /// <summary>
    /// Remaining is 86400 minus seconds since registration and since this coroutine began:
    /// registered 3600 s earlier starts at 23:00:00. At zero the cool value is cleared and the loop
    /// stops after this frame; a row over a day old shows 0:00:00 at once.
    /// </summary>
    public IEnumerator StartUpgrade()
    {
        var startTime = Time.time;

        m_lblDate.text = "0:00:00";

        while (m_fRegisterCool > 0)
        {
            var remain = Math.Max(0.0f, 86400.0f + (startTime - Time.time) - m_fRegisterCool);
            if (remain == 0.0f)
            {
                m_fRegisterCool = 0.0f;
                m_lblDate.text = "0:00:00";
            }

            // Hours stay unpadded, minutes and seconds take two digits: 3725 gives 1:02:05.
            var iHour = (int)remain / 3600;
            var iRemain = (int)remain % 3600;
            var iMin = (int)iRemain / 60;
            var iSec = (int)iRemain % 60;
            m_lblDate.text = string.Format("{0}:{1:D2}:{2:D2}", iHour, iMin, iSec);

            yield return null;
        }
    }

    /// <summary>
    /// Values match the integer in param[8] and are sent back as (int)mType.
    /// </summary>
    private enum eAdjustType
    {
        OnSale = 0,
        Sale = 1,
        Purchase = 2,
        Expiry = 3,
        Cancel = 4,
        Request = 5
    }
}
