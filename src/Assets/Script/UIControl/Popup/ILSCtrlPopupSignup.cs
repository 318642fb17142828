/*
 * Shows the terms agreement popup: the agree button stays disabled until both checkboxes are
 * checked, agreeing opens the login dialog, and exiting quits the application.
 */
using UnityEngine;

public class ILSCtrlPopupSignup : ILSCtrl
{
	public UIImageButton m_btnAgree;
	public UIToggle[] m_chkButton;

	#region
	void Awake()
	{
		// 약관 확인 전까지는 비활성화
		m_btnAgree.isEnabled = false;
	}


	void OnClickExit()
	{
		// 약관 확인 및 동의 거부했으므로 애플리케이션 종료
		Application.Quit();
	}
	#endregion

	public void SetPopup()
	{
		// Disabled on every open, not only in Awake; OnClickCheckBox enables it again.
		m_btnAgree.isEnabled = false;
		transform.gameObject.SetActive( true );
	}

	public void OnClickCheckBox()
	{
		// 두개 다 체크가 되어 있으면 약관 확인 버튼 활성화
		if( m_chkButton[0].isChecked == true && m_chkButton[1].isChecked == true )
		{
			m_btnAgree.isEnabled = true;
		}
		else
		{
			m_btnAgree.isEnabled = false;
		}
	}
	
	void OnClickView( int idx )
	{
		ILSCtrlWebView popup = (ILSCtrlWebView)ILSSingleton<ILSCtrlManager>.inst.GetCtrl( eCtrl.PopupWebView );

		if(popup == null)
			return;
			
		// Indexes 0 and 1 open the two signup web pages, and any other value opens nothing.
		if ( idx == 0 )
		{
			popup.OpenWebView( eWebViewType.Signup, 0 );

		}
		else if ( idx == 1 )
		{
			popup.OpenWebView( eWebViewType.Signup, 1 );
		}

	}

	void OnClickAgree ()
	{
		ILSPanelLogin panel = (ILSPanelLogin)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel( eILSPanel.Login );
		if ( panel != null)
		{
			panel.SetLoginDialog();
		}
		
		transform.gameObject.SetActive(false);
	}

	void OnClickDone()
	{
		// Done goes through OnClickExit, so it also quits the application.
		OnClickExit();
	}
}
