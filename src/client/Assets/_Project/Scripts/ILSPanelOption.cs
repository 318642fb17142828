using UnityEngine;

public class ILSPanelOption : ILSPanel
{
    public UILabel              m_lblVersion;
    public UILabel              m_lblAccount;
    public UILabel              m_lblWallet;
    public UISlider             m_sliderBGM;
    public UISlider             m_sliderEffect;
    public Transform[]          m_trmPlatform;
    public Transform            m_btnCoupon;
    public Transform            m_trmPushMenu;
    public Transform            m_btnEventPage;
    public Transform            m_trmBithumEvent;
    public UILabel              m_lblBithumInfo;
    private string              version = "L";

    #region SYS.Function
    protected override void Awake()
    {
        base.Awake();

        m_sliderBGM.value = ILSDataManager.m_fVolumeBGM;
        m_sliderEffect.value = ILSDataManager.m_fVolumeEffect;

        m_btnEventPage.gameObject.SetActive(false);

        for(int i = 0; i < m_trmPlatform.Length; ++i)
        {
            m_trmPlatform[i].gameObject.SetActive(false);
        }

        m_trmBithumEvent.gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        m_btnEventPage.gameObject.SetActive(true);
        m_btnCoupon.gameObject.SetActive(true);
    }

    public void OnReceiveExternalEventInfo(CExternalEventInfo cExternalEventInfo)
    {
        if (cExternalEventInfo.param[0] == "1")
        {
            m_trmBithumEvent.gameObject.SetActive(true);
            m_lblBithumInfo.text = string.Format("{0}: 2019.6.25 ~ 7.30", ILSSingleton<ILSDataManager>.inst.GetString("label", "period"));
        }
        else
        {
            m_trmBithumEvent.gameObject.SetActive(false);
        }
    }

    protected override void OnUpdatePanel()
    {
        if( m_bInit == true )
        {
            eILSLogin eLoginType = ILSSingleton<ILSAndroidManager>.inst.GetLogin();
            if(eLoginType == eILSLogin.Google)
            {
                m_lblAccount.text = ILSSingleton<ILSGPGSManager>.inst.GetUserID();
            }
            else if(eLoginType == eILSLogin.Facebook)
            {
                m_lblAccount.text = ILSSingleton<ILSFacebookManager>.inst.GetUserID();
            }
            else if (eLoginType == eILSLogin.Welvatix)
            {
                m_lblAccount.text = ILSSingleton<ILSWelvatixManager>.inst.GetUserID();
            }
            else
            {
                m_lblAccount.text = ILSSingleton<ILSWebServer>.inst.GetAccount();
            }

            m_lblVersion.text = string.Format("{0}{1}", ILSSingleton<ILSWebServer>.inst.GetBundleVersion(), version);

            m_sliderBGM.value = ILSDataManager.m_fVolumeBGM;
            m_sliderEffect.value = ILSDataManager.m_fVolumeEffect;

            // Push Setting //
            ILSPanel.SetToggle(1, ILSSingleton<ILSAndroidManager>.inst.IsFCMRegister() + 1);

            // Language //
            ILSPanel.SetToggle(3, (int)ILSDataManager.GetCurrentLang() + 1);

            if(eLoginType == eILSLogin.Guest)
            {
                m_trmPlatform[0].gameObject.SetActive(true);
                m_trmPlatform[1].gameObject.SetActive(true);
                m_trmPlatform[2].gameObject.SetActive(false);
            }
            else if(eLoginType >= eILSLogin.Google && eLoginType < eILSLogin.Count)
            {
                m_trmPlatform[0].gameObject.SetActive(false);
                m_trmPlatform[1].gameObject.SetActive(false);
                m_trmPlatform[2].gameObject.SetActive(true);
            }
            else
            {
                m_trmPlatform[0].gameObject.SetActive(false);
                m_trmPlatform[1].gameObject.SetActive(false);
                m_trmPlatform[2].gameObject.SetActive(false);
            }

            m_bInit = false;
        }

        m_lblWallet.text = ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress() == string.Empty ?
            ILSSingleton<ILSDataManager>.inst.GetString("label", "walletNoInfo") : ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress();
    }

