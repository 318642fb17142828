/*
 * Shows the club's own info page: name, creation time, nation, introduction, emblem, uniforms,
 * honour points, level progress and three club social slots. All of these are read from the club
 * manager whenever UpdateControl runs. Input handlers send the introduction, open edit popups and
 * the shop, and start or complete social upgrades.
 */
using UnityEngine;

using JalrinoGlobalTypes;

public class ILSCtrlMyInfo : ILSCtrl {
	public UILabel m_lblClubName;
	public UILabel m_lblCreateDay;
	public UILabel m_lblClubLevel;
	public UILabel m_lblClubLevelExp;
	public UILabel m_lblNation;
	public UIInput m_inpIntroduce;
	public Transform m_trmChangeClubName;
	public UISlider m_ctrlSliderLevel;
	public ILSCtrlField m_ctrlFieldUpgrade;

	public ILSCtrlEmblem m_ctrlMyEmblem;
	public ILSCtrlUniform[] m_ctrlMyUniform;

	public UILabel m_lblHonorPoint;
	
	#region Control
	protected override void UpdateControl() {
		this.m_lblClubName.text = string.Format("{0}", ILSSingleton<ILSClubManager>.inst.GetClubName());
		this.m_lblCreateDay.text = string.Format("{0}", ILSSingleton<ILSClubManager>.inst.GetClubCreateTime());
		// param[7] of the club info holds the nation, which is parsed into a code for the name
		// lookup.
		string nation = ILSGlobal.ParseClubNation(ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[7]);
		this.m_lblNation.text = ILSSingleton<ILSDataManager>.inst.GetNationCode(nation).szName;

		this.m_inpIntroduce.value = ILSSingleton<ILSClubManager>.inst.GetClubIntroduce();

		// The rename entry is shown only when the flag is exactly 1.
		this.m_trmChangeClubName.gameObject.SetActive((ILSSingleton<ILSClubManager>.inst.GetChangeClubNameFlag() == 1) ? true : false);

		this.m_ctrlMyEmblem.SetEmblem(ILSSingleton<ILSClubManager>.inst.GetTeamEmblem());
		int iSelectID = ILSSingleton<ILSClubManager>.inst.GetTeamUniform();
		// Uniform sets 0 to 2 are each filled for the selected uniform ID.
		for (int i = 0; i < 3; i++) {
			this.m_ctrlMyUniform[i].SetUniform(ILSSingleton<ILSUniformManager>.inst.GetUniformSet((eUniformSets)i, iSelectID));
		}
		
		this.m_lblHonorPoint.text = string.Format("{0:n0} HP", ILSSingleton<ILSClubManager>.inst.GetHP());

		sDataClubLevel levelData = ILSSingleton<ILSDataManager>.inst.GetClubLevel(ILSSingleton<ILSClubManager>.inst.GetClubLevel());
		this.m_lblClubLevel.text = string.Format("[030303]Lv.[-]{0}", ILSSingleton<ILSClubManager>.inst.GetClubLevel());
		this.m_lblClubLevelExp.text = string.Format("{0}/{1}", ILSSingleton<ILSClubManager>.inst.GetClubLevelExp(), levelData.iEXP);

		// Adding 0.0001 keeps the slider just above zero at zero experience; 50 of 200 gives about
		// 0.25.
		this.m_ctrlSliderLevel.value = ((float)ILSSingleton<ILSClubManager>.inst.GetClubLevelExp() + 0.0001f) / levelData.iEXP;

		// Slots 1 to 3 show sponsor, stadium and staff. Each is refreshed only when its ptCardPos
		// holds a card, and the first child of ptCardPos must carry ILSCtrlItemClubSocial.
		Transform makeTransform = this.m_ctrlFieldUpgrade.m_grid.transform.Find("Slot1");
		if (makeTransform != null) {
			Transform cardTransform = makeTransform.Find("ptCardPos");
			if (cardTransform.childCount != 0) {
				int iSpnoserLevel = ILSSingleton<ILSClubManager>.inst.GetClubSocial(eILSClubSocial.Sponser);
				int iSponserCool = ILSSingleton<ILSClubManager>.inst.GetClubSocialCool(eILSClubSocial.Sponser);
				int iSponserSuccess = ILSSingleton<ILSClubManager>.inst.GetClubSocialSuccess(eILSClubSocial.Sponser);
				ILSCtrlItemClubSocial cardCtrl = cardTransform.GetChild(0).GetComponent<ILSCtrlItemClubSocial>();
				cardCtrl.SetData(iSpnoserLevel, iSponserCool, iSponserSuccess);
			}
		}

		makeTransform = this.m_ctrlFieldUpgrade.m_grid.transform.Find("Slot2");
		if (makeTransform != null) {
			Transform cardTransform = makeTransform.Find("ptCardPos");
			if (cardTransform.childCount != 0) {
				int iGroundLevel = ILSSingleton<ILSClubManager>.inst.GetClubSocial(eILSClubSocial.Stadium);
				int iGroundCool = ILSSingleton<ILSClubManager>.inst.GetClubSocialCool(eILSClubSocial.Stadium);
				int iGroundSuccess = ILSSingleton<ILSClubManager>.inst.GetClubSocialSuccess(eILSClubSocial.Stadium);
				ILSCtrlItemClubSocial cardCtrl = cardTransform.GetChild(0).GetComponent<ILSCtrlItemClubSocial>();
				cardCtrl.SetData(iGroundLevel, iGroundCool, iGroundSuccess);
			}
		}

		makeTransform = this.m_ctrlFieldUpgrade.m_grid.transform.Find("Slot3");
		if (makeTransform != null) {
			Transform cardTransform = makeTransform.Find("ptCardPos");
			if (cardTransform.childCount != 0) {
				int iStaffLevel = ILSSingleton<ILSClubManager>.inst.GetClubSocial(eILSClubSocial.Staff);
				int iStaffCool = ILSSingleton<ILSClubManager>.inst.GetClubSocialCool(eILSClubSocial.Staff);
				int iStaffSuccess = ILSSingleton<ILSClubManager>.inst.GetClubSocialSuccess(eILSClubSocial.Staff);
				ILSCtrlItemClubSocial cardCtrl = cardTransform.GetChild(0).GetComponent<ILSCtrlItemClubSocial>();
				cardCtrl.SetData(iStaffLevel, iStaffCool, iStaffSuccess);
			}
		}
	}
	//End Of Control
	#endregion
	
