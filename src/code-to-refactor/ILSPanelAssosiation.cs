/*
 * Runs the association screen. Each tab click sends a web-server request, and the matching
 * OnReceive method rebuilds the list control of the current tab from the reply. OnClickTab sets
 * m_iCurTab, which picks the m_ctrlView entry that every receive handler and row lookup uses, so a
 * reply is drawn into whichever tab was clicked last. OnReceiveAssociationInfo caches the member
 * count, the leader and sub-leader flags, the level and the funds; these gate the member and shop
 * tabs and feed the donation, level-up, upgrade and adjust popups. Closure, leave and expulsion
 * open a caution popup aimed at this panel, and OnPopupOK turns the returned handle into the
 * server request. Rows are named after ids so that click handlers can find them again with
 * GetListItem.
 */
using System;
using System.Collections;
using UnityEngine;

using LitJson;

using ILoveSoccer;

public class ILSPanelAssosiation : ILSPanel
{
    /// <summary>
    /// One list control per tab, indexed by the eAssociationTab value, as OnClickTab's
    /// m_ctrlView[idx] shows.
    /// </summary>
    public ILSCtrlList[]                    m_ctrlView;
    /// <summary>
    /// Indexed by eAssociationPage: the friend page is shown when the info reply has no
    /// association, and the none page is shown when it has one.
    /// </summary>
    public GameObject[]                     m_objPage;
    /// <summary>
    /// Template cloned five times for the building buff rows on the my tab.
    /// </summary>
    public ILSCtrlItemAssosiationBuff       m_ctrlPrefabBuff;

    /// <summary>
    /// Row templates for the search, member and shop lists; Awake deactivates them so only clones
    /// appear.
    /// </summary>
    public ILSCtrlItemAssosiation           m_pfItemList;
    public ILSCtrlItemAssosiationMember     m_pfItemMember;
    public ILSCtrlItemAssosiationShopList   m_pfItemShopList;

    public UILabel                          m_lblCount;
    public UILabel                          m_lblLevel;
    public UILabel                          m_lblName;
    public UILabel                          m_lblFoundDate;
    public UILabel                          m_lblLeaderName;
    public UILabel                          m_lblFunds;
    public UILabel                          m_lblMyContribution;

    public UIImageButton                    m_btnFound;
    public UIImageButton                    m_btnClosure;
    public UIImageButton                    m_btnLeave;
    public UIImageButton                    m_btnDonate;
    public UIImageButton                    m_btnAttendance;
    public UIImageButton                    m_btnInvite;
    public UIImageButton                    m_btnChangeName;
    public UIImageButton                    m_btnLevelUp;
    public UIImageButton                    m_btnMandate;
    public UIImageButton                    m_btnRelease;

    [Header("ClubEmblem")]
    public DownloadTextureEmblem            m_sprPicture;

    [Header("Inputs")]
    public UIInput                          m_inpIntroduce;
    public UIInput                          m_inpNotice;
    public UIInput                          m_inputFind;

    /// <summary>
    /// Set from the leader and sub-leader club ids in each info reply; they decide which buttons
    /// are enabled and whether buff rows are editable.
    /// </summary>
    bool                                    m_bLeader;
    bool                                    m_bSubLeader;

    string                                  m_strEmblem = string.Empty;

    /// <summary>
    /// Zero means the player has no association; the member and shop tabs then skip their server
    /// requests.
    /// </summary>
    int                                     m_iCurMemberCount;
    int                                     m_iCurTab = 0;
    /// <summary>
    /// Item id of the last buy click, used to name the item in the purchase message when the
    /// follow-up info reply arrives on the shop tab.
    /// </summary>
    int                                     m_purcapurchasedItemID;
    int                                     m_iLevel;
    /// <summary>
    /// Association funds, total minus used contribution; passed to the change-name, level-up,
    /// upgrade and adjust popups.
    /// </summary>
    int                                     m_iContribution;
    /// <summary>
    /// The player's own unspent contribution; shown on the shop tab and handed to every shop row.
    /// </summary>
    int                                     m_iMyContribution;
    /// <summary>
    /// Club id of the member row picked in the member list, or -1 for none; each member list reload
    /// resets it.
    /// </summary>
    int                                     m_targetClubID = -1;

