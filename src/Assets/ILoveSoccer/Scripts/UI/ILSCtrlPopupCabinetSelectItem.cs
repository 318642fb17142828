/*
 * Lets the user pick a second cabinet item to go with a target item and hands the choice to the
 * item-combine popup. SetPopup copies candidates from the Cabinet panel's list. It keeps only rows
 * with the same type and grade as the target and leaves out the target itself. An empty result
 * shows a message and closes the popup at once. Selecting a row enables the Select button.
 * OnClickApply passes that row to the combine popup if it is active, then closes.
 */
using UnityEngine;

public class ILSCtrlPopupCabinetSelectItem : ILSCtrl {

    public ILSCtrlItemCabinet m_pfItem;
    public ILSCtrlList m_ctrlView;
    public UIImageButton m_btnSelect;

    private int m_iSelectedItem = -1;

    public void OnClickExit()
    {
        transform.gameObject.SetActive( false );
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider( gameObject );
    }

    void OnDisable()
    {
        m_ctrlView.DeleteAllItem();
        m_btnSelect.isEnabled = false;
        // Resetting the selection on disable keeps an old id from being applied after the popup is
        // reopened.
        m_iSelectedItem = -1;
    }

    public void SetPopup(int iTargetID, int iTargetType, int iTargetGrade)
    {
        gameObject.SetActive( true );
        ILSSingleton<ILSCtrlManager>.inst.SetCollider( gameObject );

        ILSPanelCabinet panel = (ILSPanelCabinet)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Cabinet);

        if ( panel != null )
        {
            // The list is cleared first so repeated openings do not pile up rows.
            m_ctrlView.DeleteAllItem();
            m_ctrlView.BeginAdd();
            for ( int i = 0 ; i < panel.m_ctrlView.GetChildCount() ; i++ )
            {
                Transform tf = panel.m_ctrlView.GetChild( i );
                ILSCtrlItemCabinet cItem = tf.gameObject.GetComponent<ILSCtrlItemCabinet>();
                // The row's name is parsed as its id; for example, target 57 of type 1 and grade 2
                // keeps the type 1, grade 2 rows other than 57.
                int iID = System.Convert.ToInt32(cItem.name);

                if (iID == iTargetID)
                    continue;

                if (cItem.m_iType != iTargetType)
                    continue;

                if (cItem.m_iGrade != iTargetGrade)
                    continue;

                GameObject objItem = m_ctrlView.Adding( m_pfItem.gameObject );
                objItem.name = string.Format("{0}", iID);

                ILSCtrlItemCabinet cItemCabinet = objItem.GetComponent<ILSCtrlItemCabinet>();
                cItemCabinet.SetData(cItem.m_data);
            }
            m_ctrlView.EndAdd();
            ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
        }


        // This check runs even when the Cabinet panel is missing, so the popup closes with the
        // notEquip message rather than staying open and empty.
        if ( m_ctrlView.GetChildCount() == 0 )
        {
            ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("notEquip"));        
            OnClickExit();
        }
    }

    private void OnClickCabientDesc(int idx)
    {
        OnClickCabinetList(idx);
        Debug.Log(string.Format("{0}", idx));

        ILSCtrlItemCabinet item = m_ctrlView.GetListItem(idx).GetComponent<ILSCtrlItemCabinet>();

        if (item != null)
        {
            item.gameObject.GetComponent<UIToggle>().value = true;
            ILSCtrlPopupItemDesc cDesc = (ILSCtrlPopupItemDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupItemDesc);

            if (cDesc)
            {
                cDesc.SetPopupByCabinet(transform, item);  
            }
        }
    }
    private void OnClickCabinetList(int idx)
    {
        m_iSelectedItem = idx;
        m_btnSelect.isEnabled = true;
    }

    private void OnClickApply()
    {
        GameObject objItem = m_ctrlView.GetListItem(m_iSelectedItem);
        if (objItem != null)
        {
            ILSCtrlItemCabinet cTargetItem = objItem.GetComponent<ILSCtrlItemCabinet>();
            ILSCtrlPopupItemCombine cTarget = (ILSCtrlPopupItemCombine)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupItemCombine);
            // The item is handed over only while the combine popup is active in the hierarchy, and
            // this popup closes either way.
            if (cTarget && cTarget.gameObject.activeInHierarchy)
            {
                cTarget.SetSelectedItem(cTargetItem);
            }
        }
        OnClickExit();
    }
}
