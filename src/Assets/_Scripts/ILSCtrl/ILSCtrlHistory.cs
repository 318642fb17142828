/*
 * Lists a club's season history under three tabs. Tabs 0 and 1 request data from the web server,
 * and the replies come back through SetDreamLeagueSeasonList and SetWorldRankingSeasonList. Those
 * rebuild the list in a coroutine, but only if that tab is still selected. Tab 2 clears the list
 * and shows the separate tournament view.
 */
using UnityEngine;
using System.Collections;

public class ILSCtrlHistory : ILSCtrl
{
    public ILSCtrlItemHistory m_prefabWorldRaking;
    public ILSCtrlItemHistory m_prefabDreamLeague;
    public ILSCtrlList m_ctrlViewHistory;
    public GameObject m_objZeroHistory;
    /// <summary>
    /// The selected tab, 0, 1 or 2, which UpdateControl and both list setters read.
    /// </summary>
    int m_curTab = 0;
    public GameObject m_objTourHistory;

    /// <summary>
    /// The row templates are hidden so that only the cloned rows show.
    /// </summary>
    void Awake()
    {
        m_prefabWorldRaking.gameObject.SetActive(false);
        m_prefabDreamLeague.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rows are cleared whenever the panel is hidden, so reopening starts from an empty list.
    /// </summary>
    void OnDisable()
    {
        m_ctrlViewHistory.DeleteAllItem();
    }

    /// <summary>
    /// A refresh re-runs the current tab, which sends a new request for tabs 0 and 1.
    /// </summary>
    protected override void UpdateControl()
    {
        OnClickHitoryTab(m_curTab);
    }

    void OnClickHitoryTab(int idx)
    {
        m_curTab = idx;
        m_objTourHistory.gameObject.SetActive(false);

        //꿈리그
        if (idx == 0)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerDreamLeagueSeasonHistory();
        }
        //월드랭킹
        else if (idx == 1)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerWorldRankingSeasonHistory();
        }
        //토너먼트
        else if (idx == 2)
        {
            if (m_ctrlViewHistory.GetChildCount() > 0)
            {
                m_ctrlViewHistory.DeleteAllItem();
            }
            m_objZeroHistory.SetActive(false);
            m_objTourHistory.gameObject.SetActive(true);
        }
    }

    public void SetDreamLeagueSeasonList(CDreamLeagueSeasonHistoryList list)
    {
        // A reply for a tab the user has already left is dropped.
        if (m_curTab == 0)
            StartCoroutine(OnSetListItem(list));
    }

    public void SetWorldRankingSeasonList(CWorldRankingSeasonHistoryList list)
    {
        if (m_curTab == 1)
            StartCoroutine(OnSetListItem(list));
    }

    private IEnumerator OnSetListItem(object objectList)
    {
        // Deletes once per frame until the list reports no children, so new rows are never mixed
        // with old ones. The tab and list type are then checked again, because the tab can change
        // during the wait.
        while (m_ctrlViewHistory.GetChildCount() > 0)
        {
            m_ctrlViewHistory.DeleteAllItem();

            yield return null;
        }

        //꿈리그
        if (m_curTab == 0 && objectList is CDreamLeagueSeasonHistoryList)
        {
            CDreamLeagueSeasonHistoryList list = (CDreamLeagueSeasonHistoryList)objectList;
            m_ctrlViewHistory.BeginAdd();
            for (int i = 0; i < list.nCount; i++)
            {
                CDreamLeagueSeasonHistory data = list.cDreamLeagueSeasonHistory[i];
                GameObject clone = m_ctrlViewHistory.Adding(m_prefabDreamLeague.gameObject);
                // Rows are named by their index: 0, 1, 2 and so on.
                clone.name = string.Format("{0}", i);

                ILSCtrlItemHistory itemHistory = clone.GetComponent<ILSCtrlItemHistory>();

                itemHistory.SetDataDreamLeague(data);
            }
            m_ctrlViewHistory.EndAdd();
            // The empty marker shows only when the reply has no entries.
            m_objZeroHistory.SetActive((list.nCount == 0) ? true : false);

        }
        //월드랭킹
        else if (m_curTab == 1 && objectList is CWorldRankingSeasonHistoryList)
        {
            CWorldRankingSeasonHistoryList list = (CWorldRankingSeasonHistoryList)objectList;
            m_ctrlViewHistory.BeginAdd();
            for (int i = 0; i < list.nCount; i++)
            {
                CWorldRankingSeasonHistory data = list.cWorldRankingSeasonHistory[i];
                GameObject clone = m_ctrlViewHistory.Adding(m_prefabWorldRaking.gameObject);
                clone.name = string.Format("{0}", i);

                ILSCtrlItemHistory itemHistory = clone.GetComponent<ILSCtrlItemHistory>();

                itemHistory.SetDataRanking(data);
            }
            m_ctrlViewHistory.EndAdd();
            m_objZeroHistory.SetActive((list.nCount == 0) ? true : false);
        }
        // The grid is rearranged even when neither branch ran.
        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlViewHistory.m_grid, true);
    }
}
