/*
 * Drives the arcade match panel. Start builds the mission rows and the item list once. OnEnable
 * requests arcade data, and SetArcadeData then enables tabs, runs the event countdown and redraws
 * the current tab through OnClickTab. Picking an item requests its mission list, and
 * SetArcadeMission uses that list to mark mission rows and to decide whether auto start is
 * allowed. Starting a match passes through a macro check and a chain of confirm popups (handles 0,
 * 1, 2, 3 and 10), which may spend match or condition points before requesting the opponent's team
 * info; SetOpponentTeam then builds the opponent club and launches live mode. These methods share
 * m_eCurTab, m_curSelected, m_iSelectedItem and m_iFinalMP.
 */
using ILoveSoccer;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ILSPanelMatchArcade : ILSPanel
{
    /// <summary>
    /// The numeric value of each tab is also its index in m_btnTabs and the level taken from an
    /// arcade ID as ID / 1000 - 1, so Lv1 matches IDs in the 1000s. Num is not a real tab;
    /// m_ePreTab uses it to mean that nothing has been drawn yet.
    /// </summary>
    private enum eTab
    {
        Lv1,
        Lv2,
        Lv3,
        Lv4,
        Lv5,
        Lv6,
        Lv7,
        Event,

        Num
    }

    /// <summary>
    /// Template for list items; Awake hides it, and Start adds one list item from it for each
    /// first-level arcade entry.
    /// </summary>
    public ILSCtrlItemMatchArcade m_pfItem;
    public ILSCtrlList m_ctrlView;

    /// <summary>
    /// Three mission row templates: Start uses index 0 for rows 0 to 4, index 1 for row 5 and index
    /// 2 for row 6.
    /// </summary>
    public ILSCtrlItemMatchArcadeMission[] m_pfItemMission = null;
    public ILSCtrlList m_ctrlViewMission;

    public ILSCtrlTabButton[] m_btnTabs;
    public UIImageButton m_btnStart;
    public UIImageButton m_btnAutoStart;

    /// <summary>
    /// Last tab that OnClickTab drew. Setting it to Num makes the next OnClickTab redraw even when
    /// the tab has not changed.
    /// </summary>
    private eTab m_ePreTab = eTab.Num;
    private eTab m_eCurTab = eTab.Lv1;

    /// <summary>
    /// Position of the selected item inside its tab, which is the arcade ID modulo 1000.
    /// </summary>
    private int m_curSelected = 0;
    /// <summary>
    /// Match points needed to start. It is recomputed before each start as 5 plus the tab index, or
    /// 5 on the Event tab; for example Lv3 needs 7. OnPopupOK and BeginAutoProcess compare the
    /// club's points against it.
    /// </summary>
    private int m_iFinalMP = 5;


    /// <summary>
    /// Per-entry server state in arcade table order; element param[1] is read as a give-up flag.
    /// OnClickArcadeItem does nothing while this is null.
    /// </summary>
    CArcadeList m_list = null;

    /// <summary>
    /// Full arcade ID of the selection, built as (tab + 1) * 1000 + item index; for example tab Lv2
    /// with item 7 gives 2007.
    /// </summary>
    private int m_iSelectedItem = -1;

    /// <summary>
    /// OnSuccessGetReward sets this so that the next OnClickTab redraws even on the same tab and
    /// does not reposition the grid. OnClickTab clears it afterwards.
    /// </summary>
    private bool m_bJustPropertyChanged = false;

    /// <summary>
    /// Seconds left on the event, counted down by StartCoolTime. A positive value shows and enables
    /// the Event tab.
    /// </summary>
    private float m_eventCoolTime = 0f;

    /// <summary>
    /// When true, OnClickTab resets the selection to item 0. SetArcadeList clears it so that a data
    /// refresh keeps the current selection.
    /// </summary>
    private bool bInitPos = false;

    protected override void Awake()
    {
        // Hides the templates and the Event tab. The Event tab shows again only when SetArcadeList
        // sees a positive cooldown.
        m_pfItem.gameObject.SetActive(false);

        for(int i = 0; i < m_pfItemMission.Length; i++)
        {
            m_pfItemMission[i].gameObject.SetActive(false);
        }

        m_btnTabs[(int)eTab.Event].gameObject.SetActive(false);
    }

    private void Start()
    {
        m_ctrlViewMission.BeginAdd();
        // Adds seven mission rows named "0" to "6" and fills each with a default state for the
        // current tab. SetArcadeMission later finds these rows by the same index.
        for (int i = 0; i < 7; i++)
        {
            GameObject item = null;
            if (i == 5)
            {
                item = m_ctrlViewMission.Adding(m_pfItemMission[1].gameObject);
            }
            else if (i == 6)
            {
                item = m_ctrlViewMission.Adding(m_pfItemMission[2].gameObject);
            }
            else
            {
                item = m_ctrlViewMission.Adding(m_pfItemMission[0].gameObject);
            }
            item.name = string.Format("{0}", i);
            
            ILSCtrlItemMatchArcadeMission ctrlItem = item.gameObject.GetComponent<ILSCtrlItemMatchArcadeMission>();
            ctrlItem.SetMissionData((int)m_eCurTab, i, false, true);
        }
        m_ctrlViewMission.EndAdd();
        ILSGridController.ArrangeGrid(m_ctrlViewMission.m_grid);

        // Only IDs in the 1000s (nLv 0) get a list item here. Each item is named and parameterised
        // by ID % 1000; for example ID 1012 becomes item "12". OnClickTab reuses these same items
        // for every tab through GetListItem(ID % 1000).
        Dictionary<int, sDataArcade>.Enumerator iter = ILSSingleton<ILSDataManager>.inst.m_mapArcade.GetEnumerator();

        m_ctrlView.DeleteAllItem();
        m_ctrlView.BeginAdd();
        while (iter.MoveNext())
        {
            int nID = iter.Current.Key;
            int nLv = (nID / 1000) - 1;
            if (nLv == 0)
            {
                sDataArcade data = iter.Current.Value;
                GameObject item = m_ctrlView.Adding(m_pfItem.gameObject);
                item.name = string.Format("{0}", data.iID%1000);
                ILSCtrlItemMatchArcade ctrlItem = item.gameObject.GetComponent<ILSCtrlItemMatchArcade>();
                ctrlItem.SetArcadeData(data, 0, m_eCurTab == eTab.Event? true : false);

                UIDragScrollView drag = item.gameObject.GetComponent<UIDragScrollView>();
                drag.scrollView = m_ctrlView.m_grid.transform.parent.gameObject.GetComponent<UIScrollView>();

                ILSButtonMessage button = item.gameObject.GetComponent<ILSButtonMessage>();
                button.parameter = data.iID % 1000;

                // Items start hidden; OnClickTab decides which ones show.
                item.SetActive(false);
            }
        }
        m_ctrlView.EndAdd();

        ILSGridController.ArrangeGrid(m_ctrlView.m_grid);

        // Both start buttons stay off until OnClickArcadeItem and SetArcadeMission enable them.
        m_btnStart.isEnabled = false;
        m_btnAutoStart.isEnabled = false;
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Forces the next OnClickTab to redraw after the panel reopens, instead of skipping it as
        // the same tab.
        m_ePreTab = eTab.Num;
        m_btnTabs[(int)m_eCurTab].SetButton();
        ILSSingleton<ILSWebServer>.inst.RequestWebServerArcadeInfo();
        ILSSingleton<ILSWebServer>.inst.RequestWebServerInventoryItemList(0);

        // Titles only tabs 0 to 6, using the "step" format with a 1-based number; the Event tab
        // keeps its own label.
        for (int i = 0; i < 7; i++)
        {
            m_btnTabs[i].m_lblTitle.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "step"), i + 1);
        }
    }

    /// <summary>
    /// Turns the remaining seconds into an absolute end time once, then recomputes the remainder
    /// every frame. The frame where the remainder reaches 0 sets m_eventCoolTime to 0, and the loop
    /// ends. The Event tab is then disabled and hidden, and if it was open the panel falls back to
    /// tab Lv1.
    /// </summary>
    public IEnumerator StartCoolTime()
    {
        UILabel lblEventCoolTime = m_btnTabs[(int)eTab.Event].transform.Find("lblCool").gameObject.GetComponent<UILabel>();

        float cool = m_eventCoolTime + Time.time;
        while (m_eventCoolTime > 0f)
        {
            float remain = Math.Max(0f, cool - Time.time);
            if(remain == 0f)
            {
                m_eventCoolTime = 0f;
            }
            // Example: remain 90061 gives day 1, leaving 3661, which gives hour 1 and leaves 61,
            // so min is 1 and sec is 1; this case uses the day format with day and hour.
            int day = (int)(remain / (24 * 3600));
            remain = (int)(remain % (24 * 3600));
            int hour = (int)(remain / 3600);

            remain = (int)(remain % 3600);
            int min = (int)(remain / 60);
            int sec = (int)(remain % 60);

            lblEventCoolTime.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "period") + ": ";
            // Under an hour the label shows minutes and seconds, under a day it shows hours and
            // minutes, and otherwise it shows days and hours.
            if (day == 0 && hour == 0)
            {
                lblEventCoolTime.text += string.Format("{0}{1} {2}{3}", min, ILSSingleton<ILSDataManager>.inst.GetString("time", "min"), sec, ILSSingleton<ILSDataManager>.inst.GetString("time", "sec"));
            }
            else if (day == 0)
            {
                lblEventCoolTime.text += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "hour"), hour, min);
            }
            else
            {
                lblEventCoolTime.text += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "day"), day, hour);
            }
            
            // Yields once per frame, so the label refreshes every frame until the countdown ends.
            yield return null;
        }

        m_btnTabs[(int)eTab.Event].SetEnable(false);
        m_btnTabs[(int)eTab.Event].gameObject.SetActive(false);

        // Setting bInitPos first makes OnClickTab(0) reset the selection to item 0 of tab Lv1.
        if (m_eCurTab == eTab.Event)
        {
            m_btnTabs[0].SetButton();
            bInitPos = true;
            OnClickTab(0);
        }
    }

    /// <summary>
    /// The cooldown is stored before SetArcadeList runs because SetArcadeList reads it to show the
    /// Event tab. Restarting the coroutine by name makes the countdown start again from the new
    /// value.
    /// </summary>
    public void SetArcadeData(int nArcadeEventCool, CArcadeList list)
    {
        m_eventCoolTime = nArcadeEventCool;
        SetArcadeList(list);

        StopCoroutine("StartCoolTime");
        StartCoroutine("StartCoolTime");
    }

    /// <summary>
    /// Walks the table in order and stops at the first list entry whose flag is 0. Its position
    /// divided by 50 becomes the highest enabled tab; for example, a first 0 at position 137
    /// enables Lv1 to Lv3. If cnt ends at 400, all eight tab slots are enabled.
    /// </summary>
    private void SetArcadeList(CArcadeList list)
    {
        m_list = list;

        Dictionary<int, sDataArcade>.Enumerator iter = ILSSingleton<ILSDataManager>.inst.m_mapArcade.GetEnumerator();

        int cnt = 0;
        int nLastTabIndex = 0;
        while (iter.MoveNext())
        {
            CArcade cArcade = m_list.cArcade[cnt];
            int nGiveUp = Convert.ToInt32(cArcade.param[1]);
            if (nGiveUp == 0)
            {
                int tmpTabIndex = cnt;
                nLastTabIndex = tmpTabIndex / 50;

                Debug.Log(string.Format("{0}/{1}", tmpTabIndex, nLastTabIndex));
                break;
            }

            cnt++;
        }

        if (cnt == 400)
        {
            nLastTabIndex = 8;
        }
        // Tabs 0 to 6 are enabled up to nLastTabIndex. Tab 7 (Event) then has its visibility and
        // enable set from the cooldown alone, which replaces the first SetEnable for that tab.
        for (int i = 0; i < 8; i++)
        {
            if (m_btnTabs[i])
            {m_btnTabs[i].SetEnable(i <= nLastTabIndex ? true : false);}

            if (i == 7)
            {
                Debug.Log("event cool : " + m_eventCoolTime);
                m_btnTabs[i].gameObject.SetActive(m_eventCoolTime > 0 ? true : false);
                m_btnTabs[i].SetEnable(m_eventCoolTime > 0 ? true : false);
            }
        }

        // Keeps m_curSelected for this redraw; OnClickTab sets bInitPos back to true afterwards.
        bInitPos = false;
        OnClickTab((int)m_eCurTab);

        // When auto play is on, a refresh of arcade data schedules the next automatic match.
        if (ILSSingleton<ILSLiveManager>.inst.IsAutoEnable())
        {
            StartCoroutine(BeginAutoProcess());
        }
    }

    /// <summary>
    /// Returns early when the tab is unchanged and no reward was claimed. Otherwise it reselects
    /// m_curSelected, which also requests missions, checks that item's toggle, and reconfigures
    /// every table entry of this tab.
    /// </summary>
    bool OnClickTab(int tab)
    {
        m_eCurTab = (eTab)tab;
        if (!m_bJustPropertyChanged && m_eCurTab == m_ePreTab)
        {
            return true;
        }
        m_ePreTab = m_eCurTab;

        if (bInitPos)
        {m_curSelected = 0;}
        bInitPos = true;

        OnClickArcadeItem(m_curSelected);
        // Uses the shared item list by position, so the position must exist among the first-level
        // items that Start created.
        m_ctrlView.GetListItem(m_curSelected).gameObject.GetComponent<UIToggle>().isChecked = true;

        Dictionary<int, sDataArcade>.Enumerator iter = ILSSingleton<ILSDataManager>.inst.m_mapArcade.GetEnumerator();

        int cnt = 0;
        bool bOnNotGiveUp = false;
        while (iter.MoveNext())
        {
            int nID = iter.Current.Key;
            int nLv = (nID / 1000) - 1;
            if (nLv != (int)m_eCurTab)
                continue;

            sDataArcade data = iter.Current.Value;

            GameObject item = m_ctrlView.GetListItem(data.iID % 1000);

            // Entry position in m_list: tab * 50 + cnt, so Lv2 starts at 50. On the Event tab the
            // count starts at nCount - 50, so the last 50 entries are used. cnt advances only past
            // entries whose flag is non-zero.
            int tmpTab = cnt + ((int)m_eCurTab * 50);
            if (m_eCurTab == eTab.Event)
            {
                tmpTab = cnt + (m_list.nCount - 50);
            }

            CArcade cArcade = m_list.cArcade[tmpTab];
            
            int nGiveUp = Convert.ToInt32(cArcade.param[1]);

            if (nGiveUp == 0)
            {
                // Only the first entry with flag 0 in this tab is shown; any later entries with
                // flag 0 are hidden.
                item.SetActive(!bOnNotGiveUp);
                bOnNotGiveUp = true;
                ILSCtrlItemMatchArcade ctrlItem = item.gameObject.GetComponent<ILSCtrlItemMatchArcade>();
                ctrlItem.SetArcadeData(data, nGiveUp, m_eCurTab == eTab.Event ? true : false);
            }
            else
            {
                item.SetActive(true);
                ILSCtrlItemMatchArcade ctrlItem = item.gameObject.GetComponent<ILSCtrlItemMatchArcade>();
                ctrlItem.SetArcadeData(data,nGiveUp, m_eCurTab == eTab.Event ? true : false);

                UIDragScrollView drag = item.gameObject.GetComponent<UIDragScrollView>();
                drag.scrollView = m_ctrlView.m_grid.transform.parent.gameObject.GetComponent<UIScrollView>();

                ILSButtonMessage button = item.gameObject.GetComponent<ILSButtonMessage>();
                button.parameter = data.iID % 1000;
                cnt++; 
            }
        }
        // Repositions the grid unless a reward was just claimed, then clears the flag so later tab
        // clicks behave normally.
        m_ctrlView.RefreshAllItem();
        ILSGridController.ArrangeGrid(m_ctrlView.m_grid, !m_bJustPropertyChanged);
        m_bJustPropertyChanged = false;

        return true;
    }

    /// <summary>
    /// Builds the full ID from the tab and item index; for example Lv3 (2) with item 5 gives 3005.
    /// It requests that ID's missions, enables Start and keeps Auto disabled until SetArcadeMission
    /// finds nothing left undelivered.
    /// </summary>
    void OnClickArcadeItem(int itemIndex)
    {
        if (m_list == null)
        { return; }
        m_curSelected = itemIndex;

        m_iSelectedItem = itemIndex + (((int)m_eCurTab + 1) * 1000);

        ILSSingleton<ILSWebServer>.inst.RequestWebServerArcadeMissionList(m_iSelectedItem);

        m_btnStart.isEnabled = true;
        m_btnAutoStart.isEnabled = false;
    }

    /// <summary>
    /// Does nothing but rearrange the grid when the list is empty. Rows are read from the first
    /// mission record, and cntRemain counts rows whose delivery value is not 1.
    /// </summary>
    public void SetArcadeMission(CArcadeMissionList cArcadeMissionList)
    {
        if (cArcadeMissionList.nCount > 0)
        {
            int cntRemain = 0;

            // On the Event tab only row 0 is read from data (param[1] and param[2], passed as
            // mission index 10). Rows 1 to 5 are always marked delivered.
            if (m_eCurTab == eTab.Event)
            {
                for (int i = 0; i < 7; i++)
                {
                    GameObject item = m_ctrlViewMission.GetListItem(i);
                    ILSCtrlItemMatchArcadeMission ctrlItem = item.GetComponent<ILSCtrlItemMatchArcadeMission>();
                    if (i == 0)
                    {
                        int nMissionClear = Convert.ToInt32(cArcadeMissionList.cArcadeMission[0].param[1]);
                        int nDelivery = Convert.ToInt32(cArcadeMissionList.cArcadeMission[0].param[2]);

                        ctrlItem.SetMissionData((int)m_eCurTab, 10, nMissionClear == 1 ? true : false, nDelivery == 1 ? true : false);

                        cntRemain += (nDelivery != 1 ? 1 : 0);
                    }
                    else if (i == 6)
                    {
                        // Row 6 shows as undelivered only when item 49 is selected and something
                        // is still undelivered.
                        if (m_curSelected != 49 || cntRemain == 0)
                        {
                            ctrlItem.SetMissionData((int)m_eCurTab, i, false, true);
                        }
                        else
                        {
                            ctrlItem.SetMissionData((int)m_eCurTab, i, false, false);
                        }
                    }
                    else
                    {
                        ctrlItem.SetMissionData((int)m_eCurTab, i, false, true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < 7; i++)
                {
                    GameObject item = m_ctrlViewMission.GetListItem(i);
                    ILSCtrlItemMatchArcadeMission ctrlItem = item.GetComponent<ILSCtrlItemMatchArcadeMission>();
                    if(i==5)
                    {
                        if (cntRemain > 0)
                        {
                            ctrlItem.SetMissionData((int)m_eCurTab, i, false, false);
                        }
                        else {
                            ctrlItem.SetMissionData((int)m_eCurTab, i, false, true);
                        }
                    }
                    else if (i == 6)
                    {
                        if (m_curSelected != 49 || cntRemain == 0 )
                        {
                            ctrlItem.SetMissionData((int)m_eCurTab, i, false, true);
                        }
                        else
                        {
                            ctrlItem.SetMissionData((int)m_eCurTab, i, false, false);
                        }
                    }
                    else
                    {
                        // Rows 0 to 4 use param[1 + 2i] for clear and param[2 + 2i] for delivery;
                        // for example row 3 reads param[7] and param[8]. Since these rows come
                        // first in the loop, rows 5 and 6 see their full count.
                        int nMissionClear = Convert.ToInt32(cArcadeMissionList.cArcadeMission[0].param[1 + (i * 2)]);
                        int nDelivery = Convert.ToInt32(cArcadeMissionList.cArcadeMission[0].param[2 + (i * 2)]);

                        cntRemain += (nDelivery != 1 ? 1 : 0);

                        ctrlItem.SetMissionData((int)m_eCurTab, i, nMissionClear == 1 ? true : false, nDelivery == 1 ? true : false);
                    }
                }
            }

            
            // Auto start is only ever turned on here; OnClickArcadeItem turns it off again on the
            // next selection.
            if (cntRemain == 0)
            {
                m_btnAutoStart.isEnabled = true;
            }
        }

        

        ILSGridController.ArrangeGrid(m_ctrlViewMission.m_grid);
    }

    /// <summary>
    /// Claims the reward for the given mission row of the selected arcade ID.
    /// </summary>
    void OnClickGetReward(int missionIndex)
    {
        ILSSingleton<ILSWebServer>.inst.RequestWebServerArcadeMissionComplete(m_iSelectedItem, missionIndex);
    }

    /// <summary>
    /// A result of 0 means success, and nParam picks the message. Values 3 and 6 also announce a
    /// final reward, for the current step or for the event. The redraw flag is set whatever the
    /// result, and it takes effect on the next OnClickTab.
    /// </summary>
    public void OnSuccessGetReward(int iResult, int nParam)
    {
        if (iResult == 0)
        {
            if (nParam == 1)
            {
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveMail")); // 지급되었습니다 메일확인
            }
            else if (nParam == 2)
            {
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveMail")); // 지급되었습니다 메일확인
            }
            else if (nParam == 3)
            {
                string strMSG = string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage(34),// [nd]에 대한 최종포상이 완료되었습니다
                    string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "step"), (int)m_eCurTab + 1));
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(strMSG);
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveMail"));// 지급되었습니다 메일확인

            }
            else if (nParam == 4)
            {
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveMail")); // 지급되었습니다 메일확인
            }
            else if (nParam == 5)
            {
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveMail")); // 지급되었습니다 메일확인
            }
            else if (nParam == 6)
            {
                string strMSG = string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage(34),// [nd]에 대한 최종포상이 완료되었습니다
                ILSSingleton<ILSDataManager>.inst.GetString("label", "event"));
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(strMSG);
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveMail"));// 지급되었습니다 메일확인
            }
        }

        m_bJustPropertyChanged = true;
    }

    /// <summary>
    /// Does nothing if the selected ID is not in the table. It fills opponent params: 0 with the
    /// ID, 8 with the level, and 1 with the name keyed by ID % 1000.
    /// </summary>
    public void SetOpponentTeam(CMatchAddStatsList cAddStatsList)
    {
        sDataArcade data;
        bool found = ILSSingleton<ILSDataManager>.inst.m_mapArcade.TryGetValue(m_iSelectedItem, out data);
        if(found)
        {
            CClubInfo cClubInfo = new CClubInfo();
            cClubInfo.param[0] = string.Format("{0}", m_iSelectedItem);
            cClubInfo.param[8] = string.Format("{0}", data.iLevel);
            cClubInfo.param[1] = ILSSingleton<ILSDataManager>.inst.GetString("player", data.iID % 1000);

            // Unity's integer Random.Range excludes its upper bound, so these give 5 to 8, 9 to 10
            // and 7 to 8, or "0" when randomness is off.
            cClubInfo.param[37] = ILSLiveManager.m_bArcadeNoRandom ? "0" : string.Format("{0}", UnityEngine.Random.Range(5, 9));
            cClubInfo.param[38] = ILSLiveManager.m_bArcadeNoRandom ? "0" : string.Format("{0}", UnityEngine.Random.Range(9, 11));
            cClubInfo.param[39] = ILSLiveManager.m_bArcadeNoRandom ? "0" : string.Format("{0}", UnityEngine.Random.Range(7, 9));

            // With randomness off, Range(0, 0) returns 0; otherwise each bonus is 0 to 4.
            int nBonus1 = UnityEngine.Random.Range(0, ILSLiveManager.m_bArcadeNoRandom ? 0 : 5);
            int nBonus2 = UnityEngine.Random.Range(0, ILSLiveManager.m_bArcadeNoRandom ? 0 : 5);

            cClubInfo.param[35] = string.Format("{0}", nBonus1);
            cClubInfo.param[36] = string.Format("{0}", nBonus2);

            cClubInfo.param[32] = string.Format("{0}", ILSSingleton<ILSEmblemManager>.inst.MakeRandomEmblemParam());
            cClubInfo.param[33] = string.Format("{0}", ILSSingleton<ILSUniformManager>.inst.MakeRandomUniformParam());

            Debug.Log(string.Format("m_iSelectedItem {0}", m_iSelectedItem));
          
            // Experience depends on the ID's thousands: below 2000 gives 45, below 3000 gives 65,
            // and anything higher gives 100. For example 2007 gives 65, and Event-range IDs get
            // 100.
            int nExp = 100;
            if (m_iSelectedItem / 1000 < 2)
            {
                nExp = 45;
            }
            else if (m_iSelectedItem / 1000 < 3)
            {
                nExp = 65;
            }
            else
                nExp = 100;

            cClubInfo.param[29] = string.Format("{0}", nExp);

            // The event flag is set before live mode starts.
            ILSLiveManager.m_bArcadeEvent = m_eCurTab == eTab.Event ? true : false;
            StartCoroutine(ILSSingleton<ILSLiveManager>.inst.BeginLiveMode(eILSMatchType.Arcade, cAddStatsList, cClubInfo, null));

            // Each automatic match uses one auto-match request and lowers the shared remaining
            // count by one.
            if (ILSSingleton<ILSLiveManager>.inst.IsAutoEnable())
            {
                ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingAutoMatch();
                ILSCtrlPopupAutorun.m_limitCnt--;
            }
            ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5015);
        }
    }

    void OnClickStart()
    {
        StartCoroutine("CheckMacroAndStart");
    }

    /// <summary>
    /// When a macro check is required, it waits frame by frame until the check finishes, then shows
    /// the start confirmation (handle 0) with the required points and 5.
    /// </summary>
    public IEnumerator CheckMacroAndStart()
    {
        if (ILSSingleton<ILSDataManager>.inst.CheckingMacro())
        {
            ILSCtrlPopupCheckMacro popup = (ILSCtrlPopupCheckMacro)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCheckMacro);
            popup.SetPopup();
            while (ILSDataManager.m_bMacroChecking)
            {
                yield return null;
            }
        }
        m_iFinalMP = (m_eCurTab == eTab.Event ? 5 : 5 + (int)m_eCurTab);
        ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("startMatch"), m_iFinalMP, 5));
    }

    /// <summary>
    /// Needs inventory item 102 in stock to open the autorun popup, passing this panel's object to
    /// it; otherwise it shows a message.
    /// </summary>
    void OnClickAutoMatchStart()
    {
        m_iFinalMP = (m_eCurTab == eTab.Event ? 5 : 5 + (int)m_eCurTab);
        if (ILSSingleton<ILSClubManager>.inst.GetInvenCount(102) > 0)
        {
            ILSCtrlPopupAutorun ctrl = (ILSCtrlPopupAutorun)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupAutorun);
            ctrl.SetPopupAutorun(gameObject);
        }
        else
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("notEnoughAuto"));
        }
    }

    /// <summary>
    /// Waits three seconds of frame time and stops if auto play is turned off during the wait. It
    /// then repeats the start checks without popups: missing match points uses an item or ends auto
    /// play, and condition below 5 uses an item if one is available. Otherwise the match proceeds
    /// while m_limitCnt is above 0, and auto play ends when it reaches 0.
    /// </summary>
    private IEnumerator BeginAutoProcess()
    {
        float fTime = 0f;
        while(fTime < 3f)
        {
            if(!ILSSingleton<ILSLiveManager>.inst.IsAutoEnable())
            { yield break; }
            fTime += Time.deltaTime;
            yield return null;
        }

        if (ILSSingleton<ILSClubManager>.inst.GetClubMatchPoint() < m_iFinalMP)
        {
            if (ILSSingleton<ILSClubManager>.inst.GetClubMatchPointCount() > 0)
            {
                ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingMatchPoints();
            }
            else
            {
                ILSSingleton<ILSLiveManager>.inst.SetAutoEnable(false);
                ILSSingleton<ILSCtrlManager>.inst.ActivePopup(103, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughMP"));
            }
        }
        else if (ILSSingleton<ILSClubManager>.inst.GetClubConditionPoint() < 5)
        {
            if (ILSSingleton<ILSClubManager>.inst.GetClubConditionPointCount() > 0)
            {
                ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingConditions();
            }
            else if (ILSCtrlPopupAutorun.m_limitCnt > 0)
            {
                ILSSingleton<ILSWebServer>.inst.RequestWebServerArcadeMatchTeamInfo(m_iSelectedItem);
            }
            else
            {
                ILSSingleton<ILSLiveManager>.inst.SetAutoEnable(false);
                ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("endAutorun"));
            }
        }
        else if (ILSCtrlPopupAutorun.m_limitCnt > 0)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerArcadeMatchTeamInfo(m_iSelectedItem);
        }
        else
        {
            ILSSingleton<ILSLiveManager>.inst.SetAutoEnable(false);
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("endAutorun"));
        }
    }

    /// <summary>
    /// Handle 0 is the start confirmation: it checks match points first, then condition. Handles 1
    /// and 2 spend a match point or condition item. Handle 3 starts despite low condition. Handle
    /// 10 turns auto play on and then runs the same checks. Any path that sets startMatch requests
    /// the opponent team for the selected ID.
    /// </summary>
    void OnPopupOK(int handle)
    {
        bool startMatch = false;
        if (handle == 0)
        {
            if (ILSSingleton<ILSClubManager>.inst.GetClubMatchPoint() < m_iFinalMP)
            {
                // Wraps the item name in an NGUI colour tag for the popup text.
                string strMP = string.Format("[30b7e3]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("item", "40005"));
                if (ILSSingleton<ILSClubManager>.inst.GetClubMatchPointCount() > 0)
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActivePopup(1, gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("usingItem"), strMP));
                }
                else
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActivePopup(103, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughMP"));
                }
            }
            else if (ILSSingleton<ILSClubManager>.inst.GetClubConditionPoint() < 5)
            {
                string strCP = string.Format("[b3e330]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("item", "40006"));
                if (ILSSingleton<ILSClubManager>.inst.GetClubConditionPointCount() > 0)
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActivePopup(2, gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("usingItem"), strCP));
                }
                else
                {
                    ILSSingleton<ILSCtrlManager>.inst.ActivePopup(3, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughCP"));
                }
            }
            else
            {
                startMatch = true;
            }

        }
        else if (handle == 1)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingMatchPoints();
        }
        else if (handle == 2)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingConditions();
        }
        else if (handle == 3)
        {
            startMatch = true;
        }
        else if (handle == 10)
        {
            ILSSingleton<ILSLiveManager>.inst.SetAutoEnable(true);
            
            // Unlike handle 0, a shortage of condition items here still starts the match without
            // asking.
            if (ILSSingleton<ILSClubManager>.inst.GetClubMatchPoint() < m_iFinalMP)
            {
                if (ILSSingleton<ILSClubManager>.inst.GetClubMatchPointCount() > 0)
                {
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingMatchPoints();
                }
                else
                {
                    ILSSingleton<ILSLiveManager>.inst.SetAutoEnable(false);
                    ILSSingleton<ILSCtrlManager>.inst.ActivePopup(103, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughMP"));
                }
            }
            else if (ILSSingleton<ILSClubManager>.inst.GetClubConditionPoint() < 5)
            {
                if (ILSSingleton<ILSClubManager>.inst.GetClubConditionPointCount() > 0)
                {
                    ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingConditions();
                }
                else
                {
                    startMatch = true;
                }
            }
            else
            {
                startMatch = true;
            }
        }

        

        if(startMatch)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerArcadeMatchTeamInfo(m_iSelectedItem);
        }

    }

    /// <summary>
    /// Declining the condition item offer (handle 2) leads to the popup with handle 3, and
    /// accepting that starts the match anyway.
    /// </summary>
    void OnPopupCancel(int handle)
    {
        if (handle == 2)
        {
            ILSSingleton<ILSCtrlManager>.inst.ActivePopup(3, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughCP"));
        }
    }

    /// <summary>
    /// Runs only while auto play is on; it starts BeginAutoProcess again and its three second wait.
    /// </summary>
    public void RestartAutoMatch()
    {
        if (ILSSingleton<ILSLiveManager>.inst.IsAutoEnable())
        { 
            StopCoroutine(BeginAutoProcess());
            StartCoroutine(BeginAutoProcess());
        }
    }
}
