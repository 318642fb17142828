/*
 * Wraps a field grid of slots. It adds items through the grid extension, finds slots by position
 * or by name, and places or removes the card objects inside each slot's ILSCtrlFieldItem.
 */
using UnityEngine;

public class ILSCtrlField : ILSCtrl
{
    public UIGrid m_grid;
    public ILSGridExtention m_gridEx;

    public ILSCheckbox m_checkbox;

    public Transform GetGridRoot()
    {
        return m_grid.transform;
    }
    /// <summary>
    /// Links each new item's UIDragScrollView to the UIScrollView on the grid extension's parent,
    /// so dragging an item scrolls the list.
    /// </summary>
    public GameObject AddItem(GameObject prefab)
    {
        var pool = m_gridEx.AddItem(prefab);
        var comp = pool.GetComponent<UIDragScrollView>();
        if (comp != null)
        {
            comp.scrollView = m_gridEx.transform.parent.gameObject.GetComponent<UIScrollView>();
        }
        return pool;
    }

    /// <summary>
    /// Destroys only the cards held in slots, not the slots themselves; every child must carry
    /// ILSCtrlFieldItem.
    /// </summary>
    public void DeleteAllItem()
    {
        for (int i = 0; i < m_grid.transform.childCount; i++)
        {
            var parent = m_grid.transform.GetChild(i).GetComponent<ILSCtrlFieldItem>();
            if (parent.GetCard() != null)
            {
                NGUITools.DestroyImmediate(parent.GetCard().gameObject);
            }
        }
    }

    public Transform GetChild(int id)
    {
        return m_grid.transform.GetChild(id);
    }

    public GameObject GetListItem(string itemName)
    {
        var find = m_grid.transform.Find(itemName);
        if (find == null)
            return null;

        return find ? find.gameObject : null;
    }

    public GameObject GetListItem(int idx)
    {
        // Matches by child name, not by position, so the result differs from GetChild when names
        // and order differ.
        var find = m_grid.transform.Find(string.Format("{0}", idx));
        return find ? find.gameObject : null;
    }

    public void Attach(GameObject clone, int idx)
    {
        var item = GetChild(idx);
        var box = item.GetComponent<ILSCtrlFieldItem>();
        // Reparenting keeps the world transform, so scale and position are reset to sit exactly on
        // the slot anchor.
        clone.transform.parent = box.m_trmCardPos;
        clone.transform.localScale = Vector3.one;
        clone.transform.localPosition = Vector3.zero;
    }
}
