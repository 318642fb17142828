/*
 * Spins two loading sprites while active, and shows one of two mode views depending on whether the
 * current panel is the arcade match.
 */
using UnityEngine;
using System.Collections;

public class ILSCtrlAuto : ILSCtrl
{
	public UISprite[] 			m_sprLoading;
	public UILabel[]			m_lblCount;		
	public GameObject[]			m_objMode;
	
	/// <summary>
	/// The running loop is stopped first, so enabling again never leaves two loops running.
	/// </summary>
	public void SetAutoEnable(bool bEnable)
	{
		StopCoroutine("LoadingUpdateForce");
		gameObject.SetActive(bEnable);
		if (bEnable)
		{
			StartCoroutine("LoadingUpdateForce");
		}
	}
	
	float 	m_fRotate = 0.0f;
	
	public int m_iDegree = 45;
	public float m_fSpeed = 0.1f;
	
	/// <summary>
	/// Each step adds m_iDegree and wraps to 0 at 360; with 45, one full turn takes 8 steps. The
	/// negative angle turns the icons clockwise.
	/// </summary>
	void RotateIcon()
	{
		m_fRotate += m_iDegree;
		
		if ( m_fRotate>=360.0f )
		{
			m_fRotate = 0.0f;
		}
		
		m_sprLoading[0].transform.localRotation = Quaternion.Euler(0f, 0f, -m_fRotate);
		m_sprLoading[1].transform.localRotation = Quaternion.Euler(0f, 0f, -m_fRotate);
	}
	
	/// <summary>
	/// Rotates once every m_fSpeed seconds of accumulated frame time. oldPanel starts as Match, so
	/// the mode views are first set on any panel other than Match, and after that only when the
	/// panel changes.
	/// </summary>
	public IEnumerator	LoadingUpdateForce()
	{
		eILSPanel oldPanel = eILSPanel.Match;
		float fTime = 0f;
		
		while(true)
		{
			if ( fTime >= m_fSpeed )
			{
				RotateIcon();
				fTime = 0f;
			}
			else
			{
				fTime += Time.deltaTime;
			}
		
			if(oldPanel != ILSSingleton<ILSPanelManager>.inst.GetCurPanel())
			{
				oldPanel = ILSSingleton<ILSPanelManager>.inst.GetCurPanel();
				// only arcade mode
				if(oldPanel != eILSPanel.MatchArcade)
				{
					m_objMode[0].SetActive(true);
					m_objMode[1].SetActive(false);
				}
				else
				{
					m_objMode[1].SetActive(true);
					m_objMode[0].SetActive(false);
					// In arcade mode, the label shows the auto-run limit count from
					// ILSCtrlPopupAutorun.
					m_lblCount[1].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "autoMatchIng"), ILSCtrlPopupAutorun.m_limitCnt);
				}
			}

			yield return null;
		}
	}
}