	#region Input
	private void OnClickClubIntroduce() {
		string szIntro = this.m_inpIntroduce.value;

		// Empty text is accepted so the introduction can be cleared; any other text must pass
		// validation or nothing is sent.
		if( !ILSGlobal.IsValidString( szIntro, false, false ) && 0 != szIntro.Length ) {
			return;
		}
		
		ILSSingleton<ILSWebServer>.inst.RequestWebServerClubIntroduce(System.Collections.Fa.faConvert(szIntro));
		ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5001);
	}

	private void OnClickChangeClubName() {
		ILSCtrlPopupChangeClubName changePopup = (ILSCtrlPopupChangeClubName)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChangeClubName);
		// The bool cast on a Unity object is false when the object is null or destroyed.
		if ((bool)changePopup) {
			changePopup.SetPopup();
		}
	}
	
	private void OnClickEmblemEdit() {
		ILSCtrlPopupEmblem popup = (ILSCtrlPopupEmblem)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEmblem);
		if ((bool)popup) {
			popup.SetPopup();
		}
	}
	
	private void OnClickUniformEdit() {
		ILSCtrlPopupUniform popup = (ILSCtrlPopupUniform)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupUniform);
		if ((bool)popup) {
			popup.SetPopup();
		}
	}

	private void OnClickHonorShopOpen() {
		ILSPanelShop panel = (ILSPanelShop)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Shop);
		if ((bool)panel) {
			panel.SetGuideEnter(6);
		}
	}
	
	private void OnClickSocialUpgrade(int idx) {
		Debug.Log("idx: " + idx);

		// Index 0 opens nothing; other values pick the social slot passed to the popup.
		if (idx == 0) {
			return;
		}

		ILSCtrlPopupSocialDesc popup = (ILSCtrlPopupSocialDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSocialDesc);
		if ((bool)popup) {
			popup.SetPopup(transform, idx);
		}
	}
	
	private void OnClickSocialUpgradeComplete(int idx) {
		Debug.Log("idx: " + idx);

		// Index 0 sends no completion request, but the tutorial clear is sent for every index, at
		// 5002 plus idx.
		if (idx != 0) {
			ILSSingleton<ILSWebServer>.inst.RequestWebServerUpgradeSocialComplete((eILSClubSocial)idx);
		}// if (idx != 0) {

		ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5002 + idx);
	}
	//End Of Input
	#endregion
}
