/*
 * Sets up one tutorial step. SetEnable fills the label from the tutorial string table keyed by
 * this object's name, and routes the next, skip and click-next controls to the PopupTutorial ctrl.
 * Those controls stay disabled or hidden until OnLabelAnimEnd turns them on. GetEndTime gives the
 * timeout moment, measured from when the step was last switched on.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlTutorial : ILSCtrl
{	
	public eCtrlTutorialType	m_eType;
	public UILabel 				m_lblText;

	public UIImageButton 		m_btnNext;
	public UIImageButton 		m_btnSkip;

	public GameObject			m_objClickNext;

	public Transform			m_rootCollider;

	//
	public eILSPanel			m_eActivePanel		= eILSPanel.Home;
	public float				m_fTimeOut			= 5.0f;
	private float				m_fStartTime;

	/// <summary>
	/// Start time plus m_fTimeOut: a step started at 12 s with the default 5 s gives 17 s.
	/// </summary>
	public float GetEndTime()
	{
		return m_fStartTime + m_fTimeOut;
	}

	public void SetEnable( bool bEnable )
	{
		// Start time is reset only when an inactive object is turned on, so repeated enables while
		// it is shown keep the original start.
		if( !gameObject.active && bEnable  )
			m_fStartTime	= Time.time;

		if( m_lblText )
		{
			m_lblText.gameObject.SetActive( false );
			m_lblText.text		= ILSSingleton< ILSDataManager >.inst.GetString("tutorial", name );
			m_lblText.gameObject.SetActive( bEnable );
		}

		gameObject.SetActive( bEnable );
		if(!bEnable)
			return;

		if( m_btnNext )
		{
			m_btnNext.isEnabled 	= false;
			m_btnNext.GetComponent<UIButtonMessage>().target	= ILSSingleton<ILSCtrlManager>.inst.GetCtrl( eCtrl.PopupTutorial ).gameObject;
		}
		if( m_btnSkip )
		{
			m_btnSkip.isEnabled = false;
			m_btnSkip.GetComponent<UIButtonMessage>().target	= ILSSingleton<ILSCtrlManager>.inst.GetCtrl( eCtrl.PopupTutorial ).gameObject;
		}
		if( m_objClickNext )
		{
			m_objClickNext.SetActive(false);
			m_objClickNext.SetActive(false);
			m_objClickNext.GetComponent<UIButtonMessage>().target	= ILSSingleton<ILSCtrlManager>.inst.GetCtrl( eCtrl.PopupTutorial ).gameObject;
		}

		// For any type other than the default one, every child of m_rootCollider must carry a
		// UISprite. That sprite is made fully transparent while staying active.
		if( m_eType != default(eCtrlTutorialType) )
		{
			if( m_rootCollider )
			{
				for(int i = 0; i < m_rootCollider.GetChildCount(); ++i)
				{
					UISprite sprite = m_rootCollider.GetChild( i ).GetComponent<UISprite>();
					sprite.color	= new Color( 0, 0, 0, 0 );
				}
			}
		}

		// Anchors in this step are pointed at the tutorial manager's 2D camera.
		UIAnchor[] uIAnchors	= gameObject.GetComponentsInChildren<UIAnchor>();
		for(int i = 0; i < uIAnchors.Length; ++i)
		{
			uIAnchors[i].uiCamera	= ILSSingleton< ILSTutorialManager >.inst.m_2DCamera;
		}

	}

	void OnLabelAnimEnd()
	{
		if( m_btnNext )
		{
			m_btnNext.isEnabled 	= true;
		}
		if( m_btnSkip )
		{
			m_btnSkip.isEnabled		= true;
		}
		// Timeout steps never show the click-next object.
		if( m_eType != eCtrlTutorialType.Timeout )
		{		
			if( m_objClickNext )
			{
				m_objClickNext.SetActive(true);
			}
		}
	}
}
