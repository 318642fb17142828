/*
 * Shows a manual (help) popup built from the data manager's manual table. Entries with iTitle 1 or
 * 2 become root or sub headings in a title list, and entries with iTitle 0 become body text lines.
 * UpdateControl creates a fixed pool of content rows the first time it runs, rebuilds the heading
 * list, and reselects the heading whose name equals the index passed to SetPopup. It then calls
 * OnClickTitle to fill the body. Each heading is named after its iCategory, and OnClickTitle shows
 * every body entry whose iCategory divided by 10000 matches the selected heading's. InsertText
 * fills pooled rows in order, looking them up by the names "0", "1", and so on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlPopupManual : ILSCtrl
{
	public ILSCtrlList m_ctrlViewTitle;
	public ILSCtrlList m_ctrlViewContent;

	public ILSCtrlItemManual m_ctrlPrefabTitleRoot;
	public ILSCtrlItemManual m_ctrlPrefabTitleSub;
	public ILSCtrlItemChat m_ctrlPrefabContent;

	/// <summary>
	/// Compared against heading names, which are iCategory values, so SetPopup must be given a
	/// category value and not a list position.
	/// </summary>
	private int m_curTitleindex = 0;
	private uint nLineCount;
	/// <summary>
	/// Size of the content row pool, and also the most body lines one heading can show.
	/// </summary>
	private uint nLineMAX = 30;
	private bool bInit = false;

	void OnClickExit()
	{
		this.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}

	public void SetPopup(int tilteIndex)
	{
		m_curTitleindex = tilteIndex;

		this.gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);
	}

	protected override void UpdateControl()
	{
		if (!bInit)
		{
			// Runs only on the first update; rows are named after their index so InsertText can
			// find row n by the name of its line counter.
			for (int i = 0; i < nLineMAX; i++)
			{
				GameObject obj = m_ctrlViewContent.AddItem(m_ctrlPrefabContent.gameObject);
				obj.name = string.Format( "{0}", i);
				obj.SetActive(false);
			}
		}
		bInit = true;

		// Headings are rebuilt from the table on every UpdateControl call, while content rows come
		// from the pool.
		m_ctrlViewTitle.DeleteAllItem();
		int count = 0;

		Dictionary<int, sDataManual>.Enumerator enumerator = ILSSingleton<ILSDataManager>.inst.m_mapManual.GetEnumerator();
		while (enumerator.MoveNext())
		{
			sDataManual data; bool bResult = ILSSingleton<ILSDataManager>.inst.m_mapManual.TryGetValue(enumerator.Current.Key, out data);
			if (bResult && data.iTitle != 0)
			{
				GameObject objRoot = null;
				if (data.iTitle == 1)
				{
					objRoot = m_ctrlViewTitle.AddItem(m_ctrlPrefabTitleRoot.gameObject);
				}
				else if (data.iTitle == 2)
				{
					objRoot = m_ctrlViewTitle.AddItem(m_ctrlPrefabTitleSub.gameObject);
				}
				ILSCtrlItemManual cobj = objRoot.GetComponent<ILSCtrlItemManual>();
				// count gives each heading its running position in the title list.
				cobj.SetData(data, this.gameObject, m_ctrlViewTitle, count++);
				// Naming the heading by category lets GetListItem below find it and lets
				// OnClickTitle read its group back, e.g. "30200" gives group 3.
				cobj.name = string.Format( "{0}", data.iCategory);
			}
		}

		// If no heading carries that name, nothing is selected and the body is left unfilled, but
		// the title grid is still arranged.
		GameObject prevChild = m_ctrlViewTitle.GetListItem(string.Format( "{0}", m_curTitleindex));
		if (prevChild)
		{
			m_ctrlViewTitle.m_checkbox.kSelected = prevChild;
			m_ctrlViewTitle.m_checkbox.kSelected.GetComponent<ILSCheckboxOption>().OnActivateCheckMark();

			OnClickTitle();
		}

		ILSGridController.ArrangeAndPositioningGrid(m_ctrlViewTitle, prevChild, 0.15f);
	}

	void OnClickTitle()
	{
		ClearText();

		ILSCtrlItemManual ctrlItem = m_ctrlViewTitle.m_checkbox.kSelected.transform.gameObject.GetComponent<ILSCtrlItemManual>();
		// Integer division keeps the group: a selected heading named "20100" gives 2, so body
		// entries with categories 20000 to 29999 are shown.
		int iIndex = Convert.ToInt32(ctrlItem.name) / 10000;

		Dictionary<int, sDataManual>.Enumerator enumerator = ILSSingleton<ILSDataManager>.inst.m_mapManual.GetEnumerator();
		while (enumerator.MoveNext())
		{
			sDataManual data; bool bResult = ILSSingleton<ILSDataManager>.inst.m_mapManual.TryGetValue(enumerator.Current.Key, out data);
			if (bResult)
			{
				// szString holds one string per language, indexed by the current language.
				string szString = data.szString[(int)ILSDataManager.GetCurrentLang()];
				int iCheck = data.iCategory / 10000;
				if (data.iTitle == 0 && iCheck == iIndex)
				{
                    // Lines containing ※ are wrapped in the colour tag [00FFFF]…[-] so they render
                    // cyan.
                    if( szString.Contains("※") )
                        InsertText("[00FFFF]" + szString + "[-]\n", new Color32(1, 1, 1, 1));
                    else
					    InsertText(szString + "\n", new Color32(1, 1, 1, 1));
				}
			}
		}

		// The grid is arranged first, then the vertical scrollbar is shown and refreshed so it
		// matches the new body length.
		ILSGridController.ArrangeGrid(m_ctrlViewContent.m_grid, true);

		Transform trmParnet = m_ctrlViewContent.m_grid.transform.parent;
		if (trmParnet != null)
		{
			UIScrollView scrollView = trmParnet.GetComponent<UIScrollView>();
			scrollView.verticalScrollBar.gameObject.SetActive(true);
			scrollView.UpdateScrollbars(true);
		}
	}

	void ClearText()
	{
		// Rows are hidden rather than destroyed so the pool can be reused, and the counter
		// restarts so the next text goes into row "0".
		for (int i = 0; i < m_ctrlViewContent.GetChildCount(); ++i)
		{
			m_ctrlViewContent.GetChild(i).gameObject.SetActive(false);
		}

		nLineCount = 0;
	}

	void InsertText(string szText, Color32 color)
	{
		// Once all 30 pooled rows are used, further lines are dropped without notice.
		if (nLineMAX <= nLineCount)
			return;

		Transform listItem = m_ctrlViewContent.GetListItem(string.Format( "{0}", nLineCount)).transform;
		if (listItem != null)
		{
			ILSCtrlItemChat ctrlItem = listItem.GetComponent<ILSCtrlItemChat>();
			ctrlItem.name = string.Format( "{0}", nLineCount);
			ctrlItem.m_lblOutput.text = string.Format( "{0}", szText);
			ctrlItem.gameObject.SetActive(true);
			nLineCount++;
		}
	}
}
