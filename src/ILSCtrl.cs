/*
 * Base control that runs UpdateControl once each time a refresh is requested, and once on every
 * enable.
 */
using UnityEngine;

public class ILSCtrl : MonoBehaviour
{
	protected bool m_bUpdateReserve = false;
	
	/// <summary>
	/// Reading this property consumes the request: the getter returns the flag and clears it.
	/// </summary>
	public bool bUpdateCtrl
	{
		get
		{
			bool bFlag = m_bUpdateReserve;
			m_bUpdateReserve = false;
			return bFlag;
		}
		set
		{
			this.m_bUpdateReserve = value;
		}
	}

	protected int 		m_category;			// storage data type
	protected string	m_szItemName;
 
 	protected virtual void OnEnable()
	{
		bUpdateCtrl = true;
	}
	
	/// <summary>
	/// Because the read clears the flag, each request triggers exactly one UpdateControl, on the
	/// next frame.
	/// </summary>
	protected virtual void Update()
	{
		if(bUpdateCtrl)
		{
			UpdateControl();
		}
	}
	
	protected virtual void UpdateControl()
	{
	}

	public int GetCategory()
	{
		return m_category;
	}

	public string GetItemName()
	{
		return m_szItemName;
	}	

}
