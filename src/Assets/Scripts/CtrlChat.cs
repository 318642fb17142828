/*
 * Shows club chat lines in a scrolling grid and polls the web server for more while the control is
 * enabled. OnEnable starts two coroutines that share the chat manager's list. UpdateChatList
 * requests chat when that list is empty and about 4 seconds have passed. AddChatList drains the
 * list into the grid through InsertText. Both run a history phase while bGetPrevChatList is true,
 * then a steady phase once the first line is shown. The static m_fChatTime is the shared polling
 * clock, and other code can move it with IncreseChatTimer and ResetChatTimer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ILSCtrlChat : ILSCtrl
{
    //----< definitions >----
    public static float	m_fChatTime		= 5.1f;

    //----< variables >----
    public UISprite			m_sprBG;
    public UISprite			m_sprTransBG;
    public UIGrid				m_grdOutput;
    public Transform[]	m_trmItemPrefab;
    /// <summary>
    /// Sequence number handed to each new chat item; it rises by one per inserted line and is never
    /// reset.
    /// </summary>
    private uint						nLineCount;
    /// <summary>
    /// Stays false until an insert finds the scrollbar away from zero. While it is false, a zero
    /// scroll value still counts as being at the bottom.
    /// </summary>
    private bool						bScrollBarBegin;
    /// <summary>
    /// True until AddChatList shows its first line. Both coroutines leave their first loop when it
    /// turns false, and InsertText only feeds the popup list after that.
    /// </summary>
    private bool						bGetPrevChatList = true;

    //----< functions >----------------
    // Mono Function
    void Awake()
    {
        m_sprBG.gameObject.SetActive(true);
        m_sprTransBG.gameObject.SetActive(false);
        for(int i=0; i<m_trmItemPrefab.Length; ++i)
        {
            m_trmItemPrefab[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Both coroutines are started by name so that OnDisable can stop them by the same names.
    /// </summary>
    protected override void OnEnable()
    {
        StartCoroutine("UpdateChatList");
        StartCoroutine("AddChatList");
    }
    void OnDisable()
    {
        StopCoroutine("UpdateChatList");
        StopCoroutine("AddChatList");
    }
    protected override void Update()
    {
        // The Live panel gets the transparent background; every other panel gets the solid one.
        if(ILSSingleton<ILSPanelManager>.inst.IsVaildPanel(eILSPanel.Live) == true)
        {
            m_sprBG.gameObject.SetActive(false);
            m_sprTransBG.gameObject.SetActive(true);
        } else {
            m_sprBG.gameObject.SetActive(true);
            m_sprTransBG.gameObject.SetActive(false);
        }

        // Drives the chatting popup's penalty update every frame, but only when that control
        // exists.
        ILSCtrlPopupChatting	cPopupChatting	= ((ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting));
        if(cPopupChatting)
        {
            cPopupChatting.UpdateChatPanelty();
        }
    }

    /// <summary>
    /// m_fChatTime is static, so this moves the poll clock for every instance. The request fires
    /// once the clock passes 4 with an empty list, so going from 0 to 3 means a poll about one
    /// second later.
    /// </summary>
    public void IncreseChatTimer()
    {
        m_fChatTime += 3.0f;
    }

    public void ResetChatTimer()
    {
        m_fChatTime = 0.0f;
    }

    public IEnumerator UpdateChatList()
    {
        // Panels ordered below Home get no polling. The coroutine ends here and only restarts on
        // the next OnEnable.
        if(ILSSingleton<ILSPanelManager>.inst.GetCurPanel() < eILSPanel.Home)
        {
            yield break;
        }

        // Starting at 4.0 means the first frame's deltaTime already pushes the clock past the
        // threshold, so the first request goes out at once.
        m_fChatTime = 4.0f;
        while(true == bGetPrevChatList)
        {
            List<CChat>	listChatList		= ILSSingleton<ILSChattingManager>.inst.GetChatList();
            m_fChatTime += Time.deltaTime;
            // A request is sent only when the previous batch has been fully drained, so requests
            // never stack on unprocessed chat.
            if(m_fChatTime > 4.0f && listChatList.Count == 0)
            {
                int iLastChatID		= ILSSingleton<ILSClubManager>.inst.GetLastChatID();
                if(iLastChatID > 0)
                {
                    // Backs up 50 IDs to pull recent history, with a floor of 1. For example, 120
                    // becomes 70 and 30 becomes 1, while 0 stays 0.
                    iLastChatID = System.Math.Max(iLastChatID - 50, 1);
                }
                ILSSingleton<ILSWebServer>.inst.RequestWebServerChatList(iLastChatID, ILSSingleton<ILSClubManager>.inst.GetChannelID());
                ILSSingleton<ILSWebServer>.inst.RequestWebServerRefreshPush();
                m_fChatTime = 0.0f;
            }

            yield return null;
        }

        while(true)
        {
            List<CChat>	listChatList		= ILSSingleton<ILSChattingManager>.inst.GetChatList();

            m_fChatTime += Time.deltaTime;
            if(m_fChatTime > 4.0f && listChatList.Count == 0)
            {
                int iMyClubID		= ILSSingleton<ILSClubManager>.inst.GetMyClubID();
                int iLastChatID		= ILSSingleton<ILSClubManager>.inst.GetLastChatID();
                // No request is sent while the Loading control is active. The clock keeps growing
                // meanwhile, so a request goes out on the first frame after loading hides.
                if(ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.Loading).gameObject.active == false)
                {
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerChatList(iLastChatID, ILSSingleton<ILSClubManager>.inst.GetChannelID());
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerRefreshPush();
                    m_fChatTime = 0.0f;
                }
            }
            yield return null;
        }
    }

    public IEnumerator AddChatList()
    {
        if(ILSSingleton<ILSPanelManager>.inst.GetCurPanel() < eILSPanel.Home)
        {
            yield break;
        }

        while(true == bGetPrevChatList)
        {
            List<CChat>	listChatList		= ILSSingleton<ILSChattingManager>.inst.GetChatList();
            // The history phase drains the whole list within one frame.
            while(listChatList.Count > 0)
            {
                CChat		cChat				= listChatList[0];
                // param[0] is the chat ID. An ID equal to the last recorded one is a duplicate and
                // is dropped.
                int			iChatCount			= System.Convert.ToInt32(cChat.param[0]);
                if(iChatCount == ILSSingleton<ILSClubManager>.inst.GetLastChatID())
                {
                    listChatList.RemoveAt(0);
                    continue;
                }
                // The ID is recorded before the empty-text and cut-out filters run, so filtered
                // messages still advance the last chat ID.
                ILSSingleton<ILSClubManager>.inst.SetLastChatID(iChatCount);
                Color32		color				= new Color32(255, 255, 255, 255);
                string		strChat				= ILSGlobal.GetChatString(cChat, ref color);
                if(strChat == string.Empty)
                {
                    listChatList.RemoveAt(0);
                    continue;
                }
                if(ILSSingleton<ILSDataManager>.inst.IsCutout(strChat) == true)
                {
                    listChatList.RemoveAt(0);
                    continue;
                }
                // The first line actually displayed ends the history phase.
                bGetPrevChatList = false;
                InsertText(strChat, color);
                listChatList.RemoveAt(0);
            }
            // Runs only on the frame the phase flips, because the loop exits right after, so
            // EnterChannel is called once.
            if(bGetPrevChatList == false)
            {
                ILSGlobal.EnterChannel();
            }
            ILSSingleton<ILSChattingManager>.inst.RemovePopupChatList();
            yield return null;
        }

        while(true)
        {
            List<CChat>	listChatList		= ILSSingleton<ILSChattingManager>.inst.GetChatList();
            // Skipped entries loop back through continue with no yield, so at most one line is
            // inserted per frame.
            if(listChatList.Count > 0)
            {
                CChat		cChat				= listChatList[0];
                int			iChatCount			= System.Convert.ToInt32(cChat.param[0]);
                if(iChatCount == ILSSingleton<ILSClubManager>.inst.GetLastChatID())
                {
                    listChatList.RemoveAt(0);
                    continue;
                }
                ILSSingleton<ILSClubManager>.inst.SetLastChatID(iChatCount);

                Color32		color				= new Color32(255, 255, 255, 255);
                string		strChat				= ILSGlobal.GetChatString(cChat, ref color);
                if(strChat == string.Empty)
                {
                    listChatList.RemoveAt(0);
                    continue;
                }
                if(ILSSingleton<ILSDataManager>.inst.IsCutout(strChat) == true)
                {
                    listChatList.RemoveAt(0);
                    continue;
                }
                InsertText(strChat, color);
                listChatList.RemoveAt(0);
            }
            ILSSingleton<ILSChattingManager>.inst.RemovePopupChatList();
            yield return null;
        }
    }

    public void AddChatListCtrl(CChatList cChatList)
    {
        // Only queues the list; AddChatList picks it up on a later frame.
        ILSSingleton<ILSChattingManager>.inst.InsertChatList(cChatList);
    }

    public void AddChatListCtrl(string strMsg, Color32 color)
    {
        // This entry point skips the chat-ID duplicate check but still applies the cut-out filter.
        if(ILSSingleton<ILSDataManager>.inst.IsCutout(strMsg) == true)
        {
            return;
        }
        InsertText(strMsg, color);
        ILSSingleton<ILSChattingManager>.inst.RemovePopupChatList();
    }

    public void InsertText(string strMsg, Color32 color)
    {
        // During the history phase lines go only to this grid, not to the popup list.
        if(bGetPrevChatList == false)
        {
            ILSSingleton<ILSChattingManager>.inst.InsertPopupChatList(strMsg, color);
        }

        ILSGridExtention	grdExt				= m_grdOutput.gameObject.GetComponent<ILSGridExtention>();

        bool				bBottom				= false;
        Transform			trmMask				= m_grdOutput.transform.parent;
        UIScrollView		scrollView			= trmMask.GetComponent<UIScrollView>();
        // Snaps to the bottom when the scrollbar has always sat at zero or is above 0.9. Otherwise
        // the reader's scroll position is kept.
        if(bScrollBarBegin == false && scrollView.verticalScrollBar && scrollView.verticalScrollBar.scrollValue == 0) // To scroll down to order
        {
            bBottom			= true;
        }
        else
        {
            bScrollBarBegin	= true;
        }

        if(scrollView.verticalScrollBar && scrollView.verticalScrollBar.scrollValue > 0.9f) // hard code 0.9f
        {
            bBottom				= true;
        }

        // Older items are removed and the grid is repositioned before the new item is added.
        grdExt.DeleteFirstItem(3);
        m_grdOutput.Reposition();

        // Uses prefab 1 for right-aligned layout and prefab 0 otherwise, so at least two prefabs
        // are needed.
        GameObject			goItem				= grdExt.AddItem(m_trmItemPrefab[ILSDataManager.IsAlignRight()==true?1:0].gameObject);
        goItem.SetActive(true);
        ILSCtrlItemChat		itemChat			= goItem.GetComponent<ILSCtrlItemChat>();
        itemChat.SetOutput(nLineCount++, strMsg, color, true);

        if(bBottom)
        {
            // A vertical drag amount of 1 moves the view to the newest line.
            scrollView.SetDragAmount(0, 1, false);
        }
    }
 
    void OnClickChat()
    {
        ILSCtrlPopupChatting cChat = (ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting);
        if(cChat)
        {
            cChat.gameObject.SetActive(true);
        }
    }
}
