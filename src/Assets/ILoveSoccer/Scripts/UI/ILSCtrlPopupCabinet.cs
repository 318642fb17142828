/*
 * Lists the cabinet items of one slot type for a player and equips the chosen one. SetPopup stores
 * the player and slot and requests the whole cabinet list. SetList shows the popup and runs
 * OnSetList. That method either rebuilds the list filtered to the slot or, when a property change
 * was flagged, refreshes the existing rows in place. The selection is held in m_iSelectedItem and
 * gates the Equip button. UpdateControls clears the selection and closes the popup when the list
 * is empty.
 */
using UnityEngine;
using System.Collections;

public class ILSCtrlPopupCabinet : ILSCtrl {

    public ILSCtrlItemCabinet m_pfItem;
    public ILSCtrlList m_ctrlView;
    public UIImageButton m_btnEquip;

    protected int m_iCurCategory;
    protected int m_iSelectedSlot;
    /// <summary>
    /// -1 means nothing is selected; otherwise the field holds the key passed to GetListItem and
    /// sent as the item in the wear request.
    /// </summary>
    protected int m_iSelectedItem = -1;
    protected int m_iPlayerID;
    protected GameObject m_msgRoot;


    private void OnClickExit()
    { 
        transform.gameObject.SetActive( false );
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider( gameObject );
    }

    void OnDisable()
    {  
        // Rows and the Equip button are reset so each opening starts again from the server list.
        m_ctrlView.DeleteAllItem();

        m_btnEquip.isEnabled = false;
    }

    public void SetPopup(int playerID, int type)
    {
        m_iPlayerID = playerID;
        m_iSelectedSlot = type;
        ILSSingleton<ILSWebServer>.inst.RequestWebServerCabinetList();

    }

    public void SetList(object list)
    {
        gameObject.SetActive( true );
        ILSSingleton<ILSCtrlManager>.inst.SetCollider( gameObject );
        StartCoroutine(OnSetList((CCabinetList)list));
    }

    /// <summary>
    /// OnChangedUpdate(2) sets this flag so the next list response updates existing rows instead of
    /// rebuilding them; the flag is cleared after that refresh.
    /// </summary>
    private bool m_bJustPropertyChanged = false;
    public IEnumerator OnSetList(CCabinetList list)
    {
        if (m_bJustPropertyChanged == false)
        {
            if (m_ctrlView.GetChildCount() > 0)
            {
                m_ctrlView.DeleteAllItem();
                yield return null;
            }

            m_ctrlView.BeginAdd();
            for (int i = 0; i < list.nCount; i++)
            {
                CCabinet cData = list.cCabinet[i];

                // param[2] holds the slot type and rows for other slots are skipped; for example,
                // with m_iSelectedSlot 3 only items whose param[2] is 3 appear.
                int type = System.Convert.ToInt32(cData.param[2]);
                if (type != m_iSelectedSlot)
                    continue;

                GameObject objItem = m_ctrlView.Adding(m_pfItem.gameObject);
                // Rows are named by param[0], the key the refresh branch uses to find them again.
                objItem.name = cData.param[0];

                ILSCtrlItemCabinet cItem = objItem.GetComponent<ILSCtrlItemCabinet>();
                cItem.SetData(cData);
            }
            m_ctrlView.EndAdd();
            // UpdateControls resets the selection after a rebuild and closes the popup with a
            // message when no item matched the slot.
            UpdateControls();
            ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
        }
        else
        {
            for (int i = 0; i < list.nCount; ++i)
            {
                CCabinet cData = list.cCabinet[i];
                // Items with no current row are ignored, so the refresh never adds or removes
                // rows.
                GameObject objCabinetItem = m_ctrlView.GetListItem(cData.param[0]);

                if (objCabinetItem != null)
                {
                    ILSCtrlItemCabinet cItem = objCabinetItem.GetComponent<ILSCtrlItemCabinet>();
                    cItem.SetData(cData);
                }
            }

            // The description popup is reopened for the item that is still selected, so it shows
            // the refreshed data.
            if (m_iSelectedItem != -1)
                OnClickCabientDesc(m_iSelectedItem);

            m_bJustPropertyChanged = false;
        }
    }