    public void OnChangeSliderBGM()
    {
        ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.SetVolumeBGM(m_sliderBGM.value);
        ILSSingleton<ILSDataManager>.inst.WriteOptionFile();
    }

    public void OnChangeSliderEffect()
    {
        ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.SetVolumeEffect(m_sliderEffect.value);
        ILSSingleton<ILSDataManager>.inst.WriteOptionFile();
    }

    private void OnClickPushAlarm(int idx)
    {
        ILSSingleton<ILSAndroidManager>.inst.ServerFCMRegister(idx);
    }

    private void OnClickEcoMode(int idx)
    {
        if(idx == 0)
        {
            ILSPanelManager.m_IsEcoMode = false;
        }
        else if(idx == 1)
        {
            ILSPanelManager.m_IsEcoMode = true;
        }
    }

    private void OnClickLanguage()
    {
        ILSCtrlPopupLanguage popupLang = (ILSCtrlPopupLanguage)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLanguage);
        if(popupLang)
        {
            popupLang.gameObject.SetActive(true);
        }
    }

    private void OnClickLogout()
    {
        ILSSingleton<ILSCtrlManager>.inst.ActivePopup(
            0,
            this.gameObject,
            ePopupType.Confirm,
            ILSSingleton<ILSDataManager>.inst.GetPopupMessage("logout"));
    }

    private void OnClickGoogleLink()
    {
        eILSLogin eLoginType = ILSSingleton<ILSAndroidManager>.inst.GetLogin();
        if(eLoginType != eILSLogin.Guest)
        {
            // 다른 로그인을 사용중입니다.
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(
                ILSSingleton<ILSDataManager>.inst.GetClientMessage("alreadyLinked"));
            return;
        }

        ILSSingleton<ILSCtrlManager>.inst.ActivePopup(
            1,
            this.gameObject,
            ePopupType.Confirm,
            ILSSingleton<ILSDataManager>.inst.GetPopupMessage("googleLink"));
    }

    private void OnClickFacebookLink()
    {
        eILSLogin eLoginType = ILSSingleton<ILSAndroidManager>.inst.GetLogin();
        if (eLoginType != eILSLogin.Guest)
        {
            // 다른 로그인을 사용중입니다.
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(
                ILSSingleton<ILSDataManager>.inst.GetClientMessage("alreadyLinked"));
            return;
        }

        ILSSingleton<ILSCtrlManager>.inst.ActivePopup(
            2,
            this.gameObject,
            ePopupType.Confirm,
            ILSSingleton<ILSDataManager>.inst.GetPopupMessage("facebookLink"));
    }

    private void OnClickWelvatixLink()
    {
        eILSLogin eLoginType = ILSSingleton<ILSAndroidManager>.inst.GetLogin();
        if (eLoginType != eILSLogin.Guest)
        {
            // 다른 로그인을 사용중입니다.
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(
                ILSSingleton<ILSDataManager>.inst.GetClientMessage("alreadyLinked"));
            return;
        }

        ILSSingleton<ILSCtrlManager>.inst.ActivePopup(
            3,
            this.gameObject,
            ePopupType.Confirm,
            ILSSingleton<ILSDataManager>.inst.GetPopupMessage("welvatixLink"));
    }

    private void OnClickWallet()
    {
        ILSCtrlPopupWallet popupWallet = (ILSCtrlPopupWallet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWallet);
        if(popupWallet)
        {
            popupWallet.SetPopup();
        }
    }

    private void OnClickCoupon()
    {
        ILSCtrlPopupCoupon popupCoupon = (ILSCtrlPopupCoupon)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCoupon);
        if (popupCoupon)
        {
            popupCoupon.SetPopup();
        }
    }

    private void OnClickDailyCheck()
    {
        ILSCtrlPopupDailyCheck popupDaily = (ILSCtrlPopupDailyCheck)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDailyCheck);

        if(popupDaily)
        {
            int iDailyCount = ILSSingleton<ILSClubManager>.inst.GetDailyCount();
            popupDaily.SetPopup(ILSSingleton<ILSClubManager>.inst.IsDailyReward(), iDailyCount);
        }
    }

    private void OnClickOpenEvent()
    {       
        ILSCtrlWebView ctrlWebView = (ILSCtrlWebView)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWebView);
        if (ctrlWebView)
        {
            ctrlWebView.OpenWebView(eWebViewType.Event, 0);
        }
    }

    private void OnClickLinkEmail()
    {
        string _title = ILSSingleton<ILSDataManager>.inst.GetString("label", "mailTitle");
        string _contents = string.Format(
            ILSSingleton<ILSDataManager>.inst.GetString("label", "mailContents"), 
            m_lblVersion.text, 
            ILSSingleton<ILSClubManager>.inst.GetClubName());
        ILSSingleton<ILSAndroidManager>.inst.OpenWebSite(ILSGlobal.GetMailAddress());
    }

    /// <summary>
    /// Event Bithumb
    /// </summary>
    private void OnClickEventBithumb()
    {
        // Check LV
        if (ILSSingleton<ILSClubManager>.inst.GetClubLevel() < 10)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(
               ILSSingleton<ILSDataManager>.inst.GetClientMessage("bithumbEventFailed1"));
            return;
        }

        // Check Wallet
        if (ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress() == string.Empty)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(
               ILSSingleton<ILSDataManager>.inst.GetClientMessage("bithumbEventFailed2"));
            return;
        }

        // Send Email        
        string _title = ILSSingleton<ILSDataManager>.inst.GetString("label", "eventMailTile");
        string _contents = string.Format(
            ILSSingleton<ILSDataManager>.inst.GetString("label", "evnetMailContents"),
            m_lblVersion.text,
            ILSSingleton<ILSClubManager>.inst.GetClubName(),
            ILSSingleton<ILSClubManager>.inst.GetClubLevel(),
            ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress());

        ILSSingleton<ILSAndroidManager>.inst.OpenGMail(ILSGlobal.GetMailAddress(), _title, _contents);
    }
