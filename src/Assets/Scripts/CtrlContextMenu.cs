/*
 * Context menu whose buttons each switch the panel manager to a target panel and then call
 * DisableCtrl. A background click calls DisableCtrl without changing the panel.
 */
using UnityEngine;

public class ILSCtrlContextMenu : ILSCtrl
{
    //----< variables >----
    public UISprite[]			m_sprNewAlarm;

    //----< functions >----------------
    // Mono Function
    private void DisableCtrl()
    {
    }
    private void OnClickBackground()
    {
        DisableCtrl();
    }

    void OnClickShop()
    {
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Shop);
        DisableCtrl();
    }

    void OnClickMail()
    {
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Mail);
        DisableCtrl();
    }

    void OnClickCabinet()
    {
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Cabinet);
        DisableCtrl();
    }

    void OnClickMission()
    {
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Mission);
        DisableCtrl();
    }

    void OnClickFriend()
    {
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Friend);
        DisableCtrl();
    }

    void OnClickOption()
    {
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Option);
        DisableCtrl();
    }

    /// <summary>
    /// The method name keeps its own spelling, but the panel it opens is the Assosiation panel.
    /// </summary>
    void OnClickAssosiation()
    {
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Assosiation);
        DisableCtrl();
    }

    /// <summary>
    /// The Acution button opens the TransferMarket panel.
    /// </summary>
    void OnClickAcution()
    {
        ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.TransferMarket);
        DisableCtrl();
    }
}
