/*
 * Fades two cover sprites over a scroll view and flashes one again when the view is being pulled
 * at an end. Awake caches the UIScrollView on the same GameObject. Each Update lowers both alphas.
 * Once both are at zero and a SpringPanel is active, it shows the upper cover at scroll value 0 or
 * the lower cover at 1.
 */
using UnityEngine;
using System;

/// <summary>
/// 스크롤뷰 커버
/// </summary>
public class ILSCtrlScrollCover : ILSCtrl
{
	public UISprite m_sprCoverUpper;
	public UISprite m_sprCoverLower;
	
	//////////////////////////////////////////////////////////////////////
	private UIScrollView m_scroll;
	
	void Awake()
	{			
		m_scroll = gameObject.GetComponent<UIScrollView>();
	}
	
	protected override void Update()
	{
		base.Update();
		// A full cover fades in 20 frames at 0.05 per frame. Math.Max stops the alpha at exactly
		// 0, which the equality tests below rely on.
		m_sprCoverUpper.alpha = Math.Max(0.0f, m_sprCoverUpper.alpha - 0.05f);
		m_sprCoverLower.alpha = Math.Max(0.0f, m_sprCoverLower.alpha - 0.05f);
		
		SpringPanel springPanel = m_scroll.gameObject.GetComponent<SpringPanel>();
		if( springPanel == null  )
			return;
		
		if(( springPanel.gameObject.active == true ) && 
			( m_sprCoverUpper.alpha == 0.0f ) && ( m_sprCoverLower.alpha == 0.0f ))
		{
			if( m_scroll.verticalScrollBar!= null )
			{
				if( m_scroll.verticalScrollBar.scrollValue == 0.0f ) // top
					m_sprCoverUpper.alpha = 1.0f;
				
				if( m_scroll.verticalScrollBar.scrollValue == 1.0f ) // bottom
					m_sprCoverLower.alpha = 1.0f;
			}
		}
	}
}
