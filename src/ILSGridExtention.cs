using UnityEngine;

// the items of a list's grid: adds clones of a prefab, removes items, keeps the grid laid out
public class ILSGridExtention : MonoBehaviour
{
	private UIGrid m_grid;
	private bool m_bAdding = false;		// between Begin and End the grid is laid out once, at End

	/// <summary>
	/// The UIGrid is looked up once and cached. If there is none, no layout happens.
	/// </summary>
	UIGrid GetGrid()
	{
		if (m_grid == null)
		{
			m_grid = gameObject.GetComponent<UIGrid>();
		}
		return m_grid;
	}

	void Reposition()
	{
		if (!m_bAdding && GetGrid() != null)
		{
			GetGrid().Reposition();
		}
	}

	public GameObject AddItem(GameObject prefab)
	{
		GameObject goItem = NGUITools.AddChild(gameObject, prefab);
		goItem.SetActive(true);		// the callers hide their prefabs and show what they add
		Reposition();
		return goItem;
	}

	public void Begin()
	{
		m_bAdding = true;
	}

	public GameObject Add(GameObject prefab)
	{
		return AddItem(prefab);
	}

	public void End()
	{
		m_bAdding = false;
		Reposition();
	}

	// an item goes at once from the list (named "remove", hidden) and is destroyed at the frame's end
	public void DeleteItem(GameObject goItem)
	{
		if (goItem == null)
		{
			return;
		}
		// The name "remove" lets DeleteFirstItem skip items that stay alive until the frame ends.
		goItem.name = "remove";
		goItem.SetActive(false);
		Destroy(goItem);
		Reposition();
	}

	public void DeleteAllItem()
	{
		// Goes backwards. Items are hidden and renamed right away because Destroy only takes
		// effect at the frame's end.
		for (int i = transform.childCount - 1; i >= 0; i--)
		{
			GameObject goItem = transform.GetChild(i).gameObject;
			goItem.name = "remove";
			goItem.SetActive(false);
			Destroy(goItem);
		}
		Reposition();
	}

	// deletes the oldest items so that, with the one about to be added, at most iMaxCount remain
	public void DeleteFirstItem(int iMaxCount)
	{
		int iCount = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			if (transform.GetChild(i).name != "remove")
			{
				iCount++;
			}
		}

		// Stops once fewer than iMaxCount live items remain, e.g. 5 items with a max of 5 removes
		// the first, leaving 4.
		for (int i = 0; i < transform.childCount && iCount >= iMaxCount; i++)
		{
			GameObject goItem = transform.GetChild(i).gameObject;
			if (goItem.name == "remove")
			{
				continue;
			}
			goItem.name = "remove";
			goItem.SetActive(false);
			Destroy(goItem);
			iCount--;
		}
		Reposition();
	}
}
