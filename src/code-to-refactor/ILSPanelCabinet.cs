/*
 * Shows the club's cabinet items with category filtering, a selection and item combining. After
 * init it requests the cabinet list, and SetList runs OnSetList as a coroutine, which either
 * rebuilds every row or, after an Update change notice, refreshes the existing rows in place.
 * m_iSelectedItem holds the selected cabinet id (-1 for none) and drives the combine button. After
 * a successful combine, m_iCreatedItem keeps the new item's id so the next full rebuild selects
 * it.
 */
using System;
using System.Collections.Generic;
using LitJson;
using ILoveSoccer;
using UnityEngine;

using System.Linq;
using System.Collections;

public class ILSPanelCabinet : ILSPanel
{
	public ILSCtrlItemCabinet  m_pfItem;
	public ILSCtrlList m_ctrlView;
    public UILabel m_lblCount;
    public UIImageButton m_btnCombine;

    protected int m_iCurCategory;

    /// <summary>
    /// Set by an Update change notice so that the next SetList refreshes rows in place instead of
    /// rebuilding them.
    /// </summary>
    bool m_bJustPropertyChanged;
    bool m_bUpdate;

	int m_iSelectedItem = -1;
    int m_iCreatedItem = -1;
    /// <summary>
    /// Type of the item last sent to the combine popup, passed to the result popup in
    /// OnSuccessCombine.
    /// </summary>
    int m_tarrgetItemType;

	void OnDisable()
	{
		// All rows are destroyed whenever the panel is disabled.
		m_ctrlView.DeleteAllItem();
	}

	protected override void OnUpdatePanel()
    {
		if (m_bInit)
        {
            // m_bUpdate makes the first full rebuild after init refresh the cabinet alarm;
            // OnSetList clears it afterwards.
            m_bUpdate = true;
            ILSSingleton<ILSWebServer>.inst.RequestWebServerCabinetList();
            ILSSingleton<ILSWebServer>.inst.RequestWebServerInventoryItemList((int)eILSInventory.EquipUgrade);

            m_iCurCategory = (int)eItemCategory.All;
			InitToggle();
			m_bInit = false;
		}
	}

	public override void SetList(object list)
    {
        StartCoroutine(OnSetList((CCabinetList)list));
	}

    /// <summary>
    /// In full-rebuild mode existing rows are deleted and the coroutine waits one frame before
    /// adding the new ones.
    /// </summary>
    public IEnumerator OnSetList(CCabinetList list)
    {
        if (!m_bJustPropertyChanged)
        {
            if (m_ctrlView.GetChildCount() > 0)
            {
                m_ctrlView.DeleteAllItem();
                yield return null;
            }

            m_ctrlView.BeginAdd();
            for (int i = 0; i < list.nCount; i++)
            {
                CCabinet item = list.cCabinet[i];

                GameObject newItem = m_ctrlView.Adding(m_pfItem.gameObject);
                newItem.name = item.param[(int)eILSMSGCabinet.ID];

                ILSCtrlItemCabinet cabinet = newItem.GetComponent<ILSCtrlItemCabinet>();
                cabinet.SetData(item);
            }
            m_ctrlView.EndAdd();

            // Reapplies the current category filter, which also clears any selection.
            OnClickTab(m_iCurCategory);

            UpdateControls(m_bUpdate);

            // After a combine, the new item is selected and its toggle checked, then the marker is
            // reset.
            if(m_iCreatedItem != -1)
            {
                ILSCtrlItemCabinet createdCabientItem = m_ctrlView.GetListItem(m_iCreatedItem).GetComponent<ILSCtrlItemCabinet>();
                if (createdCabientItem != null)
                {
                    OnClickSelected(m_iCreatedItem);

                    createdCabientItem.gameObject.GetComponent<UIToggle>().isChecked = true;
                    m_iCreatedItem = -1;
                }
            }

            m_bUpdate = false;
        }
        else
        {
            // In update mode each row is found by cabinet id and given its new data, then the
            // selected item's description popup is reopened.
            for (int i = 0; i < list.nCount; i++)
            {
                CCabinet item = list.cCabinet[i];

                GameObject editItem = m_ctrlView.GetListItem(item.param[(int)eILSMSGCabinet.ID]);
                ILSCtrlItemCabinet cabinet = editItem.GetComponent<ILSCtrlItemCabinet>();

                cabinet.SetData(item);
            }


            if (m_iSelectedItem != -1)
            {
                OnClickCabientDesc(m_iSelectedItem);
            }

            m_bJustPropertyChanged = false;
        }
	}


