/*
 * Fills the home screen's two lists: a long view for event rows, the bingo row and notice rows,
 * and a small view for buff rows. Each Set or Add method first looks up a row by its name, which
 * is a numeric key or the notice text. It clones the matching hidden template only when no row has
 * that name, so repeated calls refresh rows in place instead of duplicating them. Every method
 * re-arranges the grid it touched. Awake hides the templates and the using-item rows, so these
 * fields must be assigned in the scene.
 */
using UnityEngine;
using System;

using ILoveSoccer;

public class ILSCtrlHomeListItem : ILSCtrl {

    /// <summary>
    /// Rows here are found by name, so event keys, the bingo row's key 0 and notice texts all share
    /// one name space.
    /// </summary>
    public ILSCtrlList m_ctrlLongView;
    /// <summary>
    /// Event buffs are keyed by their first param and association buffs by 10001 to 10005.
    /// </summary>
    public ILSCtrlList m_ctrlSmallView;

    /// <summary>
    /// Templates are cloned by AddItem and stay inactive themselves.
    /// </summary>
    public ILSCtrlEventItemInfo m_ctrlEventItemPref;
    public ILSCtrlNoticesItem m_ctrlNoticesPref;
    /// <summary>
    /// SetUsingItem writes slots 0, 1 and 2, so the array needs at least three entries.
    /// </summary>
    public ILSCtrlUsingItemInfo[] m_ctrlUsingItem;
    public ILSCtrlEventBuff m_prepBuffInfo;

	void Awake () {
		m_ctrlEventItemPref.gameObject.SetActive(false);
        m_ctrlNoticesPref.gameObject.SetActive(false);
        for (int i=0; i<m_ctrlUsingItem.Length; ++i)
            m_ctrlUsingItem[i].gameObject.SetActive(false);
        m_prepBuffInfo.gameObject.SetActive(false);
	}

    public void SetUsingItem()
    {
        // Each slot is bound to a fixed club-info kind in slot order.
        m_ctrlUsingItem[0].SetUsingItemInfo((int)eILSMSGClubInfo.SubscriptionDay);
        m_ctrlUsingItem[1].SetUsingItemInfo((int)eILSMSGClubInfo.AddExpItem);
        m_ctrlUsingItem[2].SetUsingItemInfo((int)eILSMSGClubInfo.QuickViewItem);

        ILSGridController.ArrangeGrid(m_ctrlLongView.m_grid, true);
    }

    /// <summary>
    /// Hides every existing small-view row first, association-buff rows included, before applying
    /// the list. Only nCount entries are read, not the array length.
    /// </summary>
    public void SetEventBuffInfo(CBuffEventInfoList cBuffList)
    {
        for (int i = 0; i < m_ctrlSmallView.GetChildCount(); ++i )
        {
            m_ctrlSmallView.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < cBuffList.nCount; ++i)
        {
            CBuffEventInfo cBuffEventInfo = cBuffList.cBuffEventInfo[i];
            // The first param is the row key. A row with that name is reused; otherwise one is
            // cloned from the buff template and named with the key.
            int nIndex = Convert.ToInt32(cBuffEventInfo.param[0]);

            GameObject obj = m_ctrlSmallView.GetListItem(nIndex);
            if (null == obj)
            {
                obj = m_ctrlSmallView.AddItem(m_prepBuffInfo.gameObject);
                obj.name = string.Format("{0}", nIndex);
            }
            ILSCtrlEventBuff ctrlBuffInfo = obj.GetComponent<ILSCtrlEventBuff>();
            ctrlBuffInfo.SetEventBuffData(cBuffEventInfo);
        }
        ILSGridController.ArrangeGrid(m_ctrlSmallView.m_grid, true);
    }

    /// <summary>
    /// Reads five ability pairs from the club manager's association building info. Slot i takes its
    /// type from param[4+2i] and its value from param[5+2i]. For example, i=2 reads params 8 and 9
    /// and keys its row 10003. A pair with value 0 is skipped, which leaves any earlier row for
    /// that key untouched.
    /// </summary>
    public void SetAssosiationBuffInfo()
    {
        //연맹버프
        for (int i = 0; i < 5; ++i)
        {
            int indexPram = 4 + i * 2;
            int nIndex = i + 1 + 10000;
            int nAbilType = Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.cAssociationBuildingInfo.param[indexPram]);
            int nAbilValue = Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.cAssociationBuildingInfo.param[indexPram+1]);
            if (nAbilValue == 0)
                continue;

