/*
 * Lists the bids for an auction slot and places a bid on it. SetPopup only stores the slot and
 * requests the list. The popup appears when SetList is handed the response, and a coroutine then
 * rebuilds the rows. OnClickAuctionTender bids on the stored slot, and OnSuccessAuctionTender
 * closes the popup.
 */
using UnityEngine;
using System.Collections;

public class ILSCtrlPopupAuctionTenderList : ILSCtrl {

    public ILSCtrlList m_ctrlView;
    public ILSCtrlItemAuctionTender m_pfItem;

    protected int m_iSelectedSlot;

    private void OnClickExit()
    { 
        transform.gameObject.SetActive( false );
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider( gameObject );
    }

    void OnDisable()
    {  
        // Clearing on disable keeps old rows out of the next opening.
        m_ctrlView.DeleteAllItem();   
    }

    public void SetPopup(int nIndex)
    {
        m_iSelectedSlot = nIndex;
        ILSSingleton<ILSWebServer>.inst.RequestWebServerAuctionTenderList(nIndex);
    }

    public void SetList(object list)
    {
        gameObject.SetActive( true );
        ILSSingleton<ILSCtrlManager>.inst.SetCollider( gameObject );
        StartCoroutine(OnSetList((CAuctionTenderList)list));
    }
    public IEnumerator OnSetList(CAuctionTenderList list)
    {
        // Existing rows are removed and one frame is yielded before rebuilding, so the new rows
        // are added on a later frame than the deletion.
        if (m_ctrlView.GetChildCount() > 0)
        {
            m_ctrlView.DeleteAllItem();
            yield return null;
        }

        m_ctrlView.BeginAdd();
        for ( int i = 0 ; i < list.nCount ; i++ )
        {
            CAuctionTender cData = list.cAuctionTender[i];
            GameObject objItem = m_ctrlView.Adding( m_pfItem.gameObject );
            // Each row is named by param[0] of its data.
            objItem.name = cData.param[0];

            ILSCtrlItemAuctionTender cItem = objItem.GetComponent<ILSCtrlItemAuctionTender>();
            cItem.SetData( cData );
        }
        m_ctrlView.EndAdd();
        ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
    }

    private void UpdateControls()
    {
        if ( m_ctrlView.GetChildCount() == 0 )
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage((int)eILSClientMessage.NoItem));        
            OnClickExit();
        }
    }


    private void OnClickAuctionTender()
    {
        // The bid amount is the fixed value 10000, and the slot comes from the last SetPopup call.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerAuctionTender(m_iSelectedSlot, 10000);
    }
    public void OnSuccessAuctionTender()
    {
        OnClickExit();
    }
}
