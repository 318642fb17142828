/*
 * Shows a stack of buff notices, one reusable entry per key, and hides itself once none are
 * visible. Each SetPopup method looks up its entry by key: the event buff id, the association buff
 * index, or 10000 for the new-player notice. If the entry is missing, it is created from the
 * template and named by that key, so later calls reuse it. The method then fills the entry,
 * rearranges the grid and starts CheckActive. CheckNewPlayer runs an asynchronous check first and
 * shows the new-player entry only when that check passes.
 */
using UnityEngine;
using System.Collections;

public class ILSCtrlPopupBuffDisplay : ILSCtrl {

    public ILSCtrlList m_ctrlView;
    public ILSCtrlBuffDesc m_Pref;

    private int m_visibleCount;

    private void Awake()
    {
        // The template is hidden so it does not appear as an entry itself.
        m_Pref.gameObject.SetActive( false );
    }

    public void SetPopupEventBuff(eILSBuffEventID eType, float delayTime)
    {
        gameObject.SetActive( true );

        // The enum value is the lookup key, so a repeated event buff refreshes its existing entry
        // instead of adding another.
        GameObject objTemp = m_ctrlView.GetListItem( ( int )eType );

        if( objTemp == null )
        {
            objTemp = m_ctrlView.AddItem( m_Pref.gameObject );
            objTemp.name = string.Format( "{0}" , ( int )eType );
        }

        ILSCtrlBuffDesc cDesc = objTemp.GetComponent<ILSCtrlBuffDesc>();
        cDesc.SetEventBuff( ( int )eType, string.Empty, delayTime, transform);
        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);

        // CheckActive polls every frame and hides the whole popup once the list has no visible
        // children.
        StartCoroutine("CheckActive");
    }
    public void SetPopupAssosiationBuff(int index, int level, float delayTime)
    {
        gameObject.SetActive(true);
        GameObject objTemp = m_ctrlView.GetListItem(index);

        if (objTemp == null)
        {
            objTemp = m_ctrlView.AddItem(m_Pref.gameObject);
            objTemp.name = string.Format("{0}", index);
        }

        ILSCtrlBuffDesc cDesc = objTemp.GetComponent<ILSCtrlBuffDesc>();
        cDesc.SetAssosiationBuff(index, string.Empty, level, delayTime, transform);
        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);

        StartCoroutine("CheckActive");
    }

    public void OnSetDisableAll()
    {
        // Only entries that are still active are hidden; inactive ones are left as they are.
        for (int i = 0; i < m_ctrlView.GetChildCount(); ++i)
        {
            GameObject objTemp = m_ctrlView.GetChild(i).gameObject;
            ILSCtrlBuffDesc cDesc = objTemp.GetComponent<ILSCtrlBuffDesc>();

            if (cDesc.gameObject.active == true)
            {
                StopCoroutine(cDesc.StartVisible());
                cDesc.gameObject.SetActive(false);
            }
        }
    }

    private void SetPopupNewPlayer()
    {
        gameObject.SetActive(true);
 
        // The new-player entry uses the fixed key 10000 in the same list as the buff entries.
        GameObject objTemp = m_ctrlView.GetListItem( 10000 );

        if (objTemp == null)
        {
            objTemp = m_ctrlView.AddItem(m_Pref.gameObject);
            objTemp.name = string.Format("{0}", (int)10000);
        }

        ILSCtrlBuffDesc cDesc = objTemp.GetComponent<ILSCtrlBuffDesc>();

        cDesc.SetNewPlayerData(transform);
        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);

        StartCoroutine("CheckActive");
    }

    private IEnumerator CheckActive()
    {
        while (m_ctrlView.GetVisibleChildCount() > 0)
        {
            yield return null;
        }
        gameObject.SetActive( false );
    }

    private void OnArrangeList()
    {
        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
    }


    public void CheckNewPlayer()
    {
        gameObject.SetActive(true);
        StartCoroutine("BeginPlayerCheck");
    }
    
    private IEnumerator BeginPlayerCheck()
    {

        // Waits until the illustrated manager's CheckCurrentEnable coroutine finishes, so
        // m_bEnable is read only after the check has completed.
        yield return StartCoroutine(ILSSingleton<ILSIllustratedManager>.inst.CheckCurrentEnable());

        if (ILSSingleton<ILSIllustratedManager>.inst.m_bEnable)
        {
            ILSCtrlPopupBuffDisplay cPopup = (ILSCtrlPopupBuffDisplay)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupBuffDisplay);
            cPopup.SetPopupNewPlayer();
        }
    }
}
