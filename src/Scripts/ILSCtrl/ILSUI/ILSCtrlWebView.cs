/*
 * Hosts an embedded WebViewObject for signup, event and community pages. The public OpenWebView
 * overloads pick a URL and title. _OpenWebView loads that URL, sets margins and shows the
 * back/forward buttons and the do-not-display control per page type, then makes both the object
 * and the web view visible. Update enables the back and forward buttons only while the page
 * history allows it, and OnClickExit undoes the two visibility steps. szURL is set only by the
 * event and community paths, and OnClickGoLink opens it outside the app.
 */
using UnityEngine;
using System;
using LitJson;

public class ILSCtrlWebView : ILSCtrl
{
	private string 				szURL		= string.Empty;

	public WebViewObject 		webViewObject;
	public UIImageButton[]		m_btnMovePage;
	public Transform			m_trmDoNotDisplay;
	public UIToggle				m_toggle;

	public UILabel				m_lblTitle;
	public GameObject			m_trmGoBoard;

    void Awake()
	{
		m_trmGoBoard.gameObject.SetActive(false);
	}

	/// <summary>
	/// A URL given directly uses the signup layout with no navigation buttons. The title falls back
	/// to the URL when none is given.
	/// </summary>
	public void OpenWebView( string url, string title = null )
	{
		_OpenWebView( eWebViewType.Signup, url );

		m_lblTitle.text	= ( title == null ) ? url : title;
	}

	public void OpenWebView( eWebViewType eType, int param = 0 )
	{
		// Cleared first, so a skipped event page or an unknown signup param leaves an empty title.
		m_lblTitle.text = string.Empty;
		if( eType == eWebViewType.Event )
		{
			// param 0 always opens the event page. Any other value opens it only when today's date
			// differs from the stored ILSAndroidManager.m_szWebViewTime. DateTime.Today has a zero
			// time of day, so a stored value with a time part never matches and the page opens.
			bool bOpenFlag = ( param == 0 ) ? true : false;

			if( !bOpenFlag )
			{
				DateTime dtNow = new DateTime();
				dtNow		= DateTime.Today;
				DateTime dtCompare	= Convert.ToDateTime(ILSAndroidManager.m_szWebViewTime);

				int result	= DateTime.Compare( dtNow, dtCompare );
				if( result != 0 )
				{
					bOpenFlag	= true;
				}
				else
				{
					bOpenFlag	= false;
				}
				
				Debug.Log(string.Format("dtNow: {0}, dtCompare: {1}",dtNow, dtCompare));

			}
			
			if( bOpenFlag )
			{
				szURL	= ILSSingleton< ILSDataManager >.inst.GetString( "url", "eventWelvatix" );
			_OpenWebView( eWebViewType.Event, szURL );

				m_lblTitle.text	= ILSSingleton< ILSDataManager >.inst.GetString("label", "eventPage");
			}
		}
		else if( eType == eWebViewType.Community )
		{
			{
				szURL	= ILSSingleton< ILSDataManager >.inst.GetString( "url", "communityWelvatix" );
				_OpenWebView( eWebViewType.Community, szURL );

				m_lblTitle.text	= szURL;
			}
		}
		else if( eType == eWebViewType.Signup )
		{
			// Only params 0 and 1 open a page.
			if( param == 0 )
			{
				_OpenWebView( eWebViewType.Signup, ILSSingleton< ILSDataManager >.inst.GetString( "url", "signup1Welvatix" ) );
				m_lblTitle.text	= ILSSingleton< ILSDataManager >.inst.GetString("label", "signup2");
			}
			
			if( param == 1)
			{
				_OpenWebView( eWebViewType.Signup, ILSSingleton< ILSDataManager >.inst.GetString( "url", "signup2Welvatix" ) );
				m_lblTitle.text	= ILSSingleton< ILSDataManager >.inst.GetString("label", "signup3");
			}
		}
	}

