// Stand-in for the WebView plug-in's WebViewObject: keeps the loaded pages' history, margins and
// visibility. Nothing is fetched or drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	Action<string> m_fnCallback;
	List<string> m_listHistory = new List<string>();
	int m_iIndex = -1;
	int m_iLeft, m_iTop, m_iRight, m_iBottom;
	bool m_bVisible;

	public void Init(Action<string> cb, bool transparent, string ua)
	{
		m_fnCallback = cb;
	}

	public void LoadURL(string url)
	{
		// a new page drops the pages ahead of the current one
		if (m_iIndex + 1 < m_listHistory.Count)
			m_listHistory.RemoveRange(m_iIndex + 1, m_listHistory.Count - m_iIndex - 1);
		m_listHistory.Add(url);
		m_iIndex = m_listHistory.Count - 1;
		Debug.Log("WebViewObject.LoadURL " + url);
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		m_iLeft = left;
		m_iTop = top;
		m_iRight = right;
		m_iBottom = bottom;
	}

	public void SetVisibility(bool v)
	{
		m_bVisible = v;
	}

	public bool CanGoBack()
	{
		return m_iIndex > 0;
	}

	public bool CanGoForward()
	{
		return m_iIndex + 1 < m_listHistory.Count;
	}

	public void GoBack()
	{
		if (CanGoBack())
			m_iIndex--;
	}

	public void GoForward()
	{
		if (CanGoForward())
			m_iIndex++;
	}
}