    private void OnClickCabientDesc(int idx)
    {
        OnClickCabinetList(idx);
        Debug.Log(string.Format("{0}",idx));

        ILSCtrlItemCabinet item = m_ctrlView.GetListItem(idx).GetComponent<ILSCtrlItemCabinet>();

        if (item != null)
        {
            // Setting the row's toggle marks it as selected in the list when it is opened through
            // the description button.
            item.gameObject.GetComponent<UIToggle>().value=true;
            ILSCtrlPopupItemDesc cDesc = (ILSCtrlPopupItemDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupItemDesc);

            if (cDesc)
            {
                cDesc.SetPopupByCabinet(transform, item);  
            }
        }
    }

    /// <summary>
    /// Type 1 removes the selected row and rechecks the list, which closes the popup if that was
    /// the last row. Type 2 only flags that the next list response should refresh the rows in
    /// place.
    /// </summary>
    private void OnChangedUpdate(int type)
    {
        if (type == 1)
        {
            if (m_iSelectedItem != -1)
                m_ctrlView.DeleteItem(m_iSelectedItem);
            UpdateControls();
        }
        else if (type == 2)
        {
            m_bJustPropertyChanged = true;
        }

    }

    private void OnClickCabinetList(int idx)
    {
        m_iSelectedItem = idx;
        m_btnEquip.isEnabled = true;
    }   

    private void UpdateControls()
    {
        m_iSelectedItem = -1;
        m_btnEquip.isEnabled = false;
        if ( m_ctrlView.GetChildCount() == 0 )
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage((int)eILSClientMessage.NoItem));        
            OnClickExit();
        }
    }

    private void OnClickEquip()
    {
        if ( m_iSelectedItem == -1 )
            return;

        // The player id, the selected item and the slot type stored by SetPopup are sent together,
        // and the popup stays open until OnSuccessEquip.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerWearEquipment( m_iPlayerID, m_iSelectedItem, m_iSelectedSlot );

        ILSCardManager.bChangedJustProperty = true;
    }


    public void OnSuccessEquip()
    {
        // m_iSelectedItem must still name an existing row when this success callback runs, because
        // that row's data is read here.
        ILSCtrlItemCabinet cItem = m_ctrlView.GetListItem( m_iSelectedItem ).GetComponent<ILSCtrlItemCabinet>();
        int uid = System.Convert.ToInt32(cItem.m_data.param[1]);
        int cID = System.Convert.ToInt32(cItem.m_data.param[2]);
        int pos = System.Convert.ToInt32(cItem.m_data.param[3]);
        int wID = System.Convert.ToInt32(cItem.m_data.param[4]);
        int lv = System.Convert.ToInt32(cItem.m_data.param[5]);
        int grade = System.Convert.ToInt32(cItem.m_data.param[6]);

        Color32 col = (Color32)ILSSingleton<ILSCardManager>.inst.m_PositionColor[pos];
        string strP = string.Format("[{0}]{1}[-]", col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2"), (eILSPosition)pos);
        string strName = string.Format("{0} {1} {2}", (lv == 0)? string.Empty: string.Format("[FF0000]+{0}[-]", lv), strP, ILSSingleton<ILSDataManager>.inst.GetString("item", cID));
         
        CPlayer cPlayer = ILSSingleton<ILSClubManager>.inst.GetPlayerbyPlayerID(m_iPlayerID);
        string strCard = ILSGlobal.GetRealPlayerCardName(cPlayer.param[(int)eILSMSGPlayer.Name], System.Convert.ToInt32(cPlayer.param[(int)eILSMSGPlayer.License]));

        ILSCardManager.bChangedJustProperty = true;

        // After a successful equip, the mission tutorial clear request is sent with 5014 and the
        // popup closes.
        ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5014);
        OnClickExit();
    }
}