            GameObject obj = m_ctrlSmallView.GetListItem(nIndex);
            if (null == obj)
            {
                obj = m_ctrlSmallView.AddItem(m_prepBuffInfo.gameObject);
                obj.name = string.Format("{0}", nIndex);
            }
            ILSCtrlEventBuff ctrlBuffInfo = obj.GetComponent<ILSCtrlEventBuff>();
            ctrlBuffInfo.SetAssosiationBuffData(nIndex, nAbilType, nAbilValue);
        }
        ILSGridController.ArrangeGrid(m_ctrlSmallView.m_grid, true);
    }

    /// <summary>
    /// Walks the club manager's events from last to first and upserts one row per event, keyed by
    /// param[0]. When the list is null or empty it returns without touching the grid, so rows from
    /// an earlier call stay as they were.
    /// </summary>
    public void SetEventInfo()
    {
        if (null == ILSSingleton<ILSClubManager>.inst.m_listEvent || ILSSingleton<ILSClubManager>.inst.m_listEvent.Count == 0)
            return;
        for (int i = ILSSingleton<ILSClubManager>.inst.m_listEvent.Count - 1; i >= 0; i--)
        {
            CEvent cEvent = ILSSingleton<ILSClubManager>.inst.m_listEvent[i];
            int nIndex = Convert.ToInt32(cEvent.param[0]);
            int nWait = Convert.ToInt32(cEvent.param[1]);

            GameObject obj = m_ctrlLongView.GetListItem(nIndex);
            if (null == obj)
            {
                obj = m_ctrlLongView.AddItem(m_ctrlEventItemPref.gameObject);
                obj.name = string.Format("{0}", nIndex);
            }
            ILSCtrlEventItemInfo ctrlEventInfo = obj.GetComponent<ILSCtrlEventItemInfo>();
            ctrlEventInfo.SetData(cEvent);
            // param[1] equal to 1 shows the row; any other value hides it.
            ctrlEventInfo.gameObject.SetActive(nWait == 1 ? true : false);


        }
        ILSGridController.ArrangeGrid(m_ctrlLongView.m_grid, true);
    }

    /// <summary>
    /// The bingo entry always uses row key 0, and param[0] equal to 1 shows it.
    /// </summary>
    public void SetEventBingoInfo(CBingoInfo cBingoInfo)
    {
        int nWait = Convert.ToInt32(cBingoInfo.param[0]);

        GameObject obj = m_ctrlLongView.GetListItem(0);
        if (null == obj)
        {
            obj = m_ctrlLongView.AddItem(m_ctrlEventItemPref.gameObject);
            obj.name = string.Format("{0}", 0);
        }
        ILSCtrlEventItemInfo ctrlEventInfo = obj.GetComponent<ILSCtrlEventItemInfo>();
        ctrlEventInfo.SetData(cBingoInfo);
        ctrlEventInfo.gameObject.SetActive(nWait == 1 ? true : false);

        ILSGridController.ArrangeGrid(m_ctrlLongView.m_grid, true);
    }

    /// <summary>
    /// A notice row is created and initialised only the first time its text is seen. A later call
    /// with the same text just re-shows that row and ignores a different tabIndex.
    /// </summary>
    public void AddNotices(string szNotices, int tabIndex)
    {
        GameObject obj = m_ctrlLongView.GetListItem(szNotices);
        if (null == obj)
        {
            obj = m_ctrlLongView.AddItem(m_ctrlNoticesPref.gameObject);
            obj.name = szNotices;
            ILSCtrlNoticesItem noticesItem = obj.GetComponent<ILSCtrlNoticesItem>();
            noticesItem.SetNoticesData(m_ctrlLongView, tabIndex, szNotices);
        }
        obj.SetActive(true);
        ILSGridController.ArrangeGrid(m_ctrlLongView.m_grid, true);
    }

    /// <summary>
    /// The row is hidden rather than deleted, so a later AddNotices with the same text shows it
    /// again without re-initialising it. Unknown text does nothing.
    /// </summary>
    public void RemoveNotices(string szNotices)
    {
        GameObject obj = m_ctrlLongView.GetListItem(szNotices);
        if (obj)
        {
            obj.SetActive(false);
            ILSGridController.ArrangeGrid(m_ctrlLongView.m_grid, true);
        }
    }

}
