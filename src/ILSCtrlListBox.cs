/*
 * On enable, repositions the output grid and sets the drag amount of the UIScrollView on the
 * grid's direct parent. InsertNation adds a copy of the prefab through the grid's ILSGridExtention
 * and stores index and code on it.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlListBox : MonoBehaviour {

	public UIGrid	m_grdOutput;
   	public Transform m_trmItemPrefab;
	
	void OnEnable()
	{			
		// Grid Rearrange
		ILSGridController.Reposition(m_grdOutput);

		// Scroll Position
		Transform trmOutputGridScrollBar = m_grdOutput.transform.parent;
		UIScrollView kOutputGridScrollBar = trmOutputGridScrollBar.GetComponent<UIScrollView>();
		kOutputGridScrollBar.SetDragAmount(0.0f, 1.0f, false);
	}

	public void InsertNation(int index, string szCode, string szText)
	{
		ILSGridExtention gridEx = m_grdOutput.gameObject.GetComponent<ILSGridExtention>();

		GameObject obj = gridEx.AddItem(m_trmItemPrefab.gameObject);
		obj.SetActive(true);
		obj.GetComponent<ILSCtrlItemChatNation>().index = index;
		obj.GetComponent<ILSCtrlItemChatNation>().code = szCode;

		// The item's text label is expected on its first child.
		UILabel	sprLabel = obj.transform.GetChild(0).gameObject.GetComponent<UILabel>();
		sprLabel.text = szText;
	}
}
