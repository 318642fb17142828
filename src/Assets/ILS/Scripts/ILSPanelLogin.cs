/*
 * Runs the login panel. On enable it reads the saved login choice from a small comma-separated
 * file. If nothing is saved, it runs the first-run language and signup steps; otherwise it
 * restores the Welvatix fields and reopens the login dialog. The dialog coroutine waits, shows
 * only the Welvatix entry and, when auto-login is on, dispatches to the saved provider's handler.
 * Provider handlers hide the entries and start sign-in. The matching On...Auth callbacks send the
 * web server request, using a guest-change request when m_eGuestChangeLogin targets that provider,
 * then rewrite the saved file.
 */
using UnityEngine;
using System.Collections;

public class ILSPanelLogin : ILSPanel
{
	//Dev
	public UIInput m_inpAccountDev;
	public UIInput m_inpPasswordDev;

    // Welvatix
    public UIInput m_inpAccountWelvatix;
    public UIInput m_inpPasswordWelvatix;

	/// <summary>
	/// Login entry roots, indexed by eLoginType. _SetLoginDialog shows index 3, so the array needs
	/// at least four elements.
	/// </summary>
	public Transform[] m_trmLogin;
    public UILabel m_lblCopyright;
	
	/// <summary>
	/// Used only to index m_trmLogin. It is separate from eILSLogin, which is the value that gets
	/// saved.
	/// </summary>
	private enum eLoginType
	{
		Develop = 0,
		Global = 1,
		KOR = 2,
        Welvatix = 3,
	}

	/// <summary>
	/// Provider a guest is switching to. Each successful auth for the matching provider sends the
	/// guest-change request and then resets this to Dev, so later logins take the normal request.
	/// </summary>
	private eILSLogin m_eGuestChangeLogin;

	/// <summary>
	/// Holds "type,account," as written by WriteFile and read back in OnEnable.
	/// </summary>
	private string filename = "Login.inl";

	protected override void Awake()
	{
		// Every entry starts hidden, and nothing is shown until _SetLoginDialog runs.
		for(int i = 0; i < m_trmLogin.Length; i++ )
		{
			m_trmLogin[i].gameObject.SetActive(false);
		}

        m_lblCopyright.text = "ⓒ 2019. Northwind Studio & Contoso Publishing Co.,Ltd. All rights reserved.";
	}

	protected override void OnEnable()
	{
        Debug.Log("Login Enable");
        ILSAndroidManager.inst.CallActivity("Login");

		// Missing or empty content is treated as a first run, so the language and signup steps run
		// instead of the dialog.
		string szFile = ILSFile.Read(filename);

		if (szFile == null || szFile == string.Empty)
		{
			StartCoroutine("BeginStep");
		}
		else
		{
			string delimStr = ",";
			char[] delimiter = delimStr.ToCharArray();

            string[] words = szFile.Split(delimiter);

            // Only a single digit from 0 to 5 is accepted as the saved type. Anything else clears
            // the file and restarts the first-run steps.
            if(words[0] == "0" || words[0] == "1" || words[0] == "2" || words[0] == "3" || words[0] == "4" || words[0] == "5")
            {
                int iLoginType = System.Convert.ToInt32(words[0]);

                ILSAndroidManager.inst.SetLogin((eILSLogin)iLoginType);

                // Example: a saved "2,abc," splits into "2", "abc" and an empty third word, so the
                // account field gets abc and the password field is set empty.
                m_inpAccountWelvatix.value = words[1];
                m_inpPasswordWelvatix.value = words[2];

                SetLoginDialog();
            }
            else
            {
                ILSFile.Write("Login.inl", string.Empty);
                StartCoroutine("BeginStep");
            }
		}
	}

	/// <summary>
	/// Stores the provider's integer value and the current Welvatix account field, each followed by
	/// a comma. The password is never written.
	/// </summary>
	void WriteFile(eILSLogin eLogin)
	{
		string szText = string.Empty;
        szText = string.Format("{0},{1},", (int)eLogin, m_inpAccountWelvatix.value);
		ILSFile.Write(filename, szText);
	}

