/*
 * Styles a tab button from the UIToggle on the same object. When checked, the normal sprite is
 * hidden by zero alpha, the selected sprite shows at its authored alpha, and the title and icon
 * take the selected color; the reverse happens when unchecked. SetEnable shows a lock sprite,
 * greys the title and turns the BoxCollider off when disabling.
 */
using UnityEngine;

public class ILSCtrlTabButton : MonoBehaviour
{
	public UILabel		m_lblTitle;
	public UISprite		m_sprIcon;

	public UISprite		m_sprLock;
	public UISprite		m_sprNormal;
	public UISprite		m_sprSelected;

	public Color		m_clrNormal		= Color.white;
	public Color		m_clrSelected	= Color.green;

	private float		normalAlpha;
	private float		selectedAlpha;
	private bool		enable;

	void Awake()
	{
		if( m_sprNormal )		m_sprNormal.gameObject.SetActive( true );
		if( m_sprSelected )		m_sprSelected.gameObject.SetActive( true );

		// Authored alphas are captured before SetButton zeroes one of them. Both sprites stay
		// active and are shown or hidden only through alpha.
		if( m_sprNormal )		normalAlpha		= m_sprNormal.color.a;
		if( m_sprSelected )		selectedAlpha	= m_sprSelected.color.a;

		SetButton();
	}

	public void SetButton()
	{
		UIToggle toggle		= gameObject.GetComponent<UIToggle>();
		if( toggle.value )
		{
			if( m_sprNormal )	m_sprNormal.alpha		= 0;
			if( m_sprSelected )	m_sprSelected.alpha		= selectedAlpha;

			if( m_lblTitle )	m_lblTitle.color		= m_clrSelected;
			if( m_sprIcon )		m_sprIcon.color			= m_clrSelected;
		}
		else
		{
			if( m_sprNormal )	m_sprNormal.alpha		= normalAlpha;
			if( m_sprSelected )	m_sprSelected.alpha		= 0;

			if( m_lblTitle )	m_lblTitle.color		= m_clrNormal;
			if( m_sprIcon )		m_sprIcon.color			= m_clrNormal;
		}
	}

	public void SetEnable( bool bEnable )
	{
		enable = bEnable;

		if( bEnable )
		{
			if( m_sprLock )		m_sprLock.gameObject.SetActive( false );
			SetButton();
		}
		else
		{
			if( m_sprLock )		m_sprLock.gameObject.SetActive( true );
			// Only the title is greyed; the icon keeps whatever color SetButton last gave it.
			if( m_lblTitle )	m_lblTitle.color	= new Color( 0.5f, 0.5f, 0.5f, 1 );
		}

		BoxCollider collider	= gameObject.GetComponent<BoxCollider>();
		collider.enabled		= bEnable;
	}
}
