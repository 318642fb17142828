/*
 * Shows a popup for setting one association buff, lets the user choose between two options and
 * sends that choice to the server. SetPopup fills the labels from the buff index, buff level and
 * the fund table for the member count, and disables apply when the contribution falls short.
 */
using UnityEngine;
using JalrinoGlobalTypes;

public class ILSCtrlPopupAssosiationAdjust : ILSCtrl {
	public UIImageButton m_btnApply;
	public UILabel m_lblTitie;
	public UILabel m_lblBenefit;
	public UILabel[] m_lblOption;
	public UILabel[] m_lblNeeded;
	
	/// <summary>
	/// One-based buff index from SetPopup; zero means none was set and blocks apply.
	/// </summary>
	protected int m_buffIndex;
	protected int m_iSelectIndex;

	#region Input
	private void OnClickExit() {
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}

	public void SetPopup(int buffIndex, int buffLevel, int iContribution, int iMemberCount) {
		this.transform.gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);
 
		ILSPanel.InitToggle(44);
		// Resets the choice to the first option each time the popup opens.
		OnClickAdjustType(0);
		m_buffIndex = buffIndex;
		
		this.m_btnApply.isEnabled = true;
		sDataAssociationBuildingBuffFund data = ILSSingleton<ILSDataManager>.inst.GetAssociationBuildingBuffFund(iMemberCount);
		// The apply check uses the single requirement from the fund table, while the second
		// option's label shows twice that value.
		if (data.iParam[ buffIndex - 1 ] > iContribution) {
			this.m_btnApply.isEnabled = false;
		}
		
		this.m_lblTitie.text = ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("assBuff{0}", buffIndex));
		// The benefit is the level times this buff's per-level step; level 3 with a step of 5
		// shows 15.
		this.m_lblBenefit.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("assBuff{0}Benefit", buffIndex)), buffLevel * ILSGlobal.m_assosiationUpgrade[buffIndex - 1]);
		this.m_lblOption[0].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "assAdjust"), 24);
		this.m_lblOption[1].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "assAdjust"), 48);
		this.m_lblNeeded[0].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "assNeeded"), iMemberCount, data.iParam[ buffIndex - 1 ]);
		this.m_lblNeeded[1].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "assNeeded"), iMemberCount, data.iParam[ buffIndex - 1 ] * 2);
	}
	
	private void OnClickApply() {
		if (m_buffIndex == 0) {
			return;
		}
		
		// Option 0 sends 2 and option 1 sends 4 to the server.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationBuildingBuff(m_buffIndex, (m_iSelectIndex == 0) ? 2 : 4);
		
		this.OnClickExit();
	}
	
	private void OnClickAdjustType(int idx) {
		m_iSelectIndex = idx;
	}
	//End Of Input
	#endregion
}
