/*
 * Lets the user type or paste an image address for the association emblem, previews it, and sends
 * it once the preview has loaded. StartPreview strips the scheme, rejects disallowed characters
 * and loads the image over https. On success it enables apply and stores the address in
 * successURL, which OnClickApply sends.
 */
using UnityEngine;
using System.Collections;

using ILoveSoccer;
using JalrinoGlobalTypes;

public class ILSCtrlPopupAssosiationChangeEmblem : ILSCtrl {
	public UIImageButton m_btnApply;
	public UIInput m_inpAddress;
	public DownloadTextureEmblem m_sprPicture;

	/// <summary>
	/// Address of the last preview that loaded; it is emptied when a new preview starts.
	/// </summary>
	private string successURL = string.Empty;
	
	#region Input
	private void OnClickExit() {
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}// private void OnClickExit() {
	
	private void OnDisable() {
		this.m_inpAddress.text = string.Empty;
	}

	public void SetPopup(string strAddress) {
		this.gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);
		
		this.m_inpAddress.text = strAddress;
		// Stopping by name first means only one preview runs at a time.
		this.StopCoroutine("StartPreview");
		this.StartCoroutine("StartPreview");
	}

	System.Collections.IEnumerator StartPreview() {
		// Apply is enabled again only for an address whose preview loaded.
		m_btnApply.isEnabled = false;
		this.successURL = string.Empty;
		
		// The scheme is dropped so the stored address has none, and https is always added when
		// loading.
		if ( this.m_inpAddress.text.Contains( "http://" ) ) {
			this.m_inpAddress.text = this.m_inpAddress.text.Substring( 7 );
		}
		else if ( this.m_inpAddress.text.Contains( "https://" ) ) {
			this.m_inpAddress.text = this.m_inpAddress.text.Substring( 8 );
		}
		
		for ( int i = 0; i < this.m_inpAddress.text.Length; i++ ) {
			char check = this.m_inpAddress.text[i];
			
			// Any disallowed character shows a message and ends the preview with apply still off.
			if ( ILSGlobal.IsUnavailableAddress(check) ) {
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetClientMessage( 1 ) );
				yield break;
			}
		}
		
		// Load Picture
		yield return StartCoroutine( this.m_sprPicture.StartSetTexture( string.Format( "https://{0}", this.m_inpAddress.text ) ) );
		
		// bSuccessURL tells whether the load worked; only then is the address kept.
		if (m_sprPicture.bSuccessURL) {
			m_btnApply.isEnabled = true;
			this.successURL = this.m_inpAddress.text;
		}
		else {
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetClientMessage( "assEmblemFailed" ) );
			yield break;
		}
		
		yield break;
	}
	
	public void OnClickPreview() {
		this.StopCoroutine("StartPreview");
		this.StartCoroutine("StartPreview");
	}
	
	private void OnClickApply() {
		ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationEmblemChange(this.successURL);
		this.OnClickExit();
	}
	
	private void OnClickPaste() {
		this.m_inpAddress.text = UniClipboard.GetText();
		// Pasted text is cut to 128 characters before the preview runs.
		if (this.m_inpAddress.text.Length > 128) {
			this.m_inpAddress.text = this.m_inpAddress.text.Remove(128);
		}
		this.OnClickPreview();
	}
	//End Of Input
	#endregion
}
