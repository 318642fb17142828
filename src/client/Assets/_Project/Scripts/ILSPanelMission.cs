/*
 * Drives a three-tab mission list (daily, achievement, tutorial) from server lists whose entries
 * carry string params. OnSetList decodes each list, looks up mission data, sets each tab's badge
 * icon and, on a render pass, hands every known mission to SetMissionData, which adds or updates a
 * row if the mission belongs to the current tab. m_eCurTab decides which list a render uses.
 * m_bJustPropertyChanged, set after a reward is claimed, makes the next render update existing
 * rows in place rather than delete and rebuild them, and each render clears it again.
 */
using UnityEngine;

public class ILSPanelMission : ILSPanel
{
    public enum eTab { Daily, Achieve, Tutorial, Num };

    /// <summary>
    /// Template row, cloned by m_ctrlView.AddItem and kept inactive itself.
    /// </summary>
    public ILSCtrlItemMission   m_pfItem;
    public ILSCtrlList          m_ctrlView;
    public ILSCtrlTabButton     m_tabTutorial;
    /// <summary>
    /// Badge icons by tab: 0 daily, 1 achievement, 2 tutorial. The alarm check at the end of
    /// OnSetList reads all three.
    /// </summary>
    public GameObject[]         m_tabIcon;

    /// <summary>
    /// True between a successful reward and the next OnSetList: rows are then found and updated
    /// rather than deleted and re-added.
    /// </summary>
    private bool            m_bJustPropertyChanged = false;
    public  eTab            m_eCurTab;

    #region SYS.Function
    protected override void Awake()
    {
        base.Awake();
        m_pfItem.gameObject.SetActive(false);
        m_eCurTab = eTab.Daily;
    }

    /// <summary>
    /// First pass (bCheck true) walks all three lists only to set badges, without touching rows;
    /// second pass renders rows from the daily list alone.
    /// </summary>
    public void SetMissionListAll(object cDailyList, object cAchieveList, object cTutorialList)
    {
        OnSetList(true, cDailyList, cAchieveList, cTutorialList);
        OnSetList(false, cDailyList, null, null);
    }

    public void SetMissionList(object cMission)
    {
        // Exactly one slot gets the list, the one matching m_eCurTab, so OnSetList reads only that
        // list.
        object achieve = m_eCurTab == eTab.Achieve ? cMission : null;
        object daily = m_eCurTab == eTab.Daily ? cMission : null;
        object tutorial = m_eCurTab == eTab.Tutorial ? cMission : null;
        OnSetList(false, daily, achieve, tutorial);
    }

    private void SetMissionData(sDataMission data, int iCount, bool bComplete)
    {
        eTab tab = eTab.Daily;

        // The thousands digit selects the mission group, e.g. ID 3005 gives 3005 / 1000 - 1 = 2,
        // which is compared with the group enum; any group other than those tested falls to the
        // daily tab.
        int iGroup = data.iID / 1000 - 1;
        if (iGroup == (int)eILSMSGMissionGroup.Achieve ||
            iGroup == (int)eILSMSGMissionGroup.Challenge ||
            iGroup == (int)eILSMSGMissionGroup.Period)
        {
            tab = eTab.Achieve;
        }
        else if (iGroup == (int)eILSMSGMissionGroup.Tutorial)
        {
            tab = eTab.Tutorial;
        }

        // Missions of other tabs are ignored, so only the visible tab's rows change.
        if (tab == m_eCurTab)
        {
            if (m_bJustPropertyChanged == false)
            {
                GameObject goItem = m_ctrlView.AddItem(m_pfItem.gameObject);
                // Rows are named by mission ID; the achievement update branch below keeps that
                // name in step with the ID.
                goItem.name = string.Format("{0}", data.iID);

                ILSCtrlItemMission item = goItem.gameObject.GetComponent<ILSCtrlItemMission>();
                item.SetData(data, iCount, bComplete);

                UIDragScrollView drag = goItem.gameObject.GetComponent<UIDragScrollView>();
                drag.scrollView = m_ctrlView.GetGridRoot().parent.gameObject.GetComponent<UIScrollView>();

                // Completed daily and tutorial rows are hidden; achievement rows stay visible when
                // complete.
                if (tab != eTab.Achieve) goItem.gameObject.SetActive(!bComplete);
            }
            else
            {
                GameObject findItem = m_ctrlView.GetListItem(data.iID);

                if (tab != eTab.Achieve)
                {
                    ILSCtrlItemMission item = findItem.gameObject.GetComponent<ILSCtrlItemMission>();
                    item.SetData(data, iCount, bComplete);
                    findItem.gameObject.SetActive(!bComplete);
                }
                else
                {
                    // An achievement chain advances to the next ID after a claim, so the existing
                    // row still carries the previous one, e.g. after 2101 is claimed the list
                    // reports 2102, lookup of 2102 fails, row 2101 is found and renamed 2102.
                    if (findItem == null)
                    {
                        findItem = m_ctrlView.GetListItem(data.iID - 1);
                        if (findItem) findItem.name = string.Format("{0}", data.iID);
                    }

                    if (findItem)
                    {
                        ILSCtrlItemMission item = findItem.gameObject.GetComponent<ILSCtrlItemMission>();
                        item.SetData(data, iCount, bComplete);
                    }
                }
            }
        }
    }