	public IEnumerator BeginStep()
	{
		// Auto-login is turned off so a later _SetLoginDialog only shows the dialog and does not
		// sign in.
		ILSAndroidManager.inst.SetAutoLogin(false);
			
		ILSCtrlPopupLanguage ctrl = (ILSCtrlPopupLanguage)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLanguage);
		if (ctrl) { ctrl.gameObject.SetActive(true); }
		// Polls once per frame until the language popup reports a change, then waits for end of
		// frame before asking the signup popup to show.
		while (ctrl.IsChanged() == false) { yield return null; }

		yield return new WaitForEndOfFrame();

		ILSCtrlPopupSignup ctrlSignup = (ILSCtrlPopupSignup)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSignup);
		if (ctrlSignup) { ctrlSignup.SetPopup(); }

		yield break;
	}

	public void SetLoginDialog()
	{
		// The coroutine is started by name, so the method name must keep matching this string.
		StartCoroutine("_SetLoginDialog");
	}

	IEnumerator _SetLoginDialog()
	{
		// This two-second delay runs before anything is shown, both when restoring and after a
		// failed auth.
		yield return new WaitForSeconds(2.0f);

		for(int i = 0; i < m_trmLogin.Length; i++ )
		{
			m_trmLogin[i].gameObject.SetActive(false);
		}

        m_trmLogin[(int)eLoginType.Welvatix].gameObject.SetActive(true);

			// With auto-login on, the saved provider is retried. For a guest, a pending switch to
			// Google or Facebook starts that sign-in. Any target other than Welvatix falls back to
			// guest login, and a Welvatix target leaves the dialog open for entry.
			if(ILSAndroidManager.inst.IsAutoLogin() == true)
			{
				eILSLogin eLogin = ILSAndroidManager.inst.GetLogin();
				if( eLogin == eILSLogin.Guest )
				{
					if (m_eGuestChangeLogin == eILSLogin.Google) { OnClickGoogleLogin(); }
					else if (m_eGuestChangeLogin == eILSLogin.Facebook) { OnClickFacebookLogin(); }
					else if (m_eGuestChangeLogin != eILSLogin.Welvatix) { OnClickGuestLogin(); }
				}
				else if( eLogin == eILSLogin.Google )
				{
					OnClickGoogleLogin();
				}
				else
				if( eLogin == eILSLogin.Facebook )
				{
					OnClickFacebookLogin();
				}
                else
                if( eLogin == eILSLogin.Welvatix )
                {
                    OnClickWelvatixLogin();
                }
			}

		yield break;
	}

	/// <summary>
	/// Read by _SetLoginDialog and the three auth callbacks, so it must be set before login starts.
	/// </summary>
	public void SetGusetChangeLogin(eILSLogin eLogin)
	{
		m_eGuestChangeLogin = eLogin;
	}

	void OnClickGuestLogin()
	{
		eILSPanel eCurPanel = ILSPanelManager.inst.GetCurPanel();
		if ( eCurPanel == eILSPanel.Login )
		{
			for(int i = 0; i < m_trmLogin.Length; i++ )
			{
				m_trmLogin[i].gameObject.SetActive(false);
			}

			StartCoroutine("UpdateGuestLogin");
        }
	}

	void OnClickGoogleLogin()
	{
		eILSPanel eCurPanel = ILSPanelManager.inst.GetCurPanel();
		if ( eCurPanel == eILSPanel.Login )
		{
			for(int i = 0; i < m_trmLogin.Length; i++ )
			{
				m_trmLogin[i].gameObject.SetActive(false);
			}
			
			// The sign-in result arrives later through OnGoogleAuth.
			ILSGPGSManager.inst.SignIn();
		}
	}

	void OnClickFacebookLogin()
	{
		eILSPanel eCurPanel = ILSPanelManager.inst.GetCurPanel();
		if ( eCurPanel == eILSPanel.Login )
		{
            // Reports failure straight to OnFacebookAuth with auto-login off, so the dialog
            // reopens after the delay without retrying Facebook.
            ILSAndroidManager.inst.SetAutoLogin(false);
            OnFacebookAuth(false);
		}
	}

    void OnClickWelvatixSignUP()
    {
        // Picks the live or test sign-up URL key from the build's server flag.
        string szURL = ILSDataManager.inst.GetString("url", ILSDataManager.inst.Build_IsLiveServer ? "welvatixSignUpLive" : "welvatixSignUpTest");
        ILSAndroidManager.inst.OpenWebSite(szURL);
    }

    void OnClickWelvatixLogin()
    {
        eILSPanel eCurPanel = ILSPanelManager.inst.GetCurPanel();
        if ( eCurPanel == eILSPanel.Login )
        {
            string szAccount = m_inpAccountWelvatix.value;
            // Empty fields only log and return, leaving the entries visible.
            if (szAccount.Length <= 0)
            {
                Debug.Log(string.Format("Account is null"));
                return;
            }

            string szPassword = m_inpPasswordWelvatix.value;
            if (szPassword.Length <= 0)
            {
                Debug.Log(string.Format("Password is null"));
                return;
            }

            for (int i = 0; i < m_trmLogin.Length; i++ )
            {
                m_trmLogin[i].gameObject.SetActive(false);
            }
            
            // Entries are hidden before this call, and the result arrives through OnWelvatixAuth.
            ILSWelvatixManager.inst.Login(szAccount, szPassword);

        }
    }

	/// <summary>
	/// On success it sends the login request and saves Google as the last provider; on failure it
	/// reopens the dialog.
	/// </summary>
	public void OnGoogleAuth(bool result)
	{
		eILSPanel eCurPanel = ILSPanelManager.inst.GetCurPanel();
		if ( eCurPanel == eILSPanel.Login )
		{
			if (result == true)
			{
				string szAccount = ILSGPGSManager.inst.GetUserID();
				if (m_eGuestChangeLogin == eILSLogin.Google)
				{
					string szDeviceID = ILSAndroidManager.inst.GetUUID();
					ILSWebServer.inst.RequestWebServerGuestChangeGoogleLogin(szAccount, szDeviceID);
					// Clearing the pending switch keeps the next Google login on the normal
					// request.
					SetGusetChangeLogin(eILSLogin.Dev);
				}
				else
				{
					ILSWebServer.inst.RequestWebServerGoogleLogin(szAccount);
				}

				WriteFile(eILSLogin.Google);
			}
			else
			{
				SetLoginDialog();
			}
		}
	}

	public void OnFacebookAuth(bool result)
	{
		eILSPanel eCurPanel = ILSPanelManager.inst.GetCurPanel();
		if ( eCurPanel == eILSPanel.Login )
		{
			if (result == true)
			{
                string szAccount = ILSFacebookManager.inst.GetUserID();
				if (m_eGuestChangeLogin == eILSLogin.Facebook)
				{
					string szDeviceID = ILSAndroidManager.inst.GetUUID();
					ILSWebServer.inst.RequestWebServerGuestChangeFacebookLogin(szAccount, szDeviceID);
					SetGusetChangeLogin(eILSLogin.Dev);
				}
				else
				{
					ILSWebServer.inst.RequestWebServerFacebookLogin(szAccount);
				}

				WriteFile(eILSLogin.Facebook);
			}
			else
			{
				SetLoginDialog();
			}
		}
	}

    /// <summary>
    /// Follows the same flow as OnGoogleAuth, using the Welvatix manager's user ID and requests.
    /// </summary>
    public void OnWelvatixAuth(bool result)
    {
        eILSPanel eCurPanel = ILSPanelManager.inst.GetCurPanel();
        if ( eCurPanel == eILSPanel.Login )
        {
            if (result == true)
            {
                string szAccount = ILSWelvatixManager.inst.GetUserID();
                if (m_eGuestChangeLogin == eILSLogin.Welvatix)
                {
                    string szDeviceID = ILSAndroidManager.inst.GetUUID();
                    ILSWebServer.inst.RequestWebServerGuestChangeWelvatixLogin(szAccount, szDeviceID);
                    SetGusetChangeLogin(eILSLogin.Dev);
                }
                else
                {
                    ILSWebServer.inst.RequestWebServerWelvatixLogin(szAccount);
                }
                
                WriteFile(eILSLogin.Welvatix);
            }
            else
            {
                SetLoginDialog();
            }
        }
    }

	/// <summary>
	/// Waits each frame for a non-empty device ID and sends a guest login. It then waits until the
	/// club manager moves m_iGuestClubID away from -1, which marks a reply that has not arrived
	/// yet.
	/// </summary>
	public IEnumerator UpdateGuestLogin()
	{
		float fTimeOut = 0.0f;

		eILSPanel eCurPanel = ILSPanelManager.inst.GetCurPanel();

		if ( eCurPanel == eILSPanel.Login )
		{
			while(true)
			{
				fTimeOut += 1.0f * Time.deltaTime;

				string szAccount = ILSAndroidManager.inst.GetUUID();
				if( szAccount.Length <= 0 )
				{
					yield return null;
				}
				else
				{
					ILSWebServer.inst.RequestWebServerGuestLogin(szAccount);

					while(true)
					{
						if (ILSClubManager.m_iGuestClubID != -1) { break; }
						yield return null;
					}

					// When an auto-login gets club ID 0, the marker is reset to -1 and the request
					// is sent once more before the answer is accepted.
					if( ILSAndroidManager.inst.IsAutoLogin() == true 
					&&	ILSClubManager.m_iGuestClubID == 0 )
					{
						ILSClubManager.m_iGuestClubID = -1;

						ILSWebServer.inst.RequestWebServerGuestLogin(szAccount);
						
						while(true)
						{
							if (ILSClubManager.m_iGuestClubID != -1) { break; }
							yield return null;
						}
					}

                    // The account and club ID from the guest reply become the active session
                    // before Guest is saved.
                    ILSWebServer.m_szAccount = ILSClubManager.m_szGuestAccount;

					ILSSingleton<ILSClubManager>.inst.SetMyClubID(ILSClubManager.m_iGuestClubID);
					
					WriteFile(eILSLogin.Guest);
						
					yield break;
				}
			}
		}
		
		yield break;
	}

	/// <summary>
	/// Both fields must be non-empty, and every character must pass the unavailable, blank and
	/// English-or-digit checks. The first failing character shows client message 1 and stops.
	/// Unlike the other handlers, this one does not check the current panel.
	/// </summary>
	void OnClickNewAccount()
	{
		string szAccount = m_inpAccountDev.value;
		
		if(szAccount.Length <= 0)
		{
			Debug.Log(string.Format("Account is null"));
			return;
		}

		for(int i = 0; i < szAccount.Length; i++)
		{
			char c = szAccount[i];

			if(ILSGlobal.IsUnavailableChar(c) == true ||
			   ILSGlobal.IsBlank(c) == true ||
			   !(ILSGlobal.IsEnglish(c) || ILSGlobal.IsNumeric(c)))
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSDataManager.inst.GetClientMessage(1));
				return;
			}
		}

		string szPassword = m_inpPasswordDev.value;
		
		if(szPassword.Length <= 0)
		{
			Debug.Log(string.Format("Password is null"));
			return;
		}
		
		for(int i = 0; i < szPassword.Length; i++)
		{
			char c = szPassword[i];
			
			if(ILSGlobal.IsUnavailableChar(c) == true ||
			   ILSGlobal.IsBlank(c) == true ||
			   !(ILSGlobal.IsEnglish(c) || ILSGlobal.IsNumeric(c)))
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSDataManager.inst.GetClientMessage(1));
				return;
			}
		}

		ILSWebServer.inst.RequestWebServerNewAccount(szAccount, szPassword);

		// Saves Dev as the provider, but the file records the Welvatix account field, not the Dev
		// account.
		WriteFile(eILSLogin.Dev);
	}

	void OnClickLogin()
	{
		eILSPanel eCurPanel = ILSPanelManager.inst.GetCurPanel();
		if ( eCurPanel == eILSPanel.Login )
		{
			string szAccount = m_inpAccountDev.value;

			if(szAccount.Length <= 0)
			{
				Debug.Log(string.Format("Account is null"));
				return;
			}
			
			string szPassword = m_inpPasswordDev.value;
			
			if(szPassword.Length <= 0)
			{
				Debug.Log(string.Format("Password is null"));
				return;
			}
			
			// Only emptiness is checked here, with no per-character validation as in
			// OnClickNewAccount.
			ILSWebServer.inst.RequestWebServerAccountLogin(szAccount, szPassword);

			WriteFile(eILSLogin.Dev);
		}
	}

}
