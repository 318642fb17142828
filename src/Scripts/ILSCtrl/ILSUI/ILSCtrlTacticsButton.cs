/*
 * Steps through a list of label keys with left and right buttons, and reports the 1-based
 * selection to m_parent through SendMessage with m_MethodName.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlTacticsButton : ILSCtrl
{
	public Transform				m_parent;

	public ILSButtonMessage			m_btnLeft;
	public ILSButtonMessage			m_btnRight;
	public UILabel					m_lblSelected;

	public string					m_MethodName		= string.Empty;
	public string[]					m_strLabelParam;
	private int						m_iCurSelected;

	/// <summary>
	/// index is 1-based, and values outside 1..Length are ignored. With three keys, index 3 maps to
	/// key 2, shows it and hides the right arrow; index 1 hides the left one.
	/// </summary>
	public void SetSelected( int index )
	{
		int iSize		= m_strLabelParam.Length;
		int iIndex		= (int)index - 1;
		if( iIndex >= iSize )	return;
		if( iIndex < 0 )		return;

		m_iCurSelected	= (int)index;

		string key		= m_strLabelParam[iIndex];
		m_lblSelected.text = string.Format("[FFFFFF]{0}[-]", ILSSingleton< ILSDataManager >.inst.GetString("label", key));
		m_parent.SendMessage(m_MethodName, m_iCurSelected);

		m_btnLeft.gameObject.SetActive(iIndex == 0					? false : true);
		m_btnRight.gameObject.SetActive(iIndex == iSize-1			? false : true);
	}

	void OnClickLeft()
	{
		SetSelected( m_iCurSelected-1 );
	}

	void OnClickRight()
	{
		SetSelected( m_iCurSelected+1 );
	}
}