    private void OnSetList(bool bCheck, object cDailyList, object cAchieveList, object cTutorialList)
    {
        // A badge-only pass keeps rows; a refresh after a reward keeps them to update in place.
        if (bCheck == false && m_bJustPropertyChanged == false)
        {
            m_ctrlView.DeleteAllItem();
        }

        if (m_eCurTab == eTab.Daily || bCheck == true)
        {
            CMissionDailyList cMissionList = (CMissionDailyList)cDailyList;

            int iCount = 0;
            int iCompleteCount = 0;
            bool bDailyIcon = false;

            for (int i = 0; i < cMissionList.nCount; ++i)
            {
                // Daily params: mission ID, current count, claimed flag (nonzero means claimed).
                string[] param = cMissionList.cMissionDaily[i].param;

                int iID = System.Convert.ToInt32(param[0]);
                int iCurrentCount = System.Convert.ToInt32(param[1]);
                bool bComplete = System.Convert.ToInt32(param[2]) == 0 ? false : true;

                sDataMission mission = ILSSingleton<ILSDataManager>.inst.GetMission(iID);
                // The badge shows when a mission has reached its target count but is not yet
                // claimed.
                if (mission.iCount <= iCurrentCount)
                {
                    bDailyIcon = bComplete ? bDailyIcon : true;
                }

                // A mission whose data lookup returns ID 0 is skipped and not counted toward the
                // all-claimed total.
                if (mission.iID != 0)
                {
                    ++iCount;

                    if (bCheck == false)
                    {
                        SetMissionData(mission, iCurrentCount, bComplete);
                    }

                    if (bComplete == true)
                    {
                        ++iCompleteCount;
                    }
                }
            }

            // Every counted daily mission is claimed.
            if (iCount == iCompleteCount)
            {
                ILSSingleton<ILSGPGSManager>.inst.AchievementComplete(eILSGPGSAchievement.Achievement11);
            }

            m_tabIcon[0].gameObject.SetActive(bDailyIcon);
                
        }

        if (m_eCurTab == eTab.Achieve || bCheck == true)
        {
            CMissionList cMissionList = (CMissionList)cAchieveList;

            bool bAchieveIcon = false;

            for (int i = 0; i < cMissionList.nCount; ++i)
            {
                // Achievement params: an ID within a chain, current count, and the last completed
                // ID in that chain (0 if none).
                string[] param = cMissionList.cMission[i].param;

                int iID = System.Convert.ToInt32(param[0]);
                // Rounds down to the chain's first ID, e.g. 2137 gives 2100.
                int iMasterID = (iID / 100) * 100;
                int iCurrentCount = System.Convert.ToInt32(param[1]);
                int iCompleteID = System.Convert.ToInt32(param[2]);

                // Chain unfinished: show the next step, e.g. completed 2102 gives 2103, or 2100
                // for ID 2137 when nothing is completed yet, as an unclaimed row.
                if (iCompleteID != iID)
                {
                    int iCheckID = iCompleteID + 1;
                    if (iCompleteID == 0) iCheckID = iMasterID; 
                    sDataMission mission = ILSSingleton<ILSDataManager>.inst.GetMission(iCheckID);

                    if (mission.iID != 0 && bCheck == false)
                    {
                        SetMissionData(mission, iCurrentCount, false);
                    }

                    if (mission.iCount <= iCurrentCount)
                    {
                        bAchieveIcon = true;
                    }
                }
                else
                {
                    // Chain finished: the last completed mission is shown as claimed and never
                    // raises the badge.
                    sDataMission mission = ILSSingleton<ILSDataManager>.inst.GetMission(iCompleteID);

                    if (mission.iID != 0 && bCheck == false)
                    {
                        SetMissionData(mission, iCurrentCount, true);
                    }
                }
            }

            m_tabIcon[1].gameObject.SetActive(bAchieveIcon);
        }

        if (m_eCurTab == eTab.Tutorial || bCheck == true)
        {
            CMissionTutorialList cMissionList = (CMissionTutorialList)cTutorialList;

            int iCount = 0;
            int iCompleteCount = 0;
            bool bTutorialIcon = false;

            for (int i = 0; i < cMissionList.nCount; ++i)
            {
                string[] param = cMissionList.cMissionTutorial[i].param;

                int iID = System.Convert.ToInt32(param[0]);
                int iCurrentCount = System.Convert.ToInt32(param[1]);
                bool bComplete = System.Convert.ToInt32(param[2]) == 0 ? false : true;
                // A tutorial counts as ready to claim when its count is 1 and it is unclaimed.
                if (iCurrentCount == 1 && bComplete == false) bTutorialIcon = true;

                sDataMission mission = ILSSingleton<ILSDataManager>.inst.GetMission(iID);
                if (mission.iID != 0)
                {
                    ++iCount;

                    if (bCheck == false)
                    {
                        SetMissionData(mission, iCurrentCount, bComplete);
                    }

                    if (bComplete == true)
                    {
                        ++iCompleteCount;
                    }
                }
            }

            if (iCount == iCompleteCount)
            {
                ILSSingleton<ILSGPGSManager>.inst.AchievementComplete(eILSGPGSAchievement.Achievement10);
            }

            m_tabIcon[2].gameObject.SetActive(bTutorialIcon);
            // The tutorial tab stays enabled only while some known tutorial remains unclaimed.
            m_tabTutorial.SetEnable((iCount != iCompleteCount));
        }

        // In-place updates only refresh rows; a rebuild must re-lay out the grid.
        if (m_bJustPropertyChanged == true)
        {
            m_ctrlView.RefreshAllItem();
        }
        else
        {
            ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
        }
        // Cleared here so the next list arrival rebuilds unless another reward sets it again.
        m_bJustPropertyChanged = false;

        bool bCheckAlarm = true;
        // bCheckAlarm ends false if any of the three badges is active; the club mission alarm is
        // updated only when none are.
        for (int i = 0; i < 3; ++i) bCheckAlarm = m_tabIcon[i].gameObject.active == true ? false : bCheckAlarm;
        if (bCheckAlarm == true) ILSSingleton<ILSClubManager>.inst.UpdateMyAlarm(eILSMSGMyClubAlarm.Mission);
    }

