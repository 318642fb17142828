/*
 * Shows an inventory tab and an event tab. Choosing a tab requests its data from the web server,
 * and OnSetInvenItem or OnSetEventItem rebuilds that view from the club manager's lists.
 * UpdateControl re-issues the request for the current tab. Both fill methods return early when the
 * object is inactive or the list is null or empty, which leaves earlier rows in place. Otherwise
 * they delete every row and rebuild it.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlInventory : ILSCtrl {

	public ILSCtrlList m_ctrlEventView;
	public ILSCtrlList m_ctrlItemView;

	public ILSCtrlEventItemInfo m_ctrlEventItem_pref;
    public ILSCtrlEventItemInfo m_ctrlInvenItem_pref;

	/// <summary>
	/// 0 is inventory and 1 is events; other values send no request. It defaults to 0, so the first
	/// UpdateControl asks for inventory.
	/// </summary>
	private int	m_curTab;


    protected override void UpdateControl()
	{
        OnClickInvenTab(m_curTab);

	}

	private void OnClickInvenTab(int index)
	{
		m_curTab = index;
		if ( m_curTab == 0)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerInventoryItemList(0);
		}
		else if (m_curTab == 1)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerEventInfo();
		}
	}


	public void OnSetEventItem()
	{
        if (!gameObject.active)
            return;
		if ( null==ILSSingleton<ILSClubManager>.inst.m_listEvent || ILSSingleton<ILSClubManager>.inst.m_listEvent.Count == 0)
			return;


		m_ctrlEventView.DeleteAllItem();

		// Iterating from the end lists events in reverse list order.
		for (int i = ILSSingleton<ILSClubManager>.inst.m_listEvent.Count - 1; i >= 0; i--)
		{
			CEvent cEvent = ILSSingleton<ILSClubManager>.inst.m_listEvent[i];
			int nIndex = System.Convert.ToInt32(cEvent.param[0]);


			GameObject obj = m_ctrlEventView.AddItem(m_ctrlEventItem_pref.gameObject);
			obj.name = string.Format("{0}", nIndex);
			obj.SetActive(true);

			ILSCtrlEventItemInfo ctrlEventInfo = obj.GetComponent<ILSCtrlEventItemInfo>();
			ctrlEventInfo.SetEventData(cEvent);

		}
        ILSGridController.ArrangeGrid(m_ctrlEventView.m_grid, true);
	}

    public void OnSetInvenItem()
    {
        if ( ! gameObject.active)
            return;
        if (null == ILSSingleton<ILSClubManager>.inst.m_listInven || ILSSingleton<ILSClubManager>.inst.m_listInven.Count == 0)
            return;

        m_ctrlItemView.DeleteAllItem();

        for (int i = 0; i < ILSSingleton<ILSClubManager>.inst.m_listInven.Count; i++)
        {
            CInventory cInventory = ILSSingleton<ILSClubManager>.inst.m_listInven[i];

            // param[0], param[1] and param[2] are passed on as index, count and wait flag.
            int nIndex = System.Convert.ToInt32(cInventory.param[0]);
            int nItemValue = System.Convert.ToInt32(cInventory.param[1]);
            int nWait = System.Convert.ToInt32(cInventory.param[2]);

            if (nItemValue == 0)    // 랭크전 매칭 관련 임시처리 인벤에 들어오는 수가 0인 경우 
                continue;


            GameObject obj = m_ctrlItemView.AddItem(m_ctrlInvenItem_pref.gameObject);
            obj.name = string.Format("{0}", nIndex);
            obj.SetActive(true);

            ILSCtrlEventItemInfo ctrlEventInfo = obj.GetComponent<ILSCtrlEventItemInfo>();
            ctrlEventInfo.SetInvenData(nIndex, nItemValue, nWait);

        }
        ILSGridController.ArrangeGrid(m_ctrlItemView.m_grid, true);
    }

}
