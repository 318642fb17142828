/*
 * Chat window with general and association chat, whispers, notices, emoticons, colors and admin
 * tools. Each frame, Update moves pending lines from the chatting manager into the output grid and
 * counts down the manner-point cooldown. OnClickChatSend filters the input, parses slash commands,
 * applies a local flood penalty and sends through the web server. SetClubInfo parses a clicked
 * line for a club name and requests its info, which returns in OnClubInfoSuccess and supplies the
 * target ID used by chat blocking. m_szWhisperName carries the last whisper target back into the
 * input whenever it is selected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ILoveSoccer;
using System;

public class ILSCtrlPopupChatting : ILSCtrl {

    public UIInput m_inpChat;
    public UIGrid m_grdOutput;

    public ILSCtrlItemChat[] m_ctrlItemPrefab;
    public ILSCtrlChatColorTable m_ctrlChatColorTable;
    public ILSCtrlChatEmoticon m_ctrlChatEmoticon;
    public GameObject m_objAdmin;

    public UILabel m_lblColor;
    public UILabel m_lblTargetName;
    public UILabel m_lblMannerPoint;
    public UILabel m_lblMannerCool;
    public Transform m_trmCmmuniity;
    public bool bReported = false;

    protected bool m_bAdmin = false;
    protected string m_szWhisperName = string.Empty;
    protected string m_szTargetID;
    protected int m_iChatType = 0;  // 0: browse, 1: club
    /// <summary>
    /// Channel number, which is the popup index plus one; it starts at 1.
    /// </summary>
    protected int selectedIndex = 1;
    public UIPopupList m_plChatType;

    public UISprite[] m_sprInputBG;
    public Color[] m_clrInputBG;

    /// <summary>
    /// cool is the absolute time when the manner-point cooldown ends, remain is the seconds left,
    /// and prevMP is the last manner point value seen, so a drop can be noticed.
    /// </summary>
    protected float cool;
    protected float remain;
    protected int prevMP;

    private bool bSetDragAmount = false;
    /// <summary>
    /// Flood penalty state: each user message adds 10 s and one point, and at 100 points sending is
    /// locked for 180 s until UpdateChatPanelty runs the time down to zero.
    /// </summary>
    private float m_fChatPaneltyTime = 0f;
    private bool m_bChatPanelty = false;
    private int m_nChatPaneltyPoint = 0;
    /// <summary>
    /// Increasing ID handed to each new chat line.
    /// </summary>
    private uint nLineCount = 0;

    void Awake()
    {
        m_btnGM.gameObject.SetActive(false);
        m_objAdmin.gameObject.SetActive(false);
    }

    /// <summary>
    /// Becomes true the first time a line arrives while the scroll bar is not at the top; after
    /// that, being at the top no longer triggers auto-scroll.
    /// </summary>
    bool bScrollBarBegin = false;
    void Start()
    {
        // The item prefabs are templates cloned by InsertText, so the originals stay hidden.
        for (int i = 0; i < m_ctrlItemPrefab.Length; ++i){
            m_ctrlItemPrefab[i].gameObject.SetActive(false);
        }

        EventDelegate eventSelect = new EventDelegate(this, "OnSelected");
        m_inpChat.onSelect.Add(eventSelect);

        EventDelegate eventDeselect = new EventDelegate(this, "OnDeselected");
        m_inpChat.onDeselect.Add(eventDeselect);

        for (int i = 0; i < m_sprInputBG.Length; ++i)
        {
            // Input backgrounds take the color at the current chat type index.
            m_sprInputBG[i].color = m_clrInputBG[m_iChatType];
        }

        UpdateControl();

        // Read after the first UpdateControl, where prevMP is still 0, so opening the window never
        // reports a drop.
        prevMP = ILSSingleton<ILSClubManager>.inst.GetMannerPoint();
    }

    public void OnClickExit()
    {
        transform.gameObject.SetActive(false);
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
    }

    protected override void UpdateControl()
    {
        m_lblMannerPoint.text = string.Format("{0}P", ILSSingleton<ILSClubManager>.inst.GetMannerPoint());
        // For example, points going from 100 to 95 show the report message unless bReported is
        // set; bReported is then cleared in either case.
        if (prevMP > ILSSingleton<ILSClubManager>.inst.GetMannerPoint())
        {
            prevMP = ILSSingleton<ILSClubManager>.inst.GetMannerPoint();
            if (!bReported)
            {
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveReport"));
            }
            bReported = false;
        }

        // 남은 쿨타임 계산
        cool = ILSSingleton<ILSClubManager>.inst.GetMannerPointCool() + Time.time;
        // Because cool is now plus the cooldown, remain starts equal to the cooldown in seconds,
        // clamped at 0; the cooldown label is shown only while it is positive.
        remain = Math.Max(0, cool - Time.time);
        m_lblMannerCool.gameObject.SetActive(remain > 0 ? true : false);

        m_plChatType.selection = ILSSingleton<ILSDataManager>.inst.GetString("label", m_iChatType == 0 ? "general" : "assosiation");

        if (ILSSingleton<ILSClubManager>.inst.GetAdmin() != (int)eILSAdminType.None)
        {
            m_btnGM.gameObject.SetActive(true);
        }
    }

    protected override void Update()
    {
        base.Update();

        // 쿨타임 계산
        if (remain > 0)
        {
            // 125.4 s left shows "2:05". When it reaches 0, the refresh request is sent once,
            // because remain then stays 0 and this block is skipped.
            remain = Math.Max(0, cool - Time.time);
            m_lblMannerCool.text = string.Format("{0}:{1:D2}", (int)remain / 60, (int)remain % 60);
            if (remain == 0)
            {
                ILSSingleton<ILSWebServer>.inst.RequestWebServerUpdateMannerPoint();
            }
        }

        // Inserts every pending line in order and empties the returned list from the front.
        List<sChat> tempChat = ILSSingleton<ILSChattingManager>.inst.GetPopupChatList();

        bool bInsert = false;
        while (tempChat.Count > 0)
        {
            bInsert = true;
            sChat chat = tempChat[0];
            InsertText(chat.szText, chat.cColor);
            tempChat.RemoveAt(0);

        }

        // After the window is enabled, the first batch of new lines scrolls the view to the bottom
        // once.
        if (bInsert && bSetDragAmount)
        {
            Transform trmParent = m_grdOutput.transform.parent;
            UIScrollView scrollview = trmParent.GetComponent<UIScrollView>();
            scrollview.SetDragAmount(0, 1, false);
            bSetDragAmount = false;
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
        ILSGridController.Reposition(m_grdOutput);
        bSetDragAmount = true;

        m_ctrlChatColorTable.gameObject.SetActive(false);
        m_ctrlChatEmoticon.gameObject.SetActive(false);
        // Label color is restored from the saved color index.
        m_lblColor.color = m_ctrlChatColorTable.m_colorList[ILSSingleton<ILSClubManager>.inst.GetChatColorIndex()];
    }

    public void UpdateChatPanelty()
    {
        // Counts down by frame time and stops at 0, which resets the penalty points and lifts the
        // lock.
        m_fChatPaneltyTime = Mathf.Max(0f, m_fChatPaneltyTime - 1f * Time.deltaTime);
        if (m_fChatPaneltyTime == 0f)
        {
            m_nChatPaneltyPoint = 0;
            m_bChatPanelty = false;
        }
    }

    public void ChangeChatColor(int index)
    {
        m_lblColor.color = m_ctrlChatColorTable.m_colorList[index];
        // The chosen index is saved to the option file, so it survives restarts.
        ILSSingleton<ILSClubManager>.inst.SetChatColorIndex(index);
        ILSSingleton<ILSDataManager>.inst.WriteOptionFile();
    }

    public void EmoticonSend(string str)
    {
        m_inpChat.value += str;
        OnClickChatSend();
    }

    public void OnClickChatSend()
    {
        // Clubs below level 3 cannot send anything, commands included.
        if (ILSSingleton<ILSClubManager>.inst.GetClubLevel() < 3)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("limitLv"), 3));
            return;
        }

        Color32 colorVal = m_ctrlChatColorTable.m_colorList[ILSSingleton<ILSClubManager>.inst.GetChatColorIndex()];

        string strIn = m_inpChat.value;

        // ChatFiltering
        strIn = ILSSingleton<ILSDataManager>.inst.ChatFiltering(strIn);

        if (strIn.Length <= 0)
            return;

        if (!ILSGlobal.IsValidString(strIn, false, false))
            return;

        // Cleared on each send; only a valid whisper command sets it again.
        m_szWhisperName = string.Empty;
        int nChannelID = ILSSingleton<ILSClubManager>.inst.GetChannelID();
        eILSChatType chatType = (m_iChatType == 0) ? eILSChatType.General : eILSChatType.Association;

        if (chatType == eILSChatType.Association && ILSSingleton<ILSClubManager>.inst.GetAssociationID() == 0)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetString("label", "assosiationNotJoin"));
            return;
        }

        string clubName = ILSSingleton<ILSClubManager>.inst.GetClubName();
        string clubNation = ILSSingleton<ILSClubManager>.inst.GetClubNation();
        string otherClubName = string.Empty;

        string spaceKey = " ";

        if (strIn.StartsWith("/"))
        {
            // After the 3-character prefix is removed, the rest must be "name  message" with two
            // spaces. "/w Tigers  hi" becomes "Tigers  hi", with the space found at 6, target
            // "Tigers" and message "hi".
            if (strIn.StartsWith("/w") || strIn.StartsWith("/W") || strIn.StartsWith("/ㅈ"))
            { //귓말
                chatType = eILSChatType.Whisper;
                strIn = strIn.Length > 3 ? strIn.Remove(0, 3) : string.Empty;     // Remove "/w "

                // 귓말 대상 이름 추출 , 두개의 스페이스 이다
                string strSpace = "  ";
                int indexSpace = strIn.IndexOf(strSpace);

                m_szWhisperName = strIn;

                // Without the double space, the whole remainder stays as the whisper name and
                // message 73 is shown.
                if (indexSpace == -1)
                { //귓말할 상대클럽 이름이 입력되지 않은 경우
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(73));
                    return;
                }

                // 귓말 대상 이름 추출
                otherClubName = strIn.Substring(0, indexSpace);
                m_szWhisperName = otherClubName;

                // Nothing after the double space returns without clearing the input.
                if (strIn.Length <= indexSpace + strSpace.Length)
                    return;

                // 귓말 대상 이름 이후의 내용을 전체 메세지에서 추출
                strIn = strIn.Substring(indexSpace + strSpace.Length);

                // An empty target, the sender's own club or an empty message clears the input
                // instead of sending.
                if (otherClubName.Length <= 0 || otherClubName.Equals(ILSSingleton<ILSClubManager>.inst.GetClubName()) || strIn == string.Empty)
                {  // 귓말을 보낼 클럽이 선택되지 않은 경우, 귓말 내용이 없는 경우 전송하지 않는다.
                    OnDeselected();
                    return;
                }
            }
            else if (strIn.StartsWith("/s") || strIn.StartsWith("/S") || strIn.StartsWith("/ㄴ"))
            {   //공지
                chatType = eILSChatType.Notice;

                // A notice needs at least one space: "/s hello" splits into 2 parts and sends
                // "hello".
                string[] szResult = strIn.Split(spaceKey.ToCharArray());
                if (2 > szResult.Length)
                {
                    OnDeselected();
                    return;
                }

                strIn = strIn.Substring(3);
            }
            else if (strIn.StartsWith("/c"))
            {   //지역필터 파일 생성
                // Only "/c" followed by exactly one argument passes that argument to SetCutout;
                // the input is cleared either way.
                string[] szResult = strIn.Split(spaceKey.ToCharArray());
                if (2 == szResult.Length)
                {
                    ILSSingleton<ILSDataManager>.inst.SetCutout(szResult[1]);
                }
                OnDeselected();
                return;
            }
            else if (strIn.StartsWith("/admin")) // GM 전용
            {
                // Non-admins typing "/admin" just have the input cleared.
                if (ILSSingleton<ILSClubManager>.inst.GetAdmin() != (int)eILSAdminType.None)
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActiveMessage("Administrator Mode!");
                    m_bAdmin = !m_bAdmin;
                    m_objAdmin.gameObject.SetActive(m_bAdmin);
                }
                OnDeselected();
                return;
            }
            else
            { //그외명령어들
                OnDeselected();  //채팅 내용을 비우고
                return;
            }
        }

        // Only user chat types count toward the flood penalty; notices bypass it.
        if (chatType == eILSChatType.General || chatType == eILSChatType.Whisper || chatType == eILSChatType.Association)
        {
            // Points and time accumulate only while unlocked: 100 quick sends add 10 s each, and
            // the 101st sets the 180 s lock and is not sent.
            if (!m_bChatPanelty)
            {
                if (m_nChatPaneltyPoint < 100)
                {
                    m_fChatPaneltyTime += 10f;
                    m_nChatPaneltyPoint++;
                }
                else
                {
                    m_fChatPaneltyTime = 180f;
                    m_bChatPanelty = true;
                }
            }

            // While locked, the message is dropped and the whole seconds left are shown.
            if (m_bChatPanelty)
            {
                string strTime = string.Format("{0}{1}", (int)m_fChatPaneltyTime, ILSSingleton<ILSDataManager>.inst.GetString("time", "sec"));
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage(47), strTime));
            }
            else
            {
				// Only the first "@" is examined, and it must be followed by two digits. In "hi
				// @07", "@07" gives number 7, and every "@07" is replaced when the table returns a
				// nonempty code.
				if (strIn.Contains("@") && strIn.Length > 2)
				{
					int indexAt = strIn.IndexOf("@");
                    if (indexAt + 3 <= strIn.Length)
                    {
                        string strEmo = strIn.Substring(indexAt, 3);
                        string strNumber = strEmo.Substring(1, 2);
                        int number = 0;
                        bool bIsCorrect = int.TryParse(strNumber, out number);
                        if (bIsCorrect)
                        {
                            string emoticonCode = m_ctrlChatEmoticon.GetEmoticon(number);
                            if (emoticonCode != string.Empty)
                            {
                                strIn = strIn.Replace(strEmo, Fa.faConvert(emoticonCode));
                            }
                        }
                    }
				}

                // Wraps the text in color markup built from the chosen color as RRGGBB hex, so
                // (255,0,0) gives "[FF0000]...[-]".
                strIn = string.Format("[{0}]{1}[-]", colorVal.r.ToString("X2") + colorVal.g.ToString("X2") + colorVal.b.ToString("X2"), Fa.faConvert(strIn));

                int nBadgeIndex = ILSSingleton<ILSClubManager>.inst.GetChatBadgeIndex();
                // GM accounts send "gm" in place of their nation.
                if (ILSSingleton<ILSClubManager>.inst.GetAdmin() == (int)eILSAdminType.GM)
                    clubNation = "gm";

                ILSSingleton<ILSWebServer>.inst.RequestWebServerSendChat(nChannelID, chatType, clubName, clubNation, nBadgeIndex, otherClubName, strIn);
            }
        }
        else
        {
            if (chatType != eILSChatType.Notice)
            {
                strIn = string.Format("[{0}]{1}[-]", colorVal.r.ToString("X2") + colorVal.g.ToString("X2") + colorVal.b.ToString("X2"), Fa.faConvert(strIn));
            }

            ILSSingleton<ILSWebServer>.inst.RequestWebServerSendChat(nChannelID, chatType, clubName, clubNation, 0, otherClubName, strIn);
        }

        // Clears the input and closes the color and emoticon panels after sending or showing the
        // penalty message.
        OnDeselected();
    }

    public void OnSelected()
    {
        // Refills "/w name  " on each selection, so repeated whispers keep their target.
        if (m_szWhisperName.Length > 0)
        {
            m_inpChat.selectedValue = string.Format("/w {0}  ", m_szWhisperName);
        }
    }

    public void SendWhisper(string name, string msg)
    {
        // Builds the same "/w name  message" form that OnClickChatSend parses.
        m_inpChat.value = string.Format("/w {0}  {1}", name, msg);
        OnClickChatSend();
    }

    public void OnDeselected()
    {
        m_inpChat.value = string.Empty;
        m_inpChat.selectedValue = string.Empty;
        m_ctrlChatColorTable.gameObject.SetActive(false);
        m_ctrlChatEmoticon.gameObject.SetActive(false);
    }

    public void InsertText(string szText, Color32 color)
    {
        ILSGridExtention gridTemp = m_grdOutput.gameObject.GetComponent<ILSGridExtention>();
        bool bIsDragAmountChange = false;

        Transform trmParent = m_grdOutput.transform.parent;
        UIScrollView scrollview = trmParent.GetComponent<UIScrollView>();

        // Auto-scroll happens when the bar is still at the top and has never left it, or when it
        // is already past 0.9 near the bottom; otherwise the reader's scroll position is kept.
        if (!bScrollBarBegin && scrollview.verticalScrollBar && scrollview.verticalScrollBar.scrollValue == 0f)
        {
            bIsDragAmountChange = true;
        }
        else
        {
            bScrollBarBegin = true;
        }

        if (scrollview.verticalScrollBar && scrollview.verticalScrollBar.scrollValue > 0.9f)
        {
            bIsDragAmountChange = true;
        }

        gridTemp.DeleteFirstItem(100);
        m_grdOutput.Reposition();

        // Right-aligned languages use the second prefab and others the first, so two prefabs are
        // required.
        GameObject goChat = gridTemp.AddItem(m_ctrlItemPrefab[ILSDataManager.IsAlignRight() ? 1 : 0].gameObject);
        goChat.SetActive(true);

        ILSCtrlItemChat ctrlChatItem = goChat.GetComponent<ILSCtrlItemChat>();
        ctrlChatItem.SetOutput(nLineCount++, szText, color, false);

        if (bIsDragAmountChange)
        {
            scrollview.SetDragAmount(0, 1, false);
        }
    }

    public void SetWhisperName(string szClubName)
    {
        m_szWhisperName = szClubName;
        m_inpChat.selected = true;
    }

    void OnClickChatBlock(int time)
    {
        // The ID comes from the last OnClubInfoSuccess; while unset, the null string converts to 0
        // and "Target None" is shown.
        int id = Convert.ToInt32(m_szTargetID);
        if (id > 0)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerChatBlock(id, time);
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format("{0} - Chat Block {1}H", m_szTargetName, time));
        }
        else
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage("Target None");
        }
    }

    public void OnClickNotice(int none)
    {
        m_inpChat.value = string.Format("/s ");
        m_inpChat.selected = true;
    }

    bool m_bIsWisper = false;
    string m_szTargetName = string.Empty;
    public void SetClubInfo(string text, Vector3 pos)
    {
        if (ILSDataManager.IsAlignRight())
        {
            string strSeperator = ":";
            string strClubName = "(";
            string strWhisper = "<";
            string strNickname = "[";

            // Left-to-right lines use the part before the first ':'. "(kr)Tigers: hi" drops
            // everything through ')' to give "Tigers". A '>' takes the text between the first and
            // second '>' and marks a whisper, and a ']' takes the text between the first and
            // second ']'.
            int sepIndex = text.LastIndexOf(strSeperator);
            if (sepIndex == -1)
                return;

            // Right-aligned lines mirror this with the part after the first ':'. '<' keeps the
            // text before it and marks a whisper; otherwise the text is cut at the last '('. '['
            // keeps the text before it, and no click position is checked.
            string[] szResult = text.Split(strSeperator.ToCharArray());
            m_szTargetName = szResult[1];

            int indexWhisper = m_szTargetName.LastIndexOf(strWhisper);
            if (indexWhisper != -1)
            {
                szResult = m_szTargetName.Split(strWhisper.ToCharArray());
                m_szTargetName = szResult[0];
                m_bIsWisper = true;
            }
            else
            {
                m_bIsWisper = false;
                int indexClub = m_szTargetName.LastIndexOf(strClubName);
                if (indexClub != -1)
                {
                    m_szTargetName = m_szTargetName.Substring(0, indexClub);
                }
            }

            int nickIndex = m_szTargetName.IndexOf(strNickname);
            if (nickIndex != -1)
            {
                szResult = m_szTargetName.Split(strNickname.ToCharArray());
                m_szTargetName = szResult[0];
            }

            if (m_szTargetName != string.Empty)
            {
                Vector3 temp = UICamera.lastHit.point - pos;
                ILSSingleton<ILSWebServer>.inst.RequestWebServerChatClubInfo(0, m_szTargetName);
            }
        }
        else
        {
            string strSeperator = ":";
            string strClubName = ")";
            string strWhisper = ">";
            string strNickname = "]";
            
            int sepIndex = text.LastIndexOf(strSeperator);
            if (sepIndex == -1)
                return;

            string[] szResult = text.Split(strSeperator.ToCharArray());
            m_szTargetName = szResult[0];

	        int indexWhisper = m_szTargetName.IndexOf(strWhisper);
            if (indexWhisper != -1)
            {
                szResult = m_szTargetName.Split(strWhisper.ToCharArray());
                m_szTargetName = szResult[1];
                m_bIsWisper = true;
            }
            else
            {
                m_bIsWisper = false;
                int indexClub = m_szTargetName.IndexOf(strClubName);
                if (indexClub != -1)
                {
                    m_szTargetName = m_szTargetName.Substring(indexClub + 1);
                }
            }

            int nickIndex = m_szTargetName.LastIndexOf(strNickname);
            if (nickIndex != -1)
            {
                szResult = m_szTargetName.Split(strNickname.ToCharArray());
                m_szTargetName = szResult[1];
            }

            if (m_szTargetName != string.Empty)
            {
				Vector3 temp = UICamera.lastHit.point - pos;
				// Requests info only when the click lands right of the line's origin and within
				// 0.05 units per character before ':'; with ':' at 10, that is the first 0.5
				// units.
				if (temp.x > 0f && temp.x < 0.05f * sepIndex)
                {
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerChatClubInfo(0, m_szTargetName);
                }
            }
        }
    }

    public void OnClubInfoSuccess(CChatClubInfo cChatClubInfo)
    {
        ILSCtrlPopupClubInfo popupClubInfo = (ILSCtrlPopupClubInfo)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PupupClubInfo);
        popupClubInfo.SetClubInfo(cChatClubInfo, m_bIsWisper);
        // The first parameter becomes the target ID later used by OnClickChatBlock.
        m_szTargetID = cChatClubInfo.param[0];
        m_lblTargetName.text = m_szTargetName;
    }

    public void SetChannel()
    {
        int index = 0;
        UIPopupList pop = UIPopupList.current;
        if (pop != null && pop.GetSelected() != -1)
            index = pop.GetSelected();

        // Selecting the channel already in use does nothing.
        if (index + 1 == selectedIndex) 
            return;
		
		selectedIndex = index + 1;
        
        ChangeChannel(selectedIndex);
    }

    public void SetChannel(int channel)
    {
        if (channel + 1 == selectedIndex)
            return;

        selectedIndex = channel + 1;

        ChangeChannel(selectedIndex);
    }

    /// <summary>
    /// Stores the channel in the club manager, then calls IncreseChatTimer.
    /// </summary>
    public void ChangeChannel(int nChannel)
    {
        ILSSingleton<ILSClubManager>.inst.SetChannelID(nChannel);
		ILSSingleton<ILSCtrlManager>.inst.IncreseChatTimer();
    }

    void OnClickEmiticon()
    {
        m_ctrlChatEmoticon.gameObject.SetActive(!m_ctrlChatEmoticon.gameObject.active);
        m_ctrlChatColorTable.gameObject.SetActive(false);
    }

    void OnClickColorTable()
    {
        m_ctrlChatColorTable.gameObject.SetActive(!m_ctrlChatColorTable.gameObject.active);
        m_ctrlChatEmoticon.gameObject.SetActive(false);
    }

    public void OnClickChatType()
    {
        int index = m_iChatType;
        UIPopupList pop = UIPopupList.current;
        // Falls back to the current chat type when no popup selection is available.
        if (pop != null && pop.GetSelected() != -1)
            index = pop.GetSelected();

        OnClickChatType(index);
    }

    void OnClickChatType(int index)
    {
        m_iChatType = index;
        for (int i = 0; i < m_sprInputBG.Length; ++i)
        {
            // Recolors the input backgrounds to match the new chat type.
            m_sprInputBG[i].color = m_clrInputBG[m_iChatType];
        }


    }

    void OnClickOpenCafe()
    {
        ILSGlobal.GoCummunity();
    }

    /// <summary>
    /// Hidden in Awake and shown by UpdateControl only for admin accounts.
    /// </summary>
    public ILSButtonMessage m_btnGM;

    void OnClickGM()
    {
        if (ILSSingleton<ILSClubManager>.inst.GetAdmin() != (int)eILSAdminType.None)
        {
            // Toggles the admin panel, as the "/admin" command does.
            m_bAdmin = !m_bAdmin;
            m_objAdmin.gameObject.SetActive(m_bAdmin);
        }
    }
}
