/*
 * Shows one tip out of the children of m_trmTipRoot. Awake indexes every child by the number
 * before the first '.' in its name and hides it. SetPopup hides all tips, shows the one for the
 * key and right-aligns the localized labels among its direct children. OnClickExit hides it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ILSCtrlPopupTip : ILSCtrl
{
	public Transform m_trmTipRoot;
	private Transform selected;

	Dictionary<int, Transform> m_mapTip;

	void Awake()
	{
		m_mapTip = new Dictionary<int, Transform>();

		for (int i = 0; i < m_trmTipRoot.childCount; ++i)
		{
			Transform vTrm		= m_trmTipRoot.GetChild(i);
			string[] strSplit	= vTrm.name.Split(new char[] { '.' });

			// A child named "12.Intro" gets key 12. A name without a leading number makes
			// Convert.ToInt32 throw, and two children with the same number make Add throw.
			m_mapTip.Add(System.Convert.ToInt32(strSplit[0]), vTrm);
			vTrm.gameObject.SetActive(false);
		}
	}

	Transform GetTipTransform(int iKey)
	{
		Transform ptmTip;
		bool bResult = m_mapTip.TryGetValue(iKey, out ptmTip);

		return ptmTip;
	}

	void OnClickExit()
	{
		if( selected != null )
		{
			selected.gameObject.SetActive(false);
			selected = null;
		}

		this.transform.gameObject.SetActive(false);
	}

	public void SetPopup(int idx)
	{
		for (int i = 0; i < m_trmTipRoot.childCount; ++i)
		{
			Transform vTrm = m_trmTipRoot.GetChild(i);
			vTrm.gameObject.SetActive(false);			
		}

		this.gameObject.SetActive(true);

		selected = GetTipTransform(idx);

		if( selected != null )
		{
			selected.gameObject.SetActive(true);

			for( int i = 0; i < selected.transform.childCount; ++i )
			{
				Transform child = selected.transform.GetChild(i);
				if(child)
				{
					ILSLocalLabel pLocalLabel = child.gameObject.GetComponent<ILSLocalLabel>();
					if( pLocalLabel ) { pLocalLabel.UpdateAlignRight(true); }
				}
			}
		}
	}
}
