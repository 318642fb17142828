/*
 * Wraps an NGUI UIGrid whose children are list items, most found by a name equal to their index.
 * Adds and deletes go through the grid object's ILSGridExtention. Each change only sets
 * m_bScrollLock, and also m_bInitPos for hides, deletes and refreshes. A later Update then counts
 * the visible children, shows or hides the parent UIScrollView's scroll bars, and re-arranges the
 * grid when m_bInitPos is set.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlList : ILSCtrl {

	public UIGrid m_grid;		
    private ILSGridExtention m_gridEx;
	public ILSCheckbox m_checkbox;
	/// <summary>
	/// Set alongside m_bScrollLock by HideListItem, DeleteItem and RefreshAllItem, so that Update
	/// also calls ArrangeGrid.
	/// </summary>
	private bool m_bInitPos = false;
    private bool m_bScrollLock = false;
	
	private void Awake()
	{
        m_gridEx = m_grid.gameObject.GetComponent<ILSGridExtention>();
        m_checkbox = m_grid.gameObject.GetComponent<ILSCheckbox>();
	}
	
	private void Start()
	{
        m_gridEx = m_grid.gameObject.GetComponent<ILSGridExtention>();
   		m_checkbox = m_grid.gameObject.GetComponent<ILSCheckbox>();
	}
	
	protected override void OnEnable()
	{
        m_gridEx = m_grid.gameObject.GetComponent<ILSGridExtention>();
  		m_checkbox = m_grid.gameObject.GetComponent<ILSCheckbox>();
	}
	
	protected override void Update()
	{
        if(m_bScrollLock)
        {
            int iCount = GetVisibleChildCount();

            // When this returns true the scroll bars are hidden; otherwise they are shown.
            bool bArrange = ILSGlobal.IsGridAreaCompareListCount(m_grid, iCount);

            UIScrollView scrollView = m_gridEx.transform.parent.gameObject.GetComponent<UIScrollView>();
            if(scrollView != null)
            {
                if(scrollView.horizontalScrollBar)
                    scrollView.horizontalScrollBar.gameObject.SetActive(!bArrange);

                if(scrollView.verticalScrollBar)
                    scrollView.verticalScrollBar.gameObject.SetActive(!bArrange);

            }

            if (m_bInitPos)
            {
                ILSGridController.ArrangeGrid(m_grid, bArrange);
                m_bInitPos = false;
            }

            m_bScrollLock = false;
        }
	}
	
	public Transform GetGridRoot()
	{
		return m_grid.transform;
	}
	
	public void HideListItem(int idx)
	{
		// Items are named by their index in decimal, so idx 7 finds child "7". The item must
		// exist, because Find returns null when no child has that name.
		Transform child = m_grid.transform.Find(string.Format("{0}", idx));
   		child.gameObject.SetActive(false);
		m_bScrollLock = true;
		m_bInitPos = true;
	}
	
	public GameObject GetListItem(string itemName)
	{
        Transform child = m_grid.transform.Find(itemName);
        return child ? child.gameObject : null;
	}

	public GameObject GetListItem(int idx)
	{
        Transform child = m_grid.transform.Find(string.Format("{0}", idx) );
        return child ? child.gameObject : null;
	}

	public Transform GetVisibleChild(int id)
	{
		Transform child = m_grid.transform.GetChild(id);

		// Skips forward past children named "remove". With children A, remove, remove, B and id 1,
		// the result is B at index 3. If only "remove" children follow, the last of them is
		// returned.
		if ( child.name == "remove" )
		{
			for ( int i = id; i < GetChildCount(); i++ )
			{
				child = m_grid.transform.GetChild(i);
				if ( child.name == "remove" )
					continue;
				else
					break;
			}
		}
		
		return child;		
	}
	
	public Transform GetChild(int index)
	{
		return m_grid.transform.GetChild(index);
	}
	
	public void RefreshAllItem()
	{	
		m_bScrollLock = true;	
		m_bInitPos = true;
	}
	
	public void DeleteAllItem()
	{
		// Unlike DeleteItem, this does not set m_bInitPos, so the grid is not re-arranged.
		if ( m_gridEx )
			m_gridEx.DeleteAllItem();

		m_bScrollLock = true;
	}
	
	public void DeleteItem(int idx)
	{
		Transform child = m_grid.transform.Find(string.Format("{0}", idx));
		m_gridEx.DeleteItem(child.gameObject);

		m_bScrollLock = true;	
		m_bInitPos = true;
	}
	
	public GameObject AddItem(GameObject prefab)
	{
		GameObject child = m_gridEx.AddItem(prefab);

        UIDragScrollView dragView = child.GetComponent<UIDragScrollView>();
        if (dragView != null)
        {
            // Points the new item's drag handler at the scroll view on the grid's parent, so
            // dragging the item scrolls the list.
            dragView.scrollView = m_gridEx.transform.parent.gameObject.GetComponent<UIScrollView>();
        }

		m_bScrollLock = true;

		return child;
	}
	
	public int GetChildCount()
	{
		return m_grid.transform.childCount;
	}
    public int GetVisibleChildCount()
    {
        int nCount = m_grid.transform.childCount;
        for (int i = 0; i < m_grid.transform.childCount;i++ )
        {
            // Counts down from the total, so 5 children with one inactive and one named "remove"
            // give 3.
            if (m_grid.transform.GetChild(i).gameObject.active == false || m_grid.transform.GetChild(i).gameObject.name == "remove")
            {
                nCount--;
            }
        }
        return nCount;
    }
	public void BeginAdd()
	{
		m_gridEx.Begin();	
	}
	
	public GameObject Adding(GameObject itemPrefab)
	{
		// Unlike AddItem, this does not connect a UIDragScrollView on the item.
		GameObject pItem = m_gridEx.Add(itemPrefab);

		m_bScrollLock = true;	

		return pItem;
	}
	
	public void EndAdd()
	{
		m_gridEx.End();
	}
    
}