	private void _OpenWebView( eWebViewType eType, string szURL )
	{
		// An empty URL, such as an empty string-table entry, opens nothing and leaves visibility
		// as it was.
		if( szURL == string.Empty )
			return;

		webViewObject.Init ((string msg) => {
			Debug.Log(string.Format("CallFromJS[{0}]", msg));
		} ,false,"Mozilla/5.0 (iPhone; CPU iPhone OS 7_1_2 like Mac OS X) AppleWebKit/537.51.2 (KHTML, like Gecko) Version/7.0 Mobile/11D257 Safari/9537.53");
		
		webViewObject.LoadURL( szURL );

        // Top offset scales 70 px from a 720 reference height using integer math: 1080 gives 105,
        // and 1280 gives 124.
        int offsetY = 70 * ILSGlobal.orignalHeight / 720;

		if( eType == eWebViewType.Signup )
		{
			m_btnMovePage[0].gameObject.SetActive( false );
			m_btnMovePage[1].gameObject.SetActive( false );
			m_trmDoNotDisplay.gameObject.SetActive( false );

			webViewObject.SetMargins ( 10, offsetY, 10, 10 );
		}
		else if( eType == eWebViewType.Community )
		{
			m_btnMovePage[0].gameObject.SetActive( true );
			m_btnMovePage[1].gameObject.SetActive( true );
			m_trmDoNotDisplay.gameObject.SetActive( false );
			
			webViewObject.SetMargins ( 10, offsetY, 10, 10 );
		}
		else if( eType == eWebViewType.Event )
		{
			m_btnMovePage[0].gameObject.SetActive( true );
			m_btnMovePage[1].gameObject.SetActive( true );
			m_trmDoNotDisplay.gameObject.SetActive( true );
			
			// Event pages keep the same offset at the bottom as at the top.
			webViewObject.SetMargins ( 10, offsetY, 10, offsetY );

			DateTime dtNow = new DateTime();
			dtNow		= DateTime.Today;
			DateTime dtCompare	= Convert.ToDateTime(ILSAndroidManager.m_szWebViewTime);

			Debug.Log(string.Format("dtNow: {0}, dtCompare: {1}",dtNow, dtCompare));

			int result					= DateTime.Compare( dtNow, dtCompare );
			// The do-not-display toggle starts checked when the stored date is today.
			m_toggle.value				= ( result == 0 ) ? true : false;
		}

		gameObject.SetActive(true);//don't forget this!
		webViewObject.SetVisibility (true);//don't forget this!
	}
	
	private void OnClickExit()
	{
		webViewObject.SetVisibility (false);//don't forget this!
		gameObject.SetActive(false);
	}
	
	public void OnClickDoNotDisplay()
	{
		ILSSingleton<ILSAndroidManager>.inst.CheckWebView( "1" );
		OnClickExit();
	}
	
	protected override void Update()
	{
		m_btnMovePage[0].isEnabled	= webViewObject.CanGoBack();
		m_btnMovePage[1].isEnabled	= webViewObject.CanGoForward();
	}
	
	/// <summary>
	/// Closes the view only on Android, and only when there is no page to go back to; otherwise the
	/// key does nothing here.
	/// </summary>
	public void OnBackKey()
	{
		if( Application.platform == RuntimePlatform.Android )
		{
			if( m_btnMovePage[0].isEnabled == false )
			{
				OnClickExit();
			}
		}
	}
	
	private void OnClickGoBack()
	{
		webViewObject.GoBack ();
	}
	
	private void OnClickGoForward()
	{
		webViewObject.GoForward ();
	}
	
	private void OnClickGoBoard()
	{
	}
	
	/// <summary>
	/// Closes the embedded view first, then opens szURL through ILSAndroidManager.
	/// </summary>
	private void OnClickGoLink()
	{
		OnClickExit();
		ILSSingleton<ILSAndroidManager>.inst.OpenWebSite( szURL );
	}
}
