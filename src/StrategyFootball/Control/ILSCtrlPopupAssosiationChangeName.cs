/*
 * Shows a popup for renaming the association, with apply enabled only at 100 contribution or more.
 * It sends the name once the name passes validation and the chat filter.
 */
using UnityEngine;

using ILoveSoccer;
using JalrinoGlobalTypes;

public class ILSCtrlPopupAssosiationChangeName : ILSCtrl {
	public UIImageButton m_btnApply;
	public UIInput m_inpClubName;
	
	#region Input
	private void OnClickExit() {
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}// private void OnClickExit() {
	
	private void OnDisable() {
		this.m_inpClubName.text = string.Empty;
	}

	public void SetPopup(int iContribution) {
		this.m_inpClubName.text = string.Empty;

		this.gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);
		
		if (iContribution < 100) {
			this.m_btnApply.isEnabled = false;
		}
		else {
			this.m_btnApply.isEnabled = true;
		}
	}
	
	private void OnClickApply() {
		// Check Club Name
		string szClubName = this.m_inpClubName.text;
		// An invalid name returns silently and leaves the popup open.
		if( !ILSGlobal.IsValidString( szClubName, true, false ) ) {
			return;
		}
		
		string testString = ILSSingleton<ILSDataManager>.inst.ChatFiltering( szClubName );
		this.m_inpClubName.text = testString;
		// If filtering changed the name, the filtered text stays in the input, a message is shown
		// and nothing is sent.
		if( testString != szClubName ) {
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetClientMessage( 1 ) );
			return;
		}
		
		ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationNameChange(szClubName);
		this.OnClickExit();
	}
	//End Of Input
	#endregion
}
