/*
 * Runs a transfer market panel with three tabs: buying players that others have listed, putting
 * the club's own players up for sale, and viewing settlement entries. Clicking a tab sends a web
 * server request. The replies arrive through the OnReceive methods, which store the data, re-sort
 * it into m_listSorted and ask the panel manager for a card update; OnUpdateCard is the override
 * that rebuilds the visible card list for the current tab. Selecting a card, either by a click or
 * by the delayed default selection, fills the detail popup, records the static target card and
 * enables the buy or sell button. Success callbacks then ask the server for fresh data.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;

public class ILSPanelTransferMarket : ILSPanel
{
    // TransferMarket
    protected static ILSCtrlCard m_targetCard = null;
    /// <summary>
    /// Cached ID of m_targetCard, kept in step by SetTargetCard; it is 0 when no card is targeted,
    /// and it is the ID passed to the buy and sell popups.
    /// </summary>
    protected static int m_targetID = 0;

    public Transform m_trmPlayerList = null;
    public ILSCtrlList m_ctrlView = null;
    /// <summary>
    /// Card currently selected in m_ctrlView, read from the list's checkbox in OnClickCard; the
    /// buy, sell and countdown code all reads its temp values.
    /// </summary>
    protected ILSCtrlCard m_srcPlayer = null;

    public Transform[] m_trmContent = null;
    public ILSCtrlList m_ctrlViewAdjust = null;
    public ILSCtrlItemTransferMarketAdjustment m_prefAdjust = null;

    public ILSCtrlPopupDetail m_ctrlPopupDetail = null;
    public ILSCtrlCard m_ctrlListCard = null;
    public Transform[] m_trmPopupLists = null;
    public UIPopupList[] m_popupListBuy = null;
    public UILabel m_lblCount = null;
    public UIPopupList[] m_popupList = null;
    public GameObject m_objCardZero = null;
    public UILabel m_lblCardZero = null;
    public UIImageButton m_btnSell = null;
    public UIImageButton m_btnBuy = null;
    public UILabel m_lblSellTime = null;

    // 정렬
    public static List<int> m_listSorted = new List<int>();
    /// <summary>
    /// One refresh object per tab, indexed like eTab; OnClickTab shows only the entry whose index
    /// matches the chosen tab and skips empty slots.
    /// </summary>
    public Transform[] m_trmRefresh = null;

    /// <summary>
    /// The values double as indexes into m_trmContent and m_trmRefresh, so the order must match
    /// those inspector arrays.
    /// </summary>
    protected enum eTab
    {
        Purchase = 0,
        Selling,
        Adjustment,
        Num
    }

    /// <summary>
    /// Starts as Purchase, so the first OnClickTab(0) hides and then re-shows the same content
    /// object.
    /// </summary>
    eTab m_eCurTab = eTab.Purchase;
    // 목록 수
    const int m_iVisiblePlayer = 30;
    /// <summary>
    /// Page count for the purchase list, rounded up in OnUpdateCard; with 65 sorted entries it is
    /// 65 / 30 = 2 plus one for the remainder, giving 3.
    /// </summary>
    int m_iPageTotal = 0;
    int m_iPageCur = 0;
    /// <summary>
    /// Indices into the buy market and player lists for the entries shown on the current page.
    /// </summary>
    List<int> m_listCurPage = new List<int>();
    // 현재 페이지
    public UILabel m_lblPage = null;
    public UIImageButton[] m_btnPage = null;
    public Transform m_trmPage = null;
    
    /// <summary>
    /// Last received market entries and their matching players; SetBuyPlayerPage reads both with
    /// the same index, so entry i and player i must describe the same listing.
    /// </summary>
    CTransferMarketList m_cBuyMarketList = null;
    CPlayerList m_cBuyPlayerList = null;
    /// <summary>
    /// Countdown start value taken from the selected card, and the Time.time at which the market
    /// list arrived; StartCoolTime measures elapsed time from the second.
    /// </summary>
    float m_fRemainTime = 0.0f;
    float m_fUpdateTime = 0.0f;

    /// <summary>
    /// Purchase-tab filter and order, reset to All and GradeHigh in OnEnable; the Selling tab uses
    /// the static sort state on ILSCardManager instead.
    /// </summary>
    eCardSortPos m_sortPos = eCardSortPos.All;
    eCardSortType m_sortType = eCardSortType.GradeHigh;

    public UIInput m_inpSearch = null;

    public static ILSCtrlCard GetTargetCard()
    {
        return m_targetCard;
    }

    public static void SetTargetCard(ILSCtrlCard card)
    {
        m_targetCard = card;
        // A null card clears both the reference and the ID, so later purchase or sell calls see ID
        // 0.
        m_targetID = (card == null) ? 0 : card.GetID();
    }

    protected override void Awake()
    {
        base.Awake();

        // The empty-list notice and the detail popup start hidden, and every tab's content is
        // switched off here so that OnClickTab can show exactly one.
        m_objCardZero.SetActive(false);
        m_trmPlayerList.gameObject.SetActive(true);
        m_ctrlPopupDetail.gameObject.SetActive(false);

        // 탭
        for (int i = 0; i < m_trmContent.Length; i++)
        {
            m_trmContent[i].gameObject.SetActive(false);
        }
    }

    public void OnSetSort()
    {
        // Empties all four popup lists first, so calling this on each enable does not pile up
        // duplicate entries.
        m_popupList[0].items.RemoveRange(0, m_popupList[0].items.Count);
        m_popupList[1].items.RemoveRange(0, m_popupList[1].items.Count);
        m_popupListBuy[0].items.RemoveRange(0, m_popupListBuy[0].items.Count);
        m_popupListBuy[1].items.RemoveRange(0, m_popupListBuy[1].items.Count);

        // Items are built as NGUI color markup "[RRGGBB]text[-]" from the manager's colors; a
        // color of (255, 128, 0) gives "[FF8000]ST[-]". Position colors are read from index 3 down
        // to 0, so the list order is total, ST, MF, DF, GK.
        m_popupList[0].items.Add(ILSSingleton<ILSDataManager>.inst.GetString("label", "total"));
        Color32 col = ILSSingleton<ILSCardManager>.inst.m_PositionColor[3];
        m_popupList[0].items.Add(string.Format("[{0}]ST[-]", col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        col = ILSSingleton<ILSCardManager>.inst.m_PositionColor[2];
        m_popupList[0].items.Add(string.Format("[{0}]MF[-]", col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        col = ILSSingleton<ILSCardManager>.inst.m_PositionColor[1];
        m_popupList[0].items.Add(string.Format("[{0}]DF[-]", col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        col = ILSSingleton<ILSCardManager>.inst.m_PositionColor[0];
        m_popupList[0].items.Add(string.Format("[{0}]GK[-]", col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        col = ILSSingleton<ILSCardManager>.inst.m_GradeExpColor;
        // Format argument {1} is the hex color and {0} the localized label; the order is grade up,
        // grade down, level up, level down, and OnClickTab picks items by casting eCardSortType to
        // an index, so the two must line up.
        m_popupList[1].items.Add(string.Format("[{1}]{0} ▲[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "grade"), col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        m_popupList[1].items.Add(string.Format("[{1}]{0} ▼[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "grade"), col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        col = ILSSingleton<ILSCardManager>.inst.m_LevelExpColor;
        m_popupList[1].items.Add(string.Format("[{1}]{0} ▲[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "level"), col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        m_popupList[1].items.Add(string.Format("[{1}]{0} ▼[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "level"), col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));

        m_popupListBuy[0].items.Add(ILSSingleton<ILSDataManager>.inst.GetString("label", "total"));
        col = ILSSingleton<ILSCardManager>.inst.m_PositionColor[3];
        m_popupListBuy[0].items.Add(string.Format("[{0}]ST[-]", col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        col = ILSSingleton<ILSCardManager>.inst.m_PositionColor[2];
        m_popupListBuy[0].items.Add(string.Format("[{0}]MF[-]", col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        col = ILSSingleton<ILSCardManager>.inst.m_PositionColor[1];
        m_popupListBuy[0].items.Add(string.Format("[{0}]DF[-]", col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        col = ILSSingleton<ILSCardManager>.inst.m_PositionColor[0];
        m_popupListBuy[0].items.Add(string.Format("[{0}]GK[-]", col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        col = ILSSingleton<ILSCardManager>.inst.m_GradeExpColor;
        m_popupListBuy[1].items.Add(string.Format("[{1}]{0} ▲[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "grade"), col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        m_popupListBuy[1].items.Add(string.Format("[{1}]{0} ▼[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "grade"), col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        col = ILSSingleton<ILSCardManager>.inst.m_LevelExpColor;
        m_popupListBuy[1].items.Add(string.Format("[{1}]{0} ▲[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "level"), col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));
        m_popupListBuy[1].items.Add(string.Format("[{1}]{0} ▼[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "level"), col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2")));

        // Both filter popups start on their first item, which means total for position and grade
        // up for order.
        m_popupListBuy[0].selection = m_popupList[0].selection = m_popupList[0].items[0];
        m_popupListBuy[1].selection = m_popupList[1].selection = m_popupList[1].items[0];

        ILSSingleton<ILSCardManager>.inst.InitialSort();
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Going back to the default filter and order on each enable keeps the popup selections
        // chosen in OnSetSort consistent with the fields.
        m_sortPos = eCardSortPos.All;
        m_sortType = eCardSortType.GradeHigh;

        OnSetSort();
        UpdateControls(true);
    }

    protected void OnDisable()
    {
        // Clears the shared card list so no stale cards remain when the panel is shown again.
        m_ctrlView.DeleteAllItem();
    }

    protected override void OnUpdatePanel()
    {
        // Runs a single time after m_bInit is set: it builds the toggles, opens the Purchase tab,
        // and then clears the flag.
        if (true == m_bInit)
        {
            // 토글 버튼
            InitToggle();
            OnClickTab(0);

            m_bInit = false;
        }
    }

    // 페이지
    // param: 화살표(btnpage.name), 처음페이지[2],마지막페이지[3]
    void OnClickPage(int param)
    {
        // Parameter 0 steps back one page, 1 steps forward, 2 jumps to the first page and 3 to the
        // last; any other value does nothing.
        if (param == 0)
        {
            SetBuyPlayerPage(m_iPageCur - 1);
        }
        else if (param == 1)
        {
            SetBuyPlayerPage(m_iPageCur + 1);
        }
        else if (param == 2)
        {
            SetBuyPlayerPage(0);
        }
        else if (param == 3)
        {
            SetBuyPlayerPage(m_iPageTotal - 1);
        }
    }

    void SetBuyPlayerPage(int setPage)
    {
        // The current page is clamped at the low end to 0 before the label and buttons are
        // updated.
        m_iPageCur = setPage;
        m_iPageCur = (m_iPageCur < 0) ? 0 : m_iPageCur;
        m_iPageCur = (m_iPageCur > m_iPageTotal - 1) ? m_iPageTotal : m_iPageCur;

        // UI
        m_lblPage.text = string.Format("[FEB800]{0}[-][808080]/{1}[-]", m_iPageCur + 1, m_iPageTotal);
        // The previous button works only past page 0, and the next button only before the last
        // page.
        m_btnPage[0].isEnabled = (m_iPageCur > 0) ? true : false;
        m_btnPage[1].isEnabled = (m_iPageCur < m_iPageTotal - 1) ? true : false;

        // PLAYER
        m_listCurPage.Clear();
        // Takes the slice of sorted indices for the current page; with 30 per page, page 1 (shown
        // as 2) gets sorted positions 30 through 59.
        for (int i = 0; i < m_listSorted.Count; i++)
        {
            if (m_iPageCur * m_iVisiblePlayer <= i && i < (m_iPageCur + 1) * m_iVisiblePlayer)
            {
                int index = m_listSorted[i];
                m_listCurPage.Add(index);
            }
        }

        // Rebuilds the list from scratch between BeginAdd and EndAdd, cloning m_ctrlListCard once
        // for each index on the page.
        m_ctrlView.DeleteAllItem();
        m_ctrlView.BeginAdd();

        for (int j = 0; j < m_listCurPage.Count; j++)
        {
            GameObject tempObj = m_ctrlView.Adding(m_ctrlListCard.gameObject);
            ILSCtrlCard tempCtrl = tempObj.GetComponent<ILSCtrlCard>();
            int index = m_listCurPage[j];

            // Each market entry carries five string parameters that are converted to integers:
            // club, player UID, time value, price and a pay flag.
            int uClubID = Convert.ToInt32(m_cBuyMarketList.cTransferMarket[index].param[0]);
            int uPlayerUID = Convert.ToInt32(m_cBuyMarketList.cTransferMarket[index].param[1]);
            int uTp = Convert.ToInt32(m_cBuyMarketList.cTransferMarket[index].param[2]);
            int uPrice = Convert.ToInt32(m_cBuyMarketList.cTransferMarket[index].param[3]);
            int uPayCheck = Convert.ToInt32(m_cBuyMarketList.cTransferMarket[index].param[4]);
            CPlayer player = m_cBuyPlayerList.cPlayer[index];

            tempCtrl.SetPlayerData(eDisplayCardType.List, player, j, base.gameObject, m_ctrlView);
            // The time value is stored in temp.param1, where OnClickCard later reads it as the
            // countdown start, and the price goes to temp.param2, which OnClickPurchase hands to
            // the buy popup.
            tempCtrl.temp.param1 = uTp;
            tempCtrl.temp.param2 = uPrice;
            tempObj.SetActive(true);

            tempCtrl.SetForceID(uClubID);
            tempCtrl.m_lblState.gameObject.SetActive(true);

            // A pay flag of 0 shows the price with group separators, such as 1,500,000 in a
            // comma-grouping culture, together with the label's first child; any other value shows
            // the localized "paying" text and hides that child.
            if (0 == uPayCheck)
            {
                tempCtrl.m_lblState.text = string.Format("{0:n0}", uPrice);
                tempCtrl.m_lblState.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                tempCtrl.m_lblState.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "paying"));
                tempCtrl.m_lblState.transform.GetChild(0).gameObject.SetActive(false);
            }

            // The grid is arranged with the current target card as a focus object, or with none
            // when no card is targeted.
            GameObject targetGrid = GetTargetCard() != null ? GetTargetCard().gameObject : null;
            ILoveSoccer.ILSGridController.ArrangeAndPositioningGrid(m_ctrlView, targetGrid, 0.15f);
        }
        m_ctrlView.EndAdd();

        // Buying stays disabled until a card is selected; SetDefaultSelect chooses the first card
        // after a short delay.
        m_btnBuy.isEnabled = false;
        StartCoroutine("SetDefaultSelect");
    }

    protected override void OnUpdateCard()
    {
        // Purchase pages through this panel's own sorted market list; Selling shows the club's
        // players in the order of ILSCardManager.m_listSorted; Adjustment is filled separately by
        // OnReceiveTransferMarketAdjustment.
        switch (m_eCurTab)
        {
            case eTab.Purchase:
                {
                    // 페이지
                    m_iPageTotal = m_listSorted.Count / m_iVisiblePlayer;
                    // Any remainder adds one more partial page; an empty list gives 0 pages, and
                    // the page bar is shown only when there is more than one page.
                    if (m_listSorted.Count % m_iVisiblePlayer != 0)
                        ++m_iPageTotal;

                    // Every purchase refresh goes back to the first page.
                    m_iPageCur = 0;
                    SetBuyPlayerPage(m_iPageCur);

                    // The "no registered players" notice appears when the rebuilt list has no
                    // visible cards.
                    m_objCardZero.SetActive((m_ctrlView.GetVisibleChildCount() == 0) ? true : false);
                    m_lblCardZero.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "noRegisteredPlayers");
                    m_trmPage.gameObject.SetActive((m_iPageTotal > 1) ? true : false);
                }
                break;

            case eTab.Selling:
                {
                    // When ILSCardManager.bChangedJustProperty is set, the existing cards are
                    // refreshed in place by looking each one up by the player's param[0], then the
                    // grid is re-arranged and the current selection re-applied; any other case
                    // rebuilds the whole list.
                    if (true == ILSCardManager.bChangedJustProperty)
                    {
                        for (int a = 0; a < ILSCardManager.m_listSorted.Count; a++)
                        {
                            int b = ILSCardManager.m_listSorted[a];
                            CPlayer player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[b];
                            // This path needs a list item for every sorted player, because the
                            // result of GetListItem is used directly.
                            ILSCtrlCard card = m_ctrlView.GetListItem(player.param[0]).GetComponent<ILSCtrlCard>();

                            card.SetPlayerData(eDisplayCardType.List, b, this.gameObject, m_ctrlView);
                        }
                        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, false);
                        OnClickCard();
                    }
                    else
                    {
                        // Full rebuild: one card per sorted club player, cloned from the card
                        // manager's list prefab.
                        m_ctrlView.DeleteAllItem();
                        m_ctrlView.BeginAdd();

                        for (int i = 0; i < ILSCardManager.m_listSorted.Count; i++)
                        {
                            GameObject obj = m_ctrlView.Adding(ILSSingleton<ILSCardManager>.inst.m_pfCardList.gameObject);
                            ILSCtrlCard card = obj.GetComponent<ILSCtrlCard>();
                            int index = ILSCardManager.m_listSorted[i];
                            CPlayer player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[index];
                            int nPlayerUID = Convert.ToInt32(player.param[0]);

                            // Flags the card as m_bSubLineup when the player's UID appears in any
                            // squad with a slot value below Reserve; the break leaves only the
                            // inner loop, so later squads are still scanned.
                            foreach (KeyValuePair<int, sDataSquadItem> pair in ILSSingleton<ILSDataManager>.inst.m_lisSquadList)
                            {
                                foreach (KeyValuePair<int, int> pairEach in pair.Value.m_mPlayer)
                                {
                                    if (pairEach.Key == nPlayerUID)
                                    {
                                        if (pairEach.Value < (int)eILSFormation.Reserve)
                                        {
                                            card.m_bSubLineup = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            // The flag is set before SetPlayerData so that the card setup can see
                            // it.
                            card.SetPlayerData(eDisplayCardType.List, index, this.gameObject, m_ctrlView);
                            obj.SetActive(true);
                        }
                        m_ctrlView.EndAdd();
                        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);

                        m_objCardZero.SetActive((m_ctrlView.GetVisibleChildCount() == 0) ? true : false);
                        // Selling has its own empty-list text, and the sell button stays off until
                        // SetDefaultSelect or a click selects a card.
                        m_lblCardZero.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "empty2");
                        m_btnSell.isEnabled = false;
                        StartCoroutine("SetDefaultSelect");
                    }
                }
                break;

            case eTab.Adjustment:
                break;
        }
    }

    IEnumerator SetDefaultSelect()
    {
        // Waits 0.2 seconds before selecting a card.
        yield return new WaitForSeconds(0.2f);

        // With cards present, the first child is checked and handled as a click; with none, the
        // detail popup is hidden and both the selection and the target card are cleared.
        if (m_ctrlView.GetChildCount() > 0 && m_ctrlView.GetChild(0) != null)
        {
            m_ctrlView.m_checkbox.kSelected = m_ctrlView.GetChild(0).gameObject;
            m_ctrlView.m_checkbox.kSelected.GetComponent<ILSCheckboxOption>().OnActivateCheckMark();
            OnClickCard();
        }
        else
        {
            m_ctrlPopupDetail.gameObject.SetActive(false);
            m_ctrlView.m_checkbox.kSelected = null;
            SetTargetCard(null);
        }
    }

    void OnClickTab(int index)
    {
        // Hides the content of the tab being left before showing the new one; index must be a
        // valid eTab value below Num.
        m_trmContent[(int)m_eCurTab].gameObject.SetActive(false);
        m_trmContent[index].gameObject.SetActive(true);

        m_eCurTab = (eTab)index;

        // Each refresh object is visible only for the tab whose index matches its own position in
        // the array.
        for (int i = 0; i < m_trmRefresh.Length; i++)
        {
            if (m_trmRefresh[i])
            {
                m_trmRefresh[i].gameObject.SetActive((index == i) ? true : false);
            }
        }

        switch (m_eCurTab)
        {
            case eTab.Purchase:
                {
                    m_trmPlayerList.gameObject.SetActive(true);
                    // Closing the search also clears the name filter and re-sorts, so a search
                    // left over from before does not narrow the new list.
                    OnClickSearchExit();
                    // Asks the server for the market list; the reply comes back through
                    // OnReceiveTransferMarketPlayerList.
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketPlayerList(0, 0);

                    m_trmPopupLists[0].gameObject.SetActive(true);
                    m_trmPopupLists[1].gameObject.SetActive(false);

                    // Re-applies the stored filter and order, which re-sorts the list, and then
                    // shows the matching popup items by using the enum values as indexes.
                    SetSort1(m_sortPos);
                    SetSort2(m_sortType);
                    m_popupListBuy[0].selection = m_popupListBuy[0].items[(int)m_sortPos];
                    m_popupListBuy[1].selection = m_popupListBuy[1].items[(int)m_sortType];
                }                
                break;

            case eTab.Selling:
                {
                    m_trmPlayerList.gameObject.SetActive(true);
                    // Selling uses the club's own players, which are already loaded, so only a
                    // card update is requested here and not a server call.
                    ILSSingleton<ILSPanelManager>.inst.ReserveUpdateCard();

                    m_trmPopupLists[0].gameObject.SetActive(false);
                    m_trmPopupLists[1].gameObject.SetActive(true);

                    // The Selling tab's order comes from the static sort state on ILSCardManager.
                    ILSSingleton<ILSCardManager>.inst.SetSort1(ILSCardManager.m_sortPos);
                    ILSSingleton<ILSCardManager>.inst.SetSort2(ILSCardManager.m_sortType);
                    m_popupList[0].selection = m_popupList[0].items[(int)ILSCardManager.m_sortPos];
                    m_popupList[1].selection = m_popupList[1].items[(int)ILSCardManager.m_sortType];
                }
                break;

            case eTab.Adjustment:
                {
                    // The settlement list arrives through OnReceiveTransferMarketAdjustment; the
                    // player list and detail popup are hidden because this tab uses
                    // m_ctrlViewAdjust.
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketAdjustment();
                    m_trmPlayerList.gameObject.SetActive(false);

                    m_ctrlPopupDetail.OnClickExit();
                    // Marks the club's transfer market alarm as seen through the club manager.
                    ILSSingleton<ILSClubManager>.inst.UpdateMyAlarm(eILSMSGMyClubAlarm.TransferMarket);
                }
                break;
        }
    }

    public void OnReceiveTransferMarketPlayerList(CTransferMarketList cList, CPlayerList cPlayerList)
    {
        // Stores the reply and the current time; StartCoolTime counts each listing's time down
        // from this moment.
        m_cBuyMarketList = cList;
        m_cBuyPlayerList = cPlayerList;
        m_fUpdateTime = Time.time;

        // Re-sorts with the current filter and order, which requests the card update that rebuilds
        // the purchase page.
        ChangeSort(false);
    }

    public void OnReceiveTransferMarketAdjustment(CTransferMarketAdjustmentList cList)
    {
        // Rebuilds the settlement list from scratch, one item per entry up to cList.nCount.
        m_ctrlViewAdjust.DeleteAllItem();
        m_ctrlViewAdjust.BeginAdd();

        for (int i = 0; i < cList.nCount; i++)
        {
            CTransferMarketAdjustment cTransferMarketAdjustment = cList.cTransferMarketAdjustment[i];
            GameObject obj = m_ctrlViewAdjust.Adding(m_prefAdjust.gameObject);
            ILSCtrlItemTransferMarketAdjustment item = obj.GetComponent<ILSCtrlItemTransferMarketAdjustment>();
            item.SetTransferMarketAdjustmentData(cTransferMarketAdjustment);
        }
        m_ctrlViewAdjust.EndAdd();
        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlViewAdjust.m_grid, true);
    }

    void OnClickCard()
    {
        // Requires a selected item in the list's checkbox; the Purchase and Selling cases only act
        // if that item has an ILSCtrlCard component.
        m_srcPlayer = m_ctrlView.m_checkbox.kSelected.transform.gameObject.GetComponent<ILSCtrlCard>();

        switch (m_eCurTab)
        {
            case eTab.Purchase:
                if (m_srcPlayer != null)
                {
                    SetTargetCard(m_srcPlayer);

                    m_ctrlPopupDetail.SetDetailData(m_srcPlayer, eDetailPopupType.Market);
                    // The detail popup's training-state label is overwritten with the player's
                    // param[2] on the Purchase tab.
                    m_ctrlPopupDetail.m_lblTrainingState.text = string.Format("{0}", m_srcPlayer.temp.playerStruct.param[2]);
                    UpdateControls(false);

                    m_btnBuy.isEnabled = true;

                    // 남은 시간
                    m_lblSellTime.text = string.Format("{0}", ILSGlobal.TimeStringSimple(m_srcPlayer.temp.param1));
                    // The countdown starts from the listing's time value; the coroutine is stopped
                    // by name before being restarted, so only one countdown updates the label at a
                    // time.
                    m_fRemainTime = m_srcPlayer.temp.param1;
                    StopCoroutine("StartCoolTime");
                    StartCoroutine("StartCoolTime");
                }
                break;

            case eTab.Selling:
                if (m_srcPlayer != null)
                {
                    SetTargetCard(m_srcPlayer);

                    m_ctrlPopupDetail.SetDetailData(m_srcPlayer, eDetailPopupType.Market);
                    UpdateControls(false);

                    // Enabling sell here does not run the checks in OnClickSelling; those run when
                    // the button is pressed.
                    m_btnSell.isEnabled = true;
                }
                break;

            case eTab.Adjustment:
                break;
        }
    }

    void UpdateControls(bool bInit)
    {
        switch (m_eCurTab)
        {
            case eTab.Purchase:                
                break;

            case eTab.Selling:
                // Only the Selling tab updates the count label, showing owned cards against the
                // club's limit, for example "45/60".
                m_lblCount.text = string.Format("{0}/{1}", ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.nCount, ILSSingleton<ILSClubManager>.inst.GetClubPlayerCardMaxCount());
                break;

            default:
                break;
        }
    }

    void OnClickPurchase()
    {
        // With no wallet address, a confirm popup with handle 0 is shown, and OnPopupOK handles
        // the answer; otherwise the buy popup gets the target ID, the listed price and the
        // selected card.
        if (ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress() == string.Empty)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, this.gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("openWallet"));
        }
        else
        {
            ILSCtrlPopupPLCUse ctrlPurchase = (ILSCtrlPopupPLCUse)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPLCUse);
            ctrlPurchase.SetPopupBuy(m_targetID, m_srcPlayer.temp.param2, m_srcPlayer);
        }
    }

    void OnPopupOK(int handle)
    {
        // Handle 0 is the wallet prompt from OnClickPurchase: the wallet is opened, and if there
        // is still no address afterwards, the wallet popup is shown when it exists.
        if (handle == 0)
        {
            ILSSingleton<ILSGameHubManager>.inst.OpenPlayWallet();

            if (ILSSingleton<ILSGameHubManager>.inst.GetWalletAddress() == string.Empty)
            {
                ILSCtrlPopupWallet popup = (ILSCtrlPopupWallet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWallet);

                if (popup)
                    popup.SetPopup();
            }
        }
    }

    public void OnSuccessTransferMarketBuyPlayerComplete()
    {
        // After a purchase the market list is requested again with the same arguments that
        // OnClickTab uses.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTransferMarketPlayerList(0, 0);
    }

    void OnClickSelling()
    {
        // Players placed in formation slots up to StrikerUp are refused with the "only reserve"
        // message; locked players get their own message; equipped players are rejected without any
        // message.
        if (m_srcPlayer.GetFormation() <= eILSFormation.StrikerUp)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("onlyReserve"));
            return;
        }

        if (m_srcPlayer.IsLock())
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(Convert.ToInt32(eILSClientMessage.T_Player_01)));
            return;
        }

        if (ILSGlobal.IsEquipped(m_srcPlayer.temp.playerStruct))
        {
            return;
        }

        // Only a player who passes all three checks reaches the sell popup, which gets the target
        // ID and the card.
        ILSCtrlPopupPLCUse popup = (ILSCtrlPopupPLCUse)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPLCUse);
        popup.SetPopupSell(m_targetID, m_srcPlayer);
    }

    public void OnSuccessTransferMarketSellPlayer()
    {
        // The club data is always refreshed after a sale.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerMyClubData();
        // Sales at grade A or above are announced as a Boast chat message, whose payload is the
        // comma-separated text "transMarket,reinforce,grade name,licence,price" built from the
        // static values on ILSCtrlPopupPLCUse.
        if (ILSCtrlPopupPLCUse.sellPlayerGrade >= Convert.ToInt32(eILSPlayerGrade.A))
        {
            string formation = string.Format("{0}", ILSCtrlPopupPLCUse.sellPlayerReinforce);
            string grade = ILSGlobal.m_szGradeName[ILSCtrlPopupPLCUse.sellPlayerGrade];
            string uid = string.Format("{0}", ILSCtrlPopupPLCUse.sellPlayerLicence);
            string pv = string.Format("{0}", ILSCtrlPopupPLCUse.sellPlayerPrice);

            string msg = string.Format("transMarket,{0},{1},{2},{3}", formation, grade, uid, pv);
            ILSSingleton<ILSWebServer>.inst.RequestWebServerSendChat(0, eILSChatType.Boast, ILSSingleton<ILSClubManager>.inst.GetClubName(), string.Empty, 0, string.Empty, msg);
        }

        // A "tm_sell" event carrying the club ID is registered with AppsFlyer only when the build
        // is a live-server build.
        if (ILSSingleton<ILSDataManager>.inst.Build_IsLiveServer == true)
        {
            Dictionary<string, string> _Event = new Dictionary<string, string>();
            _Event.Add("clubid", string.Format("{0}", ILSSingleton<ILSClubManager>.inst.GetMyClubID()));
            ILSSingleton<ILSAppsFlyerManager>.inst.EventRegister("tm_sell", _Event);
        }
    }

    public IEnumerator StartCoolTime()
    {
        // Remaining time is the listing's time value minus the seconds since the list arrived; for
        // a value of 120 received at time 10, the label shows 80 at time 50.
        while (m_fRemainTime > 0)
        {
            float remain = Math.Max(0f, m_fRemainTime + m_fUpdateTime - Time.time);

            // At zero the loop condition is ended and buying is switched off, so an expired
            // listing can no longer be bought.
            if (remain == 0f)
            {
                m_fRemainTime = 0f;
                m_btnBuy.isEnabled = false;
            }
            m_lblSellTime.text = ILSGlobal.TimeStringSimple((int)remain);

            // Updates once per frame.
            yield return null;
        }
    }
    // 필터
    public void OnChangeSort1()
    {
        // A selection of -1 from the popup keeps the previous filter, but the list is still
        // re-sorted.
        UIPopupList list = UIPopupList.current;

        if (list != null && list.GetSelected() != -1)
        {
            m_sortPos = (eCardSortPos)list.GetSelected();
        }
        ChangeSort(true);
    }

    public void OnChangeSort2()
    {
        UIPopupList list = UIPopupList.current;

        if (list != null && list.GetSelected() != -1)
        {
            m_sortType = (eCardSortType)list.GetSelected();
        }
        ChangeSort(true);
    }

    public void SetSort1(eCardSortPos ePos)
    {
        // Setting the filter directly re-sorts right away, just as a popup change does.
        m_sortPos = ePos;
        ChangeSort(true);
    }

    public void SetSort2(eCardSortType eType)
    {
        m_sortType = eType;
        ChangeSort(true);
    }

    /// <param name="bJustSort"> condition for receiving web server data or not </param>
    protected void ChangeSort(bool bJustSort)
    {
        // Clears the shared sorted list and fills it again from the stored market data, then asks
        // the panel manager for a card update.
        if (m_listSorted == null)
        {
            return;
        }

        m_listSorted.Clear();
        SortCard(m_sortPos, m_sortType);
        ILSSingleton<ILSPanelManager>.inst.ReserveUpdateCard();
    }

    protected void SortCard(eCardSortPos ePos, eCardSortType eType)
    {
        // Before any market list has arrived there is nothing to sort, so the list that ChangeSort
        // cleared stays empty.
        if (m_cBuyPlayerList == null)
        {
            return;
        }

        // First pass: each player gets a string key made of 3 minus param[38] followed by
        // param[7], and the indexes are ordered by comparing these strings; with param[38] = 1 and
        // param[7] = "150" the key is "2150".
        Dictionary<int, string> dicTemp = new Dictionary<int, string>();
        for (int i = 0; i < m_cBuyPlayerList.nCount; i++)
        {
            CPlayer player = m_cBuyPlayerList.cPlayer[i];
            int iGrade = 3 - Convert.ToInt32(player.param[38]);

            string gradePV = string.Format("{0}", iGrade) + player.param[7];
            dicTemp.Add(i, gradePV);
        }

        List<int> listTemp = new List<int>();
        foreach (var item in dicTemp.OrderBy(item => item.Value))
        {
            listTemp.Add(item.Key);
        }
        // Second pass: in that pre-order, players are filtered by name search and position, and
        // each survivor is mapped to its grade or level depending on the chosen order.
        Dictionary<int, int> dicComp = new Dictionary<int, int>();

        for (int i = 0; i < listTemp.Count; i++)
        {
            int index = listTemp.ElementAt(i);
            CPlayer player = m_cBuyPlayerList.cPlayer[index];

            int playerGrade = Convert.ToInt32(player.param[5]);
            int playerLevel = Convert.ToInt32(player.param[10]);
            int playerFmt = Convert.ToInt32(player.param[38]);
            int playerLicence = Convert.ToInt32(player.param[0]);

            int id = Convert.ToInt32(player.param[3]);
            // The name is looked up in the "player" string table under param[3] modulo 10000
            // (30123 gives key 123) and compared in lowercase, so the search is a case-insensitive
            // substring match; an empty search keeps everyone.
            string name = ILSSingleton<ILSDataManager>.inst.GetString("player", id % 10000).ToLower();
            if (m_inpSearch.text != string.Empty && !name.Contains(m_inpSearch.text.ToLower()))
            {
                continue;
            }

            // The player's param[38] is passed as IsValid's position argument, with 0 as the
            // formation argument.
            if (IsValid(ePos, playerFmt, 0) == true)
            {
                if (eType == eCardSortType.GradeHigh || eType == eCardSortType.GradeLow)
                {
                    dicComp.Add(index, playerGrade);
                }
                else if (eType == eCardSortType.LevelHigh || eType == eCardSortType.LevelLow)
                {
                    dicComp.Add(index, playerLevel);
                }
            }
        }

        // Low orders sort ascending and high orders descending; LINQ ordering is stable, so
        // players with equal values keep their relative order from the enumeration of dicComp.
        if (eType == eCardSortType.GradeLow || eType == eCardSortType.LevelLow)
        {
            foreach (var item in dicComp.OrderBy(item => item.Value))
            {
                m_listSorted.Add(item.Key);
            }
        }
        else if (eType == eCardSortType.GradeHigh || eType == eCardSortType.LevelHigh)
        {
            foreach (var item in dicComp.OrderByDescending(item => item.Value))
            {
                m_listSorted.Add(item.Key);
            }
        }
    }

    bool IsValid(eCardSortPos wantedPos, int playerPos, int playerFmt)
    {
        // All accepts any formation value below Gacha1.
        if (wantedPos == eCardSortPos.All)
        {
            if (playerFmt >= (int)eILSFormation.Gacha1)
            {
                return false;
            }
            return true;
        }
        else if (wantedPos == eCardSortPos.ST || wantedPos == eCardSortPos.MF
            || wantedPos == eCardSortPos.DF || wantedPos == eCardSortPos.GK)
        {
            if (playerFmt >= (int)eILSFormation.Gacha1)
            {
                return false;
            }

            // A specific position matches when the enum value equals GK minus the player's
            // position value, and only for formation values below Gacha1.
            if ((int)wantedPos == (int)eCardSortPos.GK - playerPos)
            {
                return true;
            }
            return false;
        }
        else if (wantedPos == eCardSortPos.Reserve)
        {
            // Reserve matches formation values of Reserve or TrainingCamp; any other filter value
            // accepts everyone.
            if (playerFmt == (int)eILSFormation.Reserve || playerFmt == (int)eILSFormation.TrainingCamp)
            {
                return true;
            }
            return false;
        }

        return true;
    }

    public void OnSubmitFindPlayer()
    {
        // Submitting the search box re-sorts using its current text.
        ChangeSort(true);
    }

    void OnClickSearchPopup()
    {
        // Toggles the search box and clears its text, resets the position filter to All if it was
        // set, re-sorts only in that case, and then focuses the input.
        m_inpSearch.gameObject.SetActive(!m_inpSearch.gameObject.activeInHierarchy);
        if (m_inpSearch.text != string.Empty)
        {
            m_inpSearch.text = string.Empty;
        }

        if (m_sortPos != eCardSortPos.All)
        {
            m_sortPos = eCardSortPos.All;
            m_popupListBuy[0].selection = m_popupListBuy[0].items[(int)m_sortPos];
            ChangeSort(true);
        }
        m_inpSearch.selected = true;
    }

    void OnClickSearchExit()
    {
        // Clears and hides the search box, then re-sorts so that the full list comes back.
        m_inpSearch.text = string.Empty;
        m_inpSearch.selected = false;
        m_inpSearch.gameObject.SetActive(false);
        ChangeSort(true);
    }
}
