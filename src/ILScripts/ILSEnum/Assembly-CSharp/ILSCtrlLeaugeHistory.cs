/*
 * SetPopup clears the view, clones the hidden item prefab once per history entry between BeginAdd
 * and EndAdd, names each clone by position and hands it its entry, then shows the empty marker
 * when no child is visible and rearranges the grid.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlLeaugeHistory : ILSCtrl
{
    public ILSCtrlItemLeagueHistory m_pfItem;
    public ILSCtrlList m_ctrlView;

    public Transform m_trmZeroHistory;

    private CMatchHistoryList m_cMatchHistoryList;

    void Awake()
    {
        // Hidden because it serves only as the clone template.
        m_pfItem.gameObject.SetActive(false);
    }

    public void SetPopup(CMatchHistoryList cMatchHistoryList)
    {
        m_cMatchHistoryList = cMatchHistoryList;

        m_ctrlView.DeleteAllItem();
        m_ctrlView.BeginAdd();

        for (int i = 0; i < m_cMatchHistoryList.nCount; ++i)
        {
            var itemObject = m_ctrlView.Adding(m_pfItem.gameObject);
            itemObject.name = string.Format("{0}", i);

            var itemScript = itemObject.GetComponent<ILSCtrlItemLeagueHistory>();
            itemScript.SetData(m_cMatchHistoryList.cMatchHistory[i]);
        }

        m_ctrlView.EndAdd();

        m_trmZeroHistory.gameObject.SetActive((m_ctrlView.GetVisibleChildCount() > 0) ? false : true);

        ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
    }
}