    /// <summary>
    /// Shows every row for the All category, otherwise only rows whose category equals tabIdx, then
    /// clears the selection and arranges the grid.
    /// </summary>
    void OnClickTab(int tabIdx)
    {
        int childCount = m_ctrlView.GetChildCount();

        for (int i = 0; i < childCount; i++)
        {
            Transform child = m_ctrlView.GetChild(i);

            ILSCtrlItemCabinet oneItem = child.gameObject.GetComponent<ILSCtrlItemCabinet>();
            int category = oneItem.GetCategory();

            if (tabIdx == (int)eItemCategory.All)
            {
                oneItem.gameObject.SetActive(true);
            }
            else
            {
                oneItem.gameObject.SetActive(category == tabIdx ? true : false);
            }
        }

        m_ctrlView.RefreshAllItem();

        m_iCurCategory = tabIdx;

        InitSelectedItem();

        ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
    }

    void UpdateControls(bool bOnce)
    {
        int current = m_ctrlView.GetChildCount();
        // Shows row count over the club's cabinet limit, for example "12/50".
        m_lblCount.text = string.Format("{0}/{1}", current, ILSSingleton<ILSClubManager>.inst.GetClubCabinetMaxCount());

        if(bOnce)
        {
            ILSSingleton<ILSClubManager>.inst.UpdateMyAlarm(eILSMSGMyClubAlarm.Cabinet);

        }
    }

    void OnClickCabientDesc(int idx)
	{
        m_iSelectedItem = idx;
        ILSCtrlItemCabinet target = m_ctrlView.GetListItem(idx).GetComponent<ILSCtrlItemCabinet>();
        if (target != null)
		{
            target.gameObject.GetComponent<UIToggle>().value = true;

            ILSCtrlPopupItemDesc temp = (ILSCtrlPopupItemDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupItemDesc);
            if (temp)
                temp.SetPopupByCabinet(transform, target);

		}
	}
    
    void OnChangedUpdate(int type)
    {
        // Remove deletes the selected row and clears the selection; Update only sets the flag so
        // that the next SetList updates in place.
        if(type == (int)eCabinetChangeType.Remove)
        {
            if (m_iSelectedItem != -1)
            {
                m_ctrlView.DeleteItem(m_iSelectedItem);
            }

            InitSelectedItem();
        }
        else if (type == (int)eCabinetChangeType.Update)
        {
            m_bJustPropertyChanged = true;
        }

        UpdateControls(false);

    }

    void OnClickSellGradeType()
    {
        ILSCtrlPopupCabinetSell equipList = (ILSCtrlPopupCabinetSell)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCabinetSell);
        if (equipList)
            equipList.SetPopup();
    }

    /// <summary>
    /// Opens the combine popup for the selected row, first showing the combine event buff popup
    /// when that buff is active, and records the item's type for the result popup.
    /// </summary>
    void OnClickCombine()
	{
        ILSCtrlItemCabinet target = m_ctrlView.GetListItem(m_iSelectedItem).GetComponent<ILSCtrlItemCabinet>();
        if (target != null)
		{
            if (ILSSingleton<ILSClubManager>.inst.IsEnableBuff(eILSBuffEventID.EquipCombine))
            {
                ILSCtrlPopupBuffDisplay effectDisplay = (ILSCtrlPopupBuffDisplay)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupBuffDisplay);
                if (effectDisplay)
                    effectDisplay.SetPopupEventBuff(eILSBuffEventID.EquipCombine, 0.5f);
            }

            ILSCtrlPopupItemCombine temp = (ILSCtrlPopupItemCombine)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupItemCombine);
            if (temp)
                temp.SetPopup(transform, target);

            m_tarrgetItemType = Convert.ToInt32(target.m_data.param[(int)eILSMSGCabinet.Type]);
        }
	}

	void OnClickSelected(int index)
	{
        m_iSelectedItem = index;
        m_btnCombine.isEnabled = true;
	}

    /// <summary>
    /// Unchecks the previously selected row's toggle and hides its sprCheck sprite, then resets the
    /// selection and disables combine.
    /// </summary>
    void InitSelectedItem()
	{
        if (m_iSelectedItem != -1)
        {
            GameObject beforeItem = m_ctrlView.GetListItem(m_iSelectedItem);
            if (beforeItem)
            {
                ILSCtrlItemCabinet beforeSelected = beforeItem.GetComponent<ILSCtrlItemCabinet>();
                if (beforeSelected != null)
                {
                    beforeSelected.gameObject.GetComponent<UIToggle>().isChecked = false;
                    beforeSelected.transform.Find("sprCheck").gameObject.GetComponent<UISprite>().alpha = 0.0f;
                }
            }
        }

        m_iSelectedItem = -1;
        m_btnCombine.isEnabled = false;

	}

    public void OnSuccessCombine(CCabinetList cCabinetList)
    {
        ILSCtrlPopupEquipGet popupEquipGet = (ILSCtrlPopupEquipGet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEquipGet);
        popupEquipGet.SetPopupByCombine(cCabinetList, m_tarrgetItemType);

        // The first entry of the reply is taken as the created item; the list request that follows
        // triggers a full rebuild that selects it.
        m_iCreatedItem = Convert.ToInt32(cCabinetList.cCabinet[0].param[(int)eILSMSGCabinet.ID]);

        ILSSingleton<ILSWebServer>.inst.RequestWebServerCabinetList();
    }
}