    /// <summary>
    /// Hides the row templates so that only cloned rows show, and hides both pages until the first
    /// info reply picks one.
    /// </summary>
    void Awake()
    {
        m_pfItemList.gameObject.SetActive(false);
        m_pfItemMember.gameObject.SetActive(false);
        m_pfItemShopList.gameObject.SetActive(false);

        m_objPage[(int)eAssociationPage.friend].SetActive(false);
        m_objPage[(int)eAssociationPage.none].SetActive(false);
    }

    protected override void OnUpdatePanel()
    {
        // On the first update after init the panel opens the my tab, which requests the
        // association info.
        if (m_bInit)
        {
            OnClickTab((int)eAssociationTab.my);
            InitToggle();
            m_bInit = false;

        }
    }

    #region Action
    /// <summary>
    /// Only sends the request; the list is filled later by the matching OnReceive method. m_iCurTab
    /// is set here, before any reply arrives, so the reply lands in the clicked tab's list.
    /// </summary>
    public void OnClickTab(int idx)
    {
        switch((eAssociationTab)idx)
        {
            case eAssociationTab.my:
                ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationInfo();
                break;

            case eAssociationTab.member:
                // With no association the member list is cleared locally instead of being
                // requested; the shop tab sends nothing and leaves its list as it is.
                if (m_iCurMemberCount != 0)
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationMemberList();
                else
                    m_ctrlView[idx].DeleteAllItem();
                break;

            case eAssociationTab.search:
                ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationSearchList(string.Empty);
                break;

            case eAssociationTab.shop:
                if (m_iCurMemberCount != 0)
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationShopList();
                break;
        }

        m_iCurTab = idx;
    }