    protected override void OnUpdatePanel()
    {
        // Runs once per initialisation: resets to the daily tab and asks for all mission lists.
        if( m_bInit == true )
        {
            m_eCurTab = eTab.Daily;

            // Toggle Button Set
            ILSPanel.InitToggle();

            ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionAllList();

            m_bInit = false;
        }
    }

    private void OnClickTab(int idx)
    {
        // Set before the request, since SetMissionList routes an incoming list by m_eCurTab.
        m_eCurTab = (eTab)idx;

        if( (int)eTab.Daily == idx )
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionDailyList();
        }
        else if( (int)eTab.Achieve == idx )
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionList();
        }
        else if (((int)eTab.Tutorial) == idx)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialList();
        }
    }

    /// <summary>
    /// idx is a mission ID; its group is derived as in SetMissionData to pick the matching
    /// completion request.
    /// </summary>
    private void OnClickReward(int idx)
    {
        eTab eListTab = eTab.Daily;

        int iGroup = idx / 1000 - 1;
        if (iGroup == (int)eILSMSGMissionGroup.Achieve ||
            iGroup == (int)eILSMSGMissionGroup.Challenge ||
            iGroup == (int)eILSMSGMissionGroup.Period)
        {
            eListTab = eTab.Achieve;
        }
        else if (iGroup == (int)eILSMSGMissionGroup.Tutorial)
        {
            eListTab = eTab.Tutorial;
        }
        Debug.Log(string.Format("{0}", iGroup));
        if (eListTab == eTab.Daily) ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionDailyComplete(idx);
        else if (eListTab == eTab.Achieve) ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionComplete(idx);
        else if (eListTab == eTab.Tutorial) ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialComplete(idx);
    }

    public void OnSuccessReward(int iResult)
    {
        ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveMail"));
        // Makes the next list render update existing rows in place.
        m_bJustPropertyChanged = true;
    }
    #endregion
}
