/*
 * Clamps the requested page into 0..maxPage, disables the previous button on the first page and
 * the next button on the last, and shows the page counting from one.
 */
using UnityEngine;

using System;
using ILoveSoccer;
using JalrinoGlobalTypes;
using GooglePlayGames;

public class ILSCtrlPage : ILSCtrl {
	public UIImageButton[] m_btnPage;
	public UILabel m_lblPage;

	public void SetPage(int curPage, int maxPage) {
		int iCurPage = Math.Max( 0, curPage );
		iCurPage = Math.Min( iCurPage, maxPage );
		
		this.m_btnPage[0].isEnabled = (0 == iCurPage) ? false : true;
		this.m_btnPage[1].isEnabled = (maxPage == iCurPage) ? false : true;
		this.m_lblPage.text = string.Format("{0}", iCurPage + 1);
	}
}
