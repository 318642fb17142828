/*
 * A singleton that owns the shared controls in m_ctrlList, indexed by eCtrl, and switches them on
 * or off as panels change. Popup, alert and chat calls are forwarded to the component on the
 * matching slot. SetCollider places a clone of m_collider under a parent as an input blocker and
 * records it by the hash of the parent's name. ReleaseCollider destroys it. IsEnableBack uses
 * these records and the open popups to decide whether the back key may continue.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ILoveSoccer;

public class ILSCtrlManager : ILSSingleton<ILSCtrlManager>
{
    public ILSCtrl[]     m_ctrlList;
    public GameObject    m_collider;
    public Color[]       m_MenuColor;

    /// <summary>
    /// Keyed by parent.name.GetHashCode(), so parents that share a name share one entry.
    /// </summary>
    protected Dictionary<int, GameObject> m_mapCollider;
    protected eILSPanel     m_eOldPanel = eILSPanel.None;

    void Awake()
    {
        // m_ctrlList must hold at least eCtrl.Count entries, and every control starts hidden.
        for (int i = 0; i < (int)eCtrl.Count; i++)
        {
            m_ctrlList[i].gameObject.SetActive(false);
        }

        m_mapCollider = new Dictionary<int, GameObject>();

        // The template stays inactive; only the clones made by SetCollider are shown.
        m_collider.SetActive(false);
    }


    public bool IsEnableBack()
    {
        bool bEnable = true;
        // Checked in priority order. Only the message popup is closed here, the web view gets its
        // own back handling, and the other listed controls just block the key.
        if (m_ctrlList[(int)eCtrl.Popup].gameObject.active)
        {
            m_ctrlList[(int)eCtrl.Popup].gameObject.SetActive(false);

            bEnable = false;
        }
        else if (m_ctrlList[(int)eCtrl.TutorialSkip].gameObject.active == true)
        {
            bEnable = false;
        }
        else if (m_ctrlList[(int)eCtrl.ArcadeNewMessage].gameObject.active == true)
        {
            bEnable = false;
        }
        else if (m_ctrlList[(int)eCtrl.PopupPlayerInfo_].gameObject.active == true)
        {
            bEnable = false;
        }
        else if (m_ctrlList[(int)eCtrl.PopupMatchState].gameObject.active == true)
        {
            bEnable = false;
        }
        else if (m_ctrlList[(int)eCtrl.PopupWebView].gameObject.active == true)
        {
            bEnable = false;
            ILSCtrlWebView ctrlWebView = (ILSCtrlWebView)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWebView);
            if (ctrlWebView)
                ctrlWebView.OnBackKey();
        }
        else if (m_mapCollider.Count > 0)
        {
            GameObject obj = null;
            Dictionary<int, GameObject>.Enumerator e = m_mapCollider.GetEnumerator();
            // Walks to the last entry the enumerator yields and treats it as the topmost blocker.
            while (e.MoveNext())
            {
                obj = e.Current.Value;
            }

            if (obj && obj.active)
            {
                Transform trmParent = obj.transform.parent;
                if (trmParent)
                {
                    // The three in-app purchase popups are never closed this way, although the key
                    // is still blocked.
                    if (trmParent != m_ctrlList[(int)eCtrl.PopupInAppItemsBuy].transform &&
                        trmParent != m_ctrlList[(int)eCtrl.PopupInAppCoinBuy].transform &&
                        trmParent != m_ctrlList[(int)eCtrl.PopupInAppGoldBuy].transform)
                    {
                        trmParent.gameObject.SetActive(false);

                        ReleaseCollider(trmParent.gameObject);
                    }
                }
            }

            // Any recorded collider blocks the key, even when nothing was closed.
            bEnable = false;
        }

        return bEnable;
    }

    public void UpdateCtrl(eILSPanel eCurPanel)
    {
        // The BottomChat state set here is replaced further down by bActive.
        m_ctrlList[(int)eCtrl.BottomChat].gameObject.SetActive(eCurPanel >= eILSPanel.Home && 
                                                                eCurPanel != eILSPanel.Live ? true : false);
        // Relies on eILSPanel order: the background is hidden for Live and for any panel ordered
        // before Login.
        m_ctrlList[(int)eCtrl.Background].gameObject.SetActive(eCurPanel == eILSPanel.Live || 
                                                        eCurPanel < eILSPanel.Login ? false : true);
        m_ctrlList[(int)eCtrl.Button_Help].gameObject.SetActive(false);

        // Back Button
        ILSCtrlBackButton ctrl = m_ctrlList[(int)eCtrl.BackButton].gameObject.GetComponent<ILSCtrlBackButton>();
        ctrl.UpdateBackButton(eCurPanel);

        // The back button also shows on Home, and chat stays visible on Live even without it.
        bool bActive = ctrl.m_bActive || eILSPanel.Home == eCurPanel;
        m_ctrlList[(int)eCtrl.BackButton].gameObject.SetActive(bActive);

        m_ctrlList[(int)eCtrl.BottomChat].gameObject.SetActive(bActive);
        m_ctrlList[(int)eCtrl.Chat].gameObject.SetActive(bActive || eILSPanel.Live == eCurPanel);

        m_eOldPanel = eCurPanel;
    }

    public void SetBackgroundColor(Color clr)
    {
        ILSCtrlBackground ctrl = (ILSCtrlBackground)m_ctrlList[(int)eCtrl.Background];
        ctrl.SetColor(clr);
    }

    public void UpdateVisible()
    {
        int i = 0;
        
        for (; i < (int)eCtrl.Count; i++)
        {
            if (m_ctrlList[i].gameObject.active)
                m_ctrlList[i].bUpdateCtrl = true;
        }

        // After the loop i equals eCtrl.Count, so this logs the total, not how many controls were
        // flagged.
        Debug.Log(string.Format("Update Controls : {0}", i));
    }

    public ILSCtrl GetCtrl(eCtrl eType)
    {
        return m_ctrlList[(int)eType];
    }

    public new void ToggleCtrl(eCtrl eType)
    {
        bool bActive = m_ctrlList[(int)eType].gameObject.active;

        m_ctrlList[(int)eType].gameObject.SetActive(!bActive);
    }

    public new void ActivePopup(int handle, GameObject objReceive, ePopupType eType, string strContent)
    {
        ILSCtrlPopupMsg ctrl = m_ctrlList[(int)eCtrl.Popup].gameObject.GetComponent<ILSCtrlPopupMsg>();

        ctrl.ActivePopup(handle, objReceive, eType, strContent);
    }

    public new void ActivePopup(int handle, GameObject objReceive, ePopupType eType, string strContent, string strTitle)
    {
        ILSCtrlPopupMsg ctrl = m_ctrlList[(int)eCtrl.Popup].gameObject.GetComponent<ILSCtrlPopupMsg>();

        // The title is written after the call, so it replaces any title that ActivePopup sets.
        ctrl.ActivePopup(handle, objReceive, eType, strContent); 
        ctrl.m_lblTitle.text = strTitle;
    }

    public bool IsActivePopup()
    {
        ILSCtrlPopupMsg ctrl = m_ctrlList[(int)eCtrl.Popup].gameObject.GetComponent<ILSCtrlPopupMsg>();
        
        // Uses activeInHierarchy, so this is also false when a parent of the popup is inactive.
        return ctrl.gameObject.activeInHierarchy;
    }

    public void ActiveMessage(string strMsg)
    {
        ILSCtrlSystemMsg ctrl = m_ctrlList[(int)eCtrl.Alert].gameObject.GetComponent<ILSCtrlSystemMsg>();

        ctrl.ActiveMessage(strMsg);
    }

    public void IncreseChatTimer()
    {
        ILSCtrlChat ctrl = m_ctrlList[(int)eCtrl.Chat].gameObject.GetComponent<ILSCtrlChat>();

        ctrl.IncreseChatTimer();
    }

    public void ResetChatTimer()
    {
        ILSCtrlChat ctrl = m_ctrlList[(int)eCtrl.Chat].gameObject.GetComponent<ILSCtrlChat>();

        ctrl.ResetChatTimer();
    }

    public void AddChat(CChatList cChatList)
    {
        ILSCtrlChat ctrl = m_ctrlList[(int)eCtrl.Chat].gameObject.GetComponent<ILSCtrlChat>();

        ctrl.AddChatListCtrl(cChatList);
    }

    public void AddChatList(string szText, Color32 color)
    {
        ILSCtrlChat ctrl = m_ctrlList[(int)eCtrl.Chat].gameObject.GetComponent<ILSCtrlChat>();

        ctrl.AddChatListCtrl(szText, color);
    }

    public void AddSystemChatList(string szText)
    {
        ILSCtrlChat ctrl = m_ctrlList[(int)eCtrl.Chat].gameObject.GetComponent<ILSCtrlChat>();

        if (ILSDataManager.IsAlignRight())
        {
            // Right-aligned text puts the tag after the message and adds " (SYS)". With tag N and
            // text T this gives "T [N] (SYS)" instead of "[N] T". The colour is opaque grey
            // 220,220,220.
            ctrl.AddChatListCtrl(string.Format("{1} [{0}]", ILSDataManager.inst.GetString("chat", "sysNotice"), szText) + " (SYS)",
                                 new Color32((byte)0xDC, (byte)0xDC, (byte)0xDC, (byte)0xFF));
        }
        else
        {
            ctrl.AddChatListCtrl(string.Format("[{0}] {1}", ILSDataManager.inst.GetString("chat", "sysNotice"), szText),
                                                 new Color32((byte)0xDC, (byte)0xDC, (byte)0xDC, (byte)0xFF));
        }
    }

    public void AddTourNitoceChatList(string szText)
    {
        ILSCtrlChat ctrl = m_ctrlList[(int)eCtrl.Chat].gameObject.GetComponent<ILSCtrlChat>();

        if (ILSDataManager.IsAlignRight())
        {
            // Same layout as system notices but without the (SYS) suffix, in opaque orange
            // 255,175,0.
            ctrl.AddChatListCtrl(string.Format("{1} [{0}]", ILSDataManager.inst.GetString("chat", "tourNotice"), szText),
                                                 new Color32(0xFF, 0xAF, 0, 0xFF));
        }
        else
        {
            ctrl.AddChatListCtrl(string.Format("[{0}] {1}", ILSDataManager.inst.GetString("chat", "tourNotice"), szText),
                                                 new Color32(0xFF, 0xAF, 0, 0xFF));
        }
    }

    public void StackSystemChatList(string szText, int overlapCount)
    {
        ILSCtrlChat ctrl = m_ctrlList[(int)eCtrl.Chat].gameObject.GetComponent<ILSCtrlChat>();
        ILSGridExtention gridEx = ctrl.m_grdOutput.gameObject.GetComponent<ILSGridExtention>();

        // Rewrites the last chat line instead of adding a new one; nothing happens when the list
        // is empty.
        int iSize = gridEx.transform.childCount;
        if (iSize <= 0)
            return;

        Transform trmItem = gridEx.transform.GetChild(iSize - 1);
        if (trmItem != null)
        {
            ILSCtrlItemChat scrChat = trmItem.GetComponent<ILSCtrlItemChat>();
            Color32 color = new Color32((byte)0xDC, (byte)0xDC, (byte)0xDC, (byte)0xFF);
            string szChat = string.Empty;
            if (ILSDataManager.IsAlignRight())
            {
                // Shows overlapCount + 1, so overlapCount 2 gives "(SYS) T (+3)", or "(+3) T
                // (SYS)" when right-aligned.
                szChat = string.Format("(+{0}) ", overlapCount + 1) + szText + " (SYS)";
            }
            else
            {
                szChat = "(SYS) " + szText + string.Format(" (+{0})", overlapCount + 1);
            }

            // Wraps the text in an NGUI colour tag such as "[DCDCDC]...[-]", because the label
            // text is set directly.
            scrChat.m_lblOutput.text = string.Format("[{0}]{1}[-]", color.r.ToString("X2") + 
                color.g.ToString("X2") + color.b.ToString("X2"), szChat);
        }
    }


    public void SetCollider(GameObject parent)
    {
        Dictionary<int, GameObject>.Enumerator e = m_mapCollider.GetEnumerator();
        while(e.MoveNext())
        {
            // A parent whose name is already recorded does not get a second collider.
            if (e.Current.Key == parent.name.GetHashCode())
                return;
        }

        GameObject obj = NGUITools.AddChild(parent, m_collider);
        obj.SetActive(true);
        // Clicks on the blocker are sent to the parent through UIButtonMessage.
        obj.GetComponent<UIButtonMessage>().target = parent;
        obj.SetActive(true);

        m_mapCollider.Add(parent.name.GetHashCode(), obj);
    }

    public void ReleaseCollider(GameObject parent)
    {
        Dictionary<int, GameObject>.Enumerator e = m_mapCollider.GetEnumerator();
        while(e.MoveNext())
        {
            if (e.Current.Key == parent.name.GetHashCode())
            {
                NGUITools.DestroyImmediate(e.Current.Value);

                m_mapCollider.Remove(parent.name.GetHashCode());

                // Returning right after Remove stops the enumerator from moving on over a changed
                // dictionary, which would throw InvalidOperationException.
                return;
            }
        }
    }

    private void OnPopupOK(int handle)
    {
        // These handles quit the application; GoMarket also calls ILSGlobal.GoMarket before
        // quitting.
        if (handle == (int)ePopupHandle.GamePause || handle == 30000 || 
            handle == (int)ePopupHandle.ServerError ||
            handle == (int)ePopupHandle.AppUpdate ||
            handle == (int)ePopupHandle.NotLoginError)
        {
            Application.Quit();
        }
        else if (handle == (int)ePopupHandle.GoMarket)
        {
            ILSGlobal.GoMarket();
            Application.Quit();
        }
        else if (handle == 101 || handle == 102 || handle == 103)
        {
            // update tutorial
            for (int i = 0; i < (int)eCtrl.Count; i++)
            {
                // Hides every control whose GameObject name contains "Popup".
                if (m_ctrlList[i].name.Contains("Popup"))
                {
                    m_ctrlList[i].gameObject.SetActive(false);
                }
            }

            // Maps handles 101, 102 and 103 to guide steps 3, 4 and 5 on the shop panel, if that
            // panel exists.
            int iNextGuide = handle - 100 + 2;
            ILSPanelShop panel = (ILSPanelShop)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Shop);
            if (panel)
                panel.SetGuideEnter(iNextGuide);

        }
    }
}
