/*
 * Shows a row of progress pips. There is a background for each of the first max slots and a fill
 * for each of the first curProgress, and a curProgress of -1 hides everything. For example, max 5
 * with curProgress 2 shows five backgrounds and two fills.
 */
using UnityEngine;

public class ILSCtrlProgressIcon : ILSCtrl 
{
	public UISprite[] m_sprProgressBack;
	public UISprite[] m_sprProgress;
	
	public void SetProgress( int max, int curProgress )
	{
		for(int i=0; i<m_sprProgressBack.Length; ++i )
		{
			if( curProgress == -1 )
			{
				m_sprProgressBack[i].gameObject.SetActive(false);
				m_sprProgress[i].gameObject.SetActive(false);
			}
			else
			{
				m_sprProgressBack[i].gameObject.SetActive(max > i ? true : false);
				m_sprProgress[i].gameObject.SetActive(curProgress > i ? true : false);
			}
		}
	}
}