    /// <summary>
    /// Callback from the caution popups, keyed by handle; handles not tested here are ignored.
    /// Expulsion and leader change act on the member picked in m_targetClubID.
    /// </summary>
    private void OnPopupOK(int handle)
    {
        if (handle == (int)ePopupHandle.request_assosiation_closure)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationClose();
        }
        else if (handle == (int)ePopupHandle.request_assosiation_leave)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationLeave();
        }
        else if (handle == (int)ePopupHandle.request_member_excluded)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationExpulsion(m_targetClubID);
        }
        else if (handle == (int)ePopupHandle.request_assosiation_mandate)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationLeaderChange(m_targetClubID);
        }
    }

    void OnClickClosure()
    {
        ILSSingleton<ILSCtrlManager>.inst.ActivePopup(
             (int)ePopupHandle.request_assosiation_closure, gameObject, ePopupType.Coution,
             ILSSingleton<ILSDataManager>.inst.GetPopupMessage("assosiationClosure"));
    }

    void OnClickLeave()
    {
        ILSSingleton<ILSCtrlManager>.inst.ActivePopup(
             (int)ePopupHandle.request_assosiation_leave, gameObject, ePopupType.Coution,
             ILSSingleton<ILSDataManager>.inst.GetPopupMessage("assosiationLeave"));
    }

    void OnClickDonate()
    {
        // GetCtrl returns a base control that is cast to the popup type; the null check skips the
        // call when no such control is found.
        ILSCtrlPopupAssosiationDonation temp = (ILSCtrlPopupAssosiationDonation)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAssoDonation);
        if (temp)
            temp.SetPopup();
    }


    void OnClickMemberRelease()
    {
        // Does nothing when no member is picked or the pick is the player's own club. The row is
        // looked up by club id because member rows are named after ClubID.
        if (m_targetClubID == -1)
            return;

        if (m_targetClubID == ILSSingleton<ILSClubManager>.inst.GetMyClubID())
            return;

        ILSCtrlItemAssosiationMember userInfo = m_ctrlView[m_iCurTab].GetListItem(m_targetClubID).GetComponent<ILSCtrlItemAssosiationMember>();
        if (userInfo)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActivePopup(
             (int)ePopupHandle.request_member_excluded, gameObject, ePopupType.Coution, 
             String.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("assosiationRelease"), userInfo.GetItemName()));
        }
    }

    void OnClickMemberMandate()
    {
        // Same guards as release; the mandate popup gets the target club id and the member name
        // read from its row.
        if (m_targetClubID == -1)
            return;

        if (m_targetClubID == ILSSingleton<ILSClubManager>.inst.GetMyClubID())
            return;

        ILSCtrlItemAssosiationMember userInfo = m_ctrlView[m_iCurTab].GetListItem(m_targetClubID).GetComponent<ILSCtrlItemAssosiationMember>();
        if (userInfo)
        {
            ILSCtrlPopupAssosiationMandate temp = (ILSCtrlPopupAssosiationMandate)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAssoMandate);
            if (temp)
                temp.SetPopup(m_targetClubID, userInfo.GetItemName());
        }
    }

    void OnClickMemberList(int index)
    {
        // The clicked row passes its index, which is stored as the target club id used by release
        // and mandate.
        m_targetClubID = index;
    }

    void OnClickFound()
    {
        ILSCtrlPopupAssosiationFound temp = (ILSCtrlPopupAssosiationFound)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAssoFound);
        if (temp)
            temp.SetPopup();
    }

    void OnClickInvite()
    {
        ILSCtrlPopupAssosiationInvite temp = (ILSCtrlPopupAssosiationInvite)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAssoInvite);
        if (temp)
            temp.SetPopup();
    }

    void OnClickChangeName()
    {
        ILSCtrlPopupAssosiationChangeName temp = (ILSCtrlPopupAssosiationChangeName)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAssoChangeName);
        if (temp)
            temp.SetPopup(m_iContribution);
    }

    void OnClickAssosiationEmblemEdit()
    {
        // Only the leader may open the emblem editor, which receives the current emblem string.
        if (m_bLeader)
        {
            ILSCtrlPopupAssosiationChangeEmblem change = (ILSCtrlPopupAssosiationChangeEmblem)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAssoChangeEmblem);
            if (change)
                change.SetPopup(m_strEmblem);
        }
    }

    void OnClickLevelUp()
    {
        ILSCtrlPopupAssosiationLevelUp temp = (ILSCtrlPopupAssosiationLevelUp)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAssoLevelUp);
        if (temp)
            temp.SetPopup(m_iLevel, m_iContribution);
    }

    void OnClickUpgrade(int buffIndex)
    {
        // buffIndex is 1 to 5, because buff rows are named i + 1 in OnReceiveAssociationInfo.
        GameObject current = m_ctrlView[m_iCurTab].GetListItem(buffIndex);
        ILSCtrlItemAssosiationBuff buffInfo = current.GetComponent<ILSCtrlItemAssosiationBuff>();
        if (buffInfo != null)
        {
            // A buff at level 60 gets the already-max-level server message instead of the upgrade
            // popup; any other level opens the popup with its level and the funds.
            if (buffInfo.iBuffLevel != 60)
            {
                ILSCtrlPopupAssosiationUpgrade temp = (ILSCtrlPopupAssosiationUpgrade)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAssoUpgrade);
                if (temp)
                    temp.SetPopup(buffIndex, buffInfo.iBuffLevel, m_iContribution);
            }
            else
            {
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(
                    ILSSingleton<ILSDataManager>.inst.GetString("serverMsg", (int)eSERVER_MSG_STRING.failed_union_already_max_level_item));
            }
        }
    }

    void OnClickAdjust(int buffIndex)
    {
        GameObject current = m_ctrlView[m_iCurTab].GetListItem(buffIndex);
        ILSCtrlItemAssosiationBuff buffInfo = current.GetComponent<ILSCtrlItemAssosiationBuff>();
        if (buffInfo != null)
        {
            // Besides the level and the funds, the adjust popup also receives the current member
            // count.
            ILSCtrlPopupAssosiationAdjust temp = (ILSCtrlPopupAssosiationAdjust)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAssoAdjust);
            if (temp)
                temp.SetPopup(buffIndex, buffInfo.iBuffLevel, m_iContribution, m_iCurMemberCount);
        }
    }

    public void OnClickFind()
    {
        // The search text is converted with Fa.faConvert before validation; invalid text sends no
        // request.
        string strFind = Fa.faConvert(m_inputFind.value);

        if (!ILSGlobal.IsValidString(strFind, true, false))
            return;

        ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationSearchList(strFind);
    }

    void OnClickMemberDetails(int index)
    {
        // Only positive indexes are handled. Member rows are named by club id, so index is that
        // member's club id for the chat club info request.
        if (index > 0)
        {
            GameObject current = m_ctrlView[m_iCurTab].GetListItem(index);
            ILSCtrlItemAssosiationMember member = current.GetComponent<ILSCtrlItemAssosiationMember>();
            if (member != null)
            {
                ILSSingleton<ILSWebServer>.inst.RequestWebServerChatClubInfo(index, member.GetItemName());
            }
        }
    }

    void OnClickContact(int index)
    {
        // Search rows are named after the leader club id, so this asks for the leader's club info
        // using the association name from the row.
        if (index > 0)
        {
            GameObject current = m_ctrlView[m_iCurTab].GetListItem(index);
            ILSCtrlItemAssosiation listItem = current.GetComponent<ILSCtrlItemAssosiation>();
            if (listItem != null)
            {
                ILSSingleton<ILSWebServer>.inst.RequestWebServerChatClubInfo(index, listItem.GetItemName());
            }
        }
    }

    void OnClickItemBuy(int index)
    {
        ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationBuyItem(index);
        // Stored so that the purchase message in OnReceiveAssociationInfo can look up the item's
        // name.
        m_purcapurchasedItemID = index;
    }

    public void OnClickAssociationIntroduce()
    {
        string strIntroduce = m_inpIntroduce.value;
        // Empty text is accepted even if IsValidString rejects it, so the introduction can be
        // cleared; conversion happens after validation, unlike OnClickFind.
        if (!ILSGlobal.IsValidString(strIntroduce, false, false) && strIntroduce.Length != 0)
            return;
        ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationIntroduceChange(Fa.faConvert(strIntroduce));
    }

    public void OnClickAssociationNotice()
    {
        string strNotice = m_inpNotice.value;
        // Unlike the introduction, an empty notice gets no exemption, so it is sent only if
        // IsValidString accepts it.
        if (!ILSGlobal.IsValidString(strNotice, false, false))
            return;
        ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationNoticeChange(Fa.faConvert(strNotice));
    }

    void OnClickAssociationAttendance()
    {
        ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationAttendance();
    }

    #endregion

    #region Receive

    public void OnReceiveAssociationSearchList(CAssociationInfoList list)
    {
        // Rebuild pattern shared by every list here: delete all rows, BeginAdd, clone one row per
        // entry, EndAdd, then arrange the grid.
        m_ctrlView[m_iCurTab].DeleteAllItem();
        m_ctrlView[m_iCurTab].BeginAdd();

        for (int i = 0; i < list.nCount; i++)
        {
            CAssociationInfo info = list.cAssociationInfo[i];

            GameObject item =
               m_ctrlView[m_iCurTab].Adding(m_pfItemList.gameObject);
            // Named after the leader club id, which OnClickContact later receives as its index.
            item.name = info.param[(int)eILSMSGAssociationInfo.LeaderClubID];

            // The template was deactivated in Awake, so the clone is activated here.
            item.gameObject.SetActive(true);

            ILSCtrlItemAssosiation ctrl = item.GetComponent<ILSCtrlItemAssosiation>();
            ctrl.SetData(info);
        }

        m_ctrlView[m_iCurTab].EndAdd();

        ILSGridController.ArrangeGrid(m_ctrlView[m_iCurTab].m_grid, true);
    }

    /// <summary>
    /// Works in two modes. A non-null reply while on the shop tab only refreshes the contribution
    /// label and shows the purchase message, returning before any page or button work; every other
    /// reply rebuilds the whole my tab.
    /// </summary>
    public void OnReceiveAssociationInfo(CAssociationInfo info, CAssociationMember cAssociationMember)
    {
        if (info != null)
        {
            // Own unspent contribution, for example total 500 and used 120 give 380.
            m_iMyContribution = (Convert.ToInt32(cAssociationMember.param[(int)eILSMSGAssociationMember.TotalContribution]) - Convert.ToInt32(cAssociationMember.param[(int)eILSMSGAssociationMember.UseContribution]));

            if (m_iCurTab == (int)eAssociationTab.shop)
            {
                m_lblMyContribution.text = string.Format("{0} : {1:n0}",
                    ILSSingleton<ILSDataManager>.inst.GetString("label", "myContribute"),
                    m_iMyContribution);

                sDataItem item = ILSSingleton<ILSDataManager>.inst.GetItem(m_purcapurchasedItemID);
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(
                    string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("purchase"),
                    ILSSingleton<ILSDataManager>.inst.GetString("item", item.szKeyName)));

                return;
            }

        }

        // All role buttons are hidden first and then shown again below according to membership and
        // role.
        m_btnFound.gameObject.SetActive(false);
        m_btnClosure.gameObject.SetActive(false);
        m_btnLeave.gameObject.SetActive(false);
        m_btnDonate.gameObject.SetActive(false);
        m_btnAttendance.gameObject.SetActive(false);
        m_btnInvite.gameObject.SetActive(false);
        m_btnChangeName.gameObject.SetActive(false);
        m_btnLevelUp.gameObject.SetActive(false);


        // A null info means the player has no association, so only the found button remains and
        // the count shows a dash.
        if (info == null)
        {
            m_objPage[(int)eAssociationPage.friend].SetActive(true);
            m_objPage[(int)eAssociationPage.none].SetActive(false);

            m_btnFound.gameObject.SetActive(true);

            m_iCurMemberCount = 0;
            m_lblCount.text = string.Format("-");
        }
        else
        {
            m_objPage[(int)eAssociationPage.friend].SetActive(false);
            m_objPage[(int)eAssociationPage.none].SetActive(true);

            m_btnInvite.gameObject.SetActive(true);
            m_btnChangeName.gameObject.SetActive(true);
            m_btnLevelUp.gameObject.SetActive(true);

            m_iCurMemberCount = Convert.ToInt32(info.param[(int)eILSMSGAssociationInfo.MemberCount]);

            // The player is leader or sub-leader when their own club id equals the leader or
            // sub-leader club id in the reply.
            m_bLeader = (ILSSingleton<ILSClubManager>.inst.GetMyClubID() == Convert.ToInt32(info.param[(int)eILSMSGAssociationInfo.LeaderClubID]) ? true : false);
            m_bSubLeader = (ILSSingleton<ILSClubManager>.inst.GetMyClubID() == Convert.ToInt32(info.param[(int)eILSMSGAssociationInfo.SubLeaderClubID]) ? true : false);

            if (m_bLeader)
            {
                m_btnInvite.isEnabled = true;
                m_btnChangeName.isEnabled = true;
                m_btnLevelUp.isEnabled = true;

                m_btnClosure.gameObject.SetActive(true);
                // Closure is enabled only while the leader is the sole member: a count of 1
                // enables it, 2 or more disables it.
                m_btnClosure.isEnabled = m_iCurMemberCount > 1 ? false : true;

                // Enabling or disabling the BoxCollider decides whether the introduction and
                // notice inputs can be clicked, so only the leader can edit them.
                m_inpIntroduce.gameObject.GetComponent<BoxCollider>().enabled = true;
                m_inpNotice.gameObject.GetComponent<BoxCollider>().enabled = true;
            }
            else if (m_bSubLeader)
            {
                m_btnInvite.isEnabled = true;
                m_btnChangeName.isEnabled = false;
                m_btnLevelUp.isEnabled = false;

                m_btnLeave.gameObject.SetActive(true);

                m_inpIntroduce.gameObject.GetComponent<BoxCollider>().enabled = false;
                m_inpNotice.gameObject.GetComponent<BoxCollider>().enabled = false;

            }
            else
            {
                m_btnInvite.isEnabled = false;
                m_btnChangeName.isEnabled = false;
                m_btnLevelUp.isEnabled = false;

                m_btnLeave.gameObject.SetActive(true);

                m_inpIntroduce.gameObject.GetComponent<BoxCollider>().enabled = false;
                m_inpNotice.gameObject.GetComponent<BoxCollider>().enabled = false;
            }

            m_btnDonate.gameObject.SetActive(true);
            // The member's Donation and Attendance flags must equal 1 for the matching button to
            // be enabled.
            m_btnDonate.isEnabled = Convert.ToInt32(cAssociationMember.param[(int)eILSMSGAssociationMember.Donation]) == 1 ? true : false;

            m_btnAttendance.gameObject.SetActive(true);
            m_btnAttendance.isEnabled = Convert.ToInt32(cAssociationMember.param[(int)eILSMSGAssociationMember.Attendance]) == 1 ? true : false;


            m_iLevel = Convert.ToInt32(info.param[(int)eILSMSGAssociationInfo.Level]);

            m_iContribution = Convert.ToInt32(info.param[(int)eILSMSGAssociationInfo.TotalContribution]) - Convert.ToInt32(info.param[(int)eILSMSGAssociationInfo.UseContribution]);

            // The member cap defaults to 10 when the level is 0 or less; otherwise it comes from
            // the association level table.
            int maxMember = 10;
            if (m_iLevel > 0)
            {
                maxMember = ILSSingleton<ILSDataManager>.inst.GetAssociationLevel(m_iLevel).iLimitMember;
            }

            m_lblLevel.text = string.Format("[030303]Lv.[-]{0}", m_iLevel);
            m_lblName.text = string.Format("{0}", info.param[(int)eILSMSGAssociationInfo.Name]);
            m_lblFoundDate.text = string.Format("Since.\n{0}", info.param[(int)eILSMSGAssociationInfo.CreateTime]);
            m_lblLeaderName.text = string.Format("{0}", info.param[(int)eILSMSGAssociationInfo.LeaderClubName]);
            m_lblFunds.text = string.Format("{0:n0}", m_iContribution);
            // Shows current over maximum members, for example "7/10".
            m_lblCount.text = string.Format("{0}/{1}", m_iCurMemberCount, maxMember);
            m_inpIntroduce.value = string.Format("{0}", info.param[(int)eILSMSGAssociationInfo.Introduce]);
            m_inpNotice.value = string.Format("{0}", info.param[(int)eILSMSGAssociationInfo.Notice]);

            m_ctrlView[m_iCurTab].DeleteAllItem();
            m_ctrlView[m_iCurTab].BeginAdd();

            // Builds the five building buff rows. Each building takes two consecutive params
            // starting at FootballStadium, for example i = 2 reads FootballStadium + 4 and + 5.
            for (int i = 0; i < 5; i++)
            {
                int temp = (int)eILSMSGAssociationInfo.FootballStadium + i * 2;
                GameObject item =
                   m_ctrlView[m_iCurTab].Adding(m_ctrlPrefabBuff.gameObject);
                item.name = string.Format("{0}", i + 1);

                ILSCtrlItemAssosiationBuff buff = item.GetComponent<ILSCtrlItemAssosiationBuff>();
                // Rows are editable only for the leader or the sub-leader.
                buff.SetData(
                    i + 1,
                    Convert.ToInt32(info.param[temp]),
                    Convert.ToInt32(info.param[temp + 1]),
                    (m_bLeader || m_bSubLeader));
            }
            m_ctrlView[m_iCurTab].EndAdd();

            ILSGridController.ArrangeGrid(m_ctrlView[m_iCurTab].m_grid, false);

            // The emblem string is kept for the emblem editor, and the texture is loaded from it
            // with an https scheme prefixed.
            m_strEmblem = info.param[(int)eILSMSGAssociationInfo.Emblem];

            m_sprPicture.SetTexture(string.Format("https://{0}", m_strEmblem));
        }
    }

    /// <summary>
    /// Refreshes the existing buff rows in place from ClubManager's building info without
    /// rebuilding; rows that are not found are skipped. It uses the same two-params-per-building
    /// layout as the info reply.
    /// </summary>
    public void OnReceiveAssociationBuff()
    {
        for (int i = 0; i < 5; i++)
        {

            GameObject current = m_ctrlView[m_iCurTab].GetListItem((i + 1));
            if (current != null)
            {
                int temp = (int)eILSMSGAssociationBuildingInfo.FootballStadium +  i * 2;
                ILSCtrlItemAssosiationBuff buff = current.GetComponent<ILSCtrlItemAssosiationBuff>();

                buff.SetData(
                     i + 1,
                    Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.cAssociationBuildingInfo.param[temp]),
                    Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.cAssociationBuildingInfo.param[temp + 1]),
                    (m_bLeader || m_bSubLeader));
            }
        }

        // Funds are recomputed from the building info's total minus used contribution.
        m_iContribution = Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.cAssociationBuildingInfo.param[(int)eILSMSGAssociationBuildingInfo.TotalContribution]) -
            Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.cAssociationBuildingInfo.param[(int)eILSMSGAssociationBuildingInfo.UseContribution]);
        m_lblFunds.text = string.Format("{0:n0}", m_iContribution);
    }

    /// <summary>
    /// Shop rows are named by ItemID, and each gets the player's contribution as set by the last
    /// info reply.
    /// </summary>
    public void OnReceiveAssociationShopList(CShopList cShopList)
    {
        m_ctrlView[m_iCurTab].DeleteAllItem();
        m_ctrlView[m_iCurTab].BeginAdd();

        for (int i = 0; i < cShopList.nCount; i++)
        {
            GameObject item =
               m_ctrlView[m_iCurTab].Adding(m_pfItemShopList.gameObject);
            item.name = cShopList.cShop[i].param[(int)eILSMSGShop.ItemID];

            ILSCtrlItemAssosiationShopList shopItem = item.GetComponent<ILSCtrlItemAssosiationShopList>();
            shopItem.SetData(cShopList.cShop[i], m_iMyContribution);
        }

        m_ctrlView[m_iCurTab].EndAdd();

        ILSGridController.ArrangeGrid(m_ctrlView[m_iCurTab].m_grid, true);

        m_lblMyContribution.text = string.Format("{0} : {1:n0}",
        ILSSingleton<ILSDataManager>.inst.GetString("label", "myContribute"),
        m_iMyContribution);
    }

    /// <summary>
    /// Member rows are named by ClubID, which the release, mandate and details handlers rely on.
    /// </summary>
    public void OnReceiveAssociationMemberList(CAssociationMemberList list)
    {

        m_ctrlView[m_iCurTab].DeleteAllItem();
        m_ctrlView[m_iCurTab].BeginAdd();

        for (int i = 0; i < list.nCount; i++)
        {
            CAssociationMember info = list.cAssociationMember[i];

            GameObject item =
               m_ctrlView[m_iCurTab].Adding(m_pfItemMember.gameObject);
            item.name = info.param[(int)eILSMSGAssociationMember.ClubID];
            ILSCtrlItemAssosiationMember member = item.GetComponent<ILSCtrlItemAssosiationMember>();

            member.SetData(info);
        }

        m_ctrlView[m_iCurTab].EndAdd();

        ILSGridController.ArrangeGrid(m_ctrlView[m_iCurTab].m_grid, true);

        // Mandate and release are enabled only for the leader, and the selection is cleared
        // because the rows it referred to were just replaced.
        m_btnMandate.isEnabled = m_bLeader;
        m_btnRelease.isEnabled = m_bLeader;
        m_targetClubID = -1;
    }
    #endregion
}
