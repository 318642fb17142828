/*
 * Lists the VIP levels from the shop data, one item per level up to MAXLEVEL. The item whose level
 * matches nShopVip is checked and remembered as target. UpdateControl then positions the grid on
 * that item, or just arranges the grid when there is no target.
 */
using UnityEngine;
using System.Collections.Generic;

public class ILSCtrlPopupVIP : ILSCtrl
{
    public ILSCtrlItemVIP m_pfItem;
    public ILSCtrlList m_ctrlView;

    private GameObject target;
    private bool m_bInit = false;

    void Awake()
    {
        m_pfItem.gameObject.SetActive(false);
    }

    void OnClickExit()
    {
        transform.gameObject.SetActive(false);
        ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
    }

    public void SetPopup(int nShopVip)
    {
        gameObject.SetActive(true);
        ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);

        m_ctrlView.DeleteAllItem();
        m_ctrlView.BeginAdd();

        List<sDataVIP> listVIP = ILSSingleton<ILSDataManager>.inst.GetShopVIPList();
        // Reads listVIP[i] for every level up to MAXLEVEL, so the shop list must hold at least
        // that many entries.
        for (int i = 0; i < (int)eConstantVIPLevel.MAXLEVEL; i++)
        {
            GameObject clone = m_ctrlView.Adding(m_pfItem.gameObject);
            clone.name = string.Format("{0}", i);

            ILSCtrlItemVIP itemVIP = clone.GetComponent<ILSCtrlItemVIP>();
            itemVIP.SetData(listVIP[i]);

            if (nShopVip == itemVIP.m_iLevel)
            {
                UIToggle toggle = itemVIP.GetComponent<UIToggle>();
                if (toggle)
                {
                    toggle.isChecked = true;
                }
                // Set only when a level matches; otherwise target keeps its earlier value.
                target = itemVIP.gameObject;
            }
        }

        m_ctrlView.EndAdd();
    }

    protected override void UpdateControl()
    {
        if (target)
        { 
            // Arranges the grid and positions it on the target item.
            ILoveSoccer.ILSGridController.ArrangeAndPositioningGrid(m_ctrlView, target, 0.15f);
        }
        else
        {
            ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
        }
    }

}