#if UNITY_IOS
    private void OnClickRepair()
    {
        ILSSingleton<ILSAndroidManager>.inst.BuyGPRepair();
        ILSGlobal.mIsPurchaseRepair = true;
    }
#endif
    private void OnPopupOK(int handle)
    {
        if(0 == handle)
        {
            eILSLogin eLoginType = ILSSingleton<ILSAndroidManager>.inst.GetLogin();
            if(eLoginType == eILSLogin.Google)
            {
                ILSSingleton<ILSGPGSManager>.inst.SignOut();
            }
            else if(eLoginType == eILSLogin.Facebook)
            {
                ILSSingleton<ILSFacebookManager>.inst.SignOut();
            }
            else if(eLoginType == eILSLogin.Welvatix)
            {
                ILSSingleton<ILSWelvatixManager>.inst.Logout();
            }

            ILSFile.Write("Login.inl", string.Empty);
            Application.Quit();
        }
        else if(1 == handle)
        {
            eILSLogin eLoginType = ILSSingleton<ILSAndroidManager>.inst.GetLogin();
            if(eLoginType == eILSLogin.Guest)
            {                
                ILSPanelLogin login = (ILSPanelLogin)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Login);
                if(login)
                {
                    login.SetGusetChangeLogin(eILSLogin.Google);
                }
                ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Login);
            }
        }
        else if(2 == handle)
        {
            eILSLogin eLoginType = ILSSingleton<ILSAndroidManager>.inst.GetLogin();
            if(eLoginType == eILSLogin.Guest)
            {
                ILSPanelLogin login = (ILSPanelLogin)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Login);
                if(login)
                {
                    login.SetGusetChangeLogin(eILSLogin.Facebook);
                }
                ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Login);
            }
        }
        else if (3 == handle)
        {
            eILSLogin eLoginType = ILSSingleton<ILSAndroidManager>.inst.GetLogin();
            if (eLoginType == eILSLogin.Guest)
            {
                ILSPanelLogin login = (ILSPanelLogin)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Login);
                if (login)
                {
                    login.SetGusetChangeLogin(eILSLogin.Welvatix);
                }
                ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Login);
            }
        }
    }
    #endregion
}
