/*
 * Shows a donation popup with three tiers and enables donate only when the player has enough SP or
 * GP for the chosen tier. It then sends that tier to the server.
 */
using UnityEngine;

using ILoveSoccer;
using JalrinoGlobalTypes;

public class ILSCtrlPopupAssosiationDonation : ILSCtrl {
	protected int m_iSelectIndex;
	public UIImageButton m_btnDonate;
	public UILabel[] m_lblContribute;

	#region Input
	private void OnClickExit() {
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}// private void OnClickExit() {
	
	public void SetPopup() {
		transform.gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);
		
		m_lblContribute[0].text = string.Format("> {0} ▲{1}, {2} x{3}", ILSSingleton<ILSDataManager>.inst.GetString("label", "contribute"), 10, ILSSingleton<ILSDataManager>.inst.GetString("item", "AutoMatch"), 5);
		m_lblContribute[1].text = string.Format("> {0} ▲{1}, {2} x{3}", ILSSingleton<ILSDataManager>.inst.GetString("label", "contribute"), 50, ILSSingleton<ILSDataManager>.inst.GetString("item", "AutoMatch"), 25);
		m_lblContribute[2].text = string.Format("> {0} ▲{1}, {2} x{3}", ILSSingleton<ILSDataManager>.inst.GetString("label", "contribute"), 200, ILSSingleton<ILSDataManager>.inst.GetString("item", "AutoMatch"), 100);

		ILSPanel.InitToggle(2);
		// Opens with the first tier selected; selection values run from 1 to 3, and 0 means none.
		this.OnClickType(1);
	}
	
	private void OnClickType(int idx) {
		m_iSelectIndex = idx;
		
		// Tiers 1 and 2 need 10000 and 50000 SP, and tier 3 needs 100 GP.
		this.m_btnDonate.isEnabled = true;
		if (m_iSelectIndex == 1) {
			if (ILSSingleton<ILSClubManager>.inst.GetSP() < 10000) {
				this.m_btnDonate.isEnabled = false;
			}
		}
		else if (m_iSelectIndex == 2) {
			if (ILSSingleton<ILSClubManager>.inst.GetSP() < 50000) {
				this.m_btnDonate.isEnabled = false;
			}
		}
		else if (m_iSelectIndex == 3) {
			if (ILSSingleton<ILSClubManager>.inst.GetGP() < 100) {
				this.m_btnDonate.isEnabled = false;
			}
		}
	}
	
	private void OnClickDonation() {
		if (m_iSelectIndex == 0) {
			return;
		}
		
		// The server counts tiers from zero, so selection 1 is sent as 0.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationDonation(m_iSelectIndex - 1);
		this.OnClickExit();
	}
	//End Of Input
	#endregion
}
