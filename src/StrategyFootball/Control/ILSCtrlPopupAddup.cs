/*
 * Runs an add-up popup where spare player cards are placed into field slots to feed experience to
 * one target card shown in m_fpCardDetail. AddCard and DeleteCard move cards between the player
 * list and the slots, hiding or reshowing the list copy rather than removing it. Every frame,
 * Update recomputes the SP cost and experience gain from the slotted cards, previews the resulting
 * grade and refreshes the apply button. Apply asks for confirmation, OnPopupOK sends the slotted
 * card IDs to the server, and OnSuccessAddup clears the slots and blocks further adds until
 * SetData selects a target again.
 */
using UnityEngine;
using ILoveSoccer;

using JalrinoGlobalTypes;
using System;

public class ILSCtrlPopupAddup : ILSCtrl {
	public ILSCtrlField m_ctrlField;
	public ILSCtrlCard m_fpCardDetail;
	
	public UILabel m_lblGradeCur;
	public UILabel m_lblGradeNext;
	public UILabel m_lblGradeExp;

	public UILabel m_lblPrice;
	public UILabel m_lblExpUp;
	public UIImageButton m_btnApply;
	public ILSCtrlAbiltySlider m_ctrlSliderExp;

	/// <summary>
	/// Length of the ID array sent in OnPopupOK; unused trailing entries stay zero.
	/// </summary>
	private const int m_iSlotMax = 20;

	/// <summary>
	/// Totals rebuilt from zero by CalcAddedExp on every call.
	/// </summary>
	private int m_AddedExp;
	private int m_AddedSP;
	/// <summary>
	/// Set after a successful add-up and cleared by SetData; while it is set, AddCard ignores
	/// input.
	/// </summary>
	private bool bWait;

	private int m_playerIndex;
	/// <summary>
	/// Grade of the target when it was selected or last boasted, compared in OnSuccessAddup to
	/// detect a grade rise.
	/// </summary>
	private int m_playerGrade;

	#region Control
	protected override void OnEnable() {
		base.OnEnable();

		// Hides the gain label so an old plus or minus value does not show when the popup reopens.
		this.OnCompleteAnim();
	}
	
	/// <summary>
	/// Recalculating every frame keeps cost, preview and button in step with slot changes without
	/// needing change events.
	/// </summary>
	protected override void Update() {
		base.Update();
		
		this.CalcAddedExp();
		this.SetObtainExp();
		this.UpdateButton();
	}
	
	#region CalcData
	/// <summary>
	/// For each card, the SP cost is m_addSP[grade] times level and the experience is
	/// m_addupExp[grade] plus level minus one, so addupExp 10 at level 3 gives 12. The PlayerAddup
	/// buff adds 10 percent of the experience rounded up, so 25 becomes 25 + ceil(2.5) = 28; the
	/// buff does not change the SP cost.
	/// </summary>
	public void CalcAddedExp() {
		m_AddedExp = 0;
		m_AddedSP = 0;

		// Slots are looked up by the names Slot1 to SlotN, where N is the grid child count, so the
		// slot objects must be named this way.
		for (int idx = 0; idx < this.m_ctrlField.GetGridRoot().childCount; idx++) {
			GameObject fieldItem = this.m_ctrlField.GetListItem(string.Format("Slot{0}", idx + 1));
			ILSCtrlFieldItem ctrlFieldItem = fieldItem.GetComponent<ILSCtrlFieldItem>();

			if (ctrlFieldItem.GetCard() != null) {
				m_AddedSP += ILSGlobal.m_addSP[ ctrlFieldItem.GetCard().GetGrade() ] * ctrlFieldItem.GetCard().GetLevel();
				m_AddedExp += ILSGlobal.m_addupExp[ ctrlFieldItem.GetCard().GetGrade() ] + ctrlFieldItem.GetCard().GetLevel() - 1;
			}
		}
		
		if (ILSSingleton<ILSClubManager>.inst.IsEnableBuff(eILSBuffEventID.PlayerAddup)) {
			m_AddedExp += (int)Mathf.Ceil(m_AddedExp * 0.1f);
		}
	}
	
	private void UpdateButton() {
		// An empty field gives zero SP, so apply stays off until a card with a nonzero cost is
		// slotted.
		m_btnApply.isEnabled = (0 != m_AddedSP) ? true : false;
	}
	//End Of CalcData
	#endregion
	#endregion
	
	#region Input
	public void AddCard(ref ILSCtrlCard srcPlayer, ILSPanelPlayer panel) {
		// Checks run in this order: blocked after a success, source already hidden because it is
		// slotted, no free slot, target at a grade needing zero experience, source equipped.
		if (bWait) { 
			return; 
		}
		if ( srcPlayer.gameObject.active == false ) {
			return;
		}

		Transform transSlot = null;
		for (int idx = 0; idx < this.m_ctrlField.GetGridRoot().childCount; idx++) {
			GameObject fieldItem = this.m_ctrlField.GetListItem(string.Format("Slot{0}", idx + 1));
			ILSCtrlFieldItem ctrlFieldItem = fieldItem.GetComponent<ILSCtrlFieldItem>();
	
			if (ctrlFieldItem.GetCard() == null) {
				transSlot = ctrlFieldItem.m_trmCardPos;
				break;
			}
		}
		if (transSlot == null) { 
			return; 
		}
		
		// Zero required experience for the target's grade marks a grade with no further growth, so
		// nothing can be fed to it.
		if ( ILSGlobal.m_gradeExp[ this.m_fpCardDetail.GetGrade() ] == 0 ) {
			return;
		}
		
		if (ILSGlobal.IsEquipped(srcPlayer.temp.playerStruct)) {
			return;
		}

		// The list card is hidden, not destroyed; DeleteCard and ClearCard find it again by ID and
		// reactivate it.
		srcPlayer.gameObject.SetActive(false);

		GameObject cardObj = this.m_ctrlField.AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
		cardObj.SetActive(true);

		ILSCtrlCard card = cardObj.GetComponent<ILSCtrlCard>();
		card.SetRollPosition(eILSRollPos.None);
		card.SetPlayerData(eDisplayCardType.Slot, srcPlayer.GetIndex(), panel.gameObject, panel.m_ctrlView);
		
		// Parenting to the slot's card anchor with unit scale and zero offset centres the new card
		// in that slot.
		card.transform.parent = transSlot;
		card.transform.localScale    = Vector3.one;
		card.transform.localPosition = Vector3.zero;
		
		// Both grids are rearranged so the hidden list entry leaves no gap and the slot layout
		// updates.
		ILSGridController.ArrangeGrid(panel.m_ctrlView.m_grid, false);
		ILSGridController.ArrangeGrid(this.m_ctrlField.m_grid, false);
		//Set AddupExp
		this.m_lblExpUp.gameObject.SetActive(false);
		// Switching the label off and on with its scale reset shows it afresh for this add;
		// OnCompleteAnim hides it again.
		this.m_lblExpUp.transform.localScale = Vector3.one;
		this.m_lblExpUp.gameObject.SetActive(true);
		
		// Same per-card formula as CalcAddedExp, without the buff, so the shown gain can be lower
		// than the buffed total.
		int iAddedExp = ILSGlobal.m_addupExp[ card.GetGrade() ] + card.GetLevel() - 1;
		m_lblExpUp.text = string.Format("+{0}", iAddedExp);
		m_lblExpUp.color = new Color(0.5f, 1.0f, 0.0f);
		
		// Grade 4 and above triggers the same caution that OnClickApply adds to its confirmation.
		if ( card.GetGrade() >= 4 ) {
			string szMessage = ILSSingleton<ILSDataManager>.inst.GetPopupMessage("cautionAddup");
			
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup( 5, this.gameObject, ePopupType.Warning, szMessage );
		}
	}
	
	public void OnCompleteAnim() {
		this.m_lblExpUp.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Mirrors AddCard: it shows the lost experience in orange, destroys the slot card and reshows
	/// the list card with the same ID. It does not check bWait.
	/// </summary>
	public void DeleteCard(ref ILSCtrlCard srcPlayer, ILSPanelPlayer panel) {
		//Set AddupExp
		this.m_lblExpUp.gameObject.SetActive(false);
		this.m_lblExpUp.transform.localScale = Vector3.one;
		this.m_lblExpUp.gameObject.SetActive(true);
		
		int iAddedExp = ILSGlobal.m_addupExp[ srcPlayer.GetGrade() ] + srcPlayer.GetLevel() - 1;
		m_lblExpUp.text = string.Format("-{0}", iAddedExp);
		m_lblExpUp.color = new Color(1.0f, 0.5f, 0.0f);

		// The ID is read before the destroy because srcPlayer cannot be used afterwards.
		int playerID = srcPlayer.GetID();
		NGUITools.DestroyImmediate( srcPlayer.gameObject );

		GameObject obj = panel.m_ctrlView.GetListItem( playerID );
		obj.SetActive(true);
		
		ILSGridController.ArrangeGrid( panel.m_ctrlView.m_grid, false );
		// The field grid is reached through panel.m_ctrlPopupAddup rather than this, so it is this
		// popup's grid only when the panel points back to it.
		ILSGridController.ArrangeGrid( panel.m_ctrlPopupAddup.m_ctrlField.m_grid, false );
	}
	
	public void ClearCard() {
		// The panel is taken from the parent object, so this popup must sit directly under the
		// ILSPanelPlayer.
		ILSPanelPlayer panel = transform.parent.gameObject.GetComponent<ILSPanelPlayer>();

		for (int idx = 0; idx < this.m_ctrlField.GetGridRoot().childCount; idx++) {
			Transform trmFieldItem = this.m_ctrlField.GetGridRoot().GetChild(idx);
			ILSCtrlFieldItem ctrlFieldItem = trmFieldItem.gameObject.GetComponent<ILSCtrlFieldItem>();
	
			// Returns each slotted card to the list; unlike DeleteCard, this does not rearrange
			// any grid.
			if (ctrlFieldItem.GetCard() != null) {
				GameObject obj = panel.m_ctrlView.GetListItem(ctrlFieldItem.GetCard().GetID());
				obj.SetActive(true);
				
				NGUITools.DestroyImmediate( ctrlFieldItem.GetCard().gameObject );
			}
		}
	}

	private void OnClickApply() {
		// SP is checked before confirmation; a shortfall shows a message and nothing is sent.
		if ( ILSSingleton<ILSClubManager>.inst.GetSP() < this.m_AddedSP ) {
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup( 102, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSP") );
			return;
		}
		
		// 첨가 대상 중 S등급 이상 선수가 포함되어 있는지 찾기 
		bool bAlert = false;
		for (int idx = 0; idx < this.m_ctrlField.GetGridRoot().childCount; idx++) {
			Transform trmFieldItem = this.m_ctrlField.GetGridRoot().GetChild(idx);
			ILSCtrlFieldItem ctrlFieldItem = trmFieldItem.gameObject.GetComponent<ILSCtrlFieldItem>();
	
			if ((ctrlFieldItem.GetCard() != null) && (ctrlFieldItem.GetCard().GetGrade() >= 4)) {
				bAlert = true;
				break;
			}
		}
		
		string szMessage = ILSSingleton<ILSDataManager>.inst.GetPopupMessage("continue");
		if (bAlert) {
			szMessage = string.Format("{0} {1}", ILSSingleton<ILSDataManager>.inst.GetPopupMessage("cautionAddup"), szMessage);
		}
		
		// Handle 0 is the value OnPopupOK waits for before it sends the request.
		ILSSingleton<ILSCtrlManager>.inst.ActivePopup( 0, this.gameObject, ePopupType.Confirm, szMessage );
	}	

	/// <summary>
	/// Only the confirmation with handle 0 sends the add-up; other handles are ignored here.
	/// </summary>
	private void OnPopupOK(int handle) {
		if (handle == 0) {
			int[] fieldArr = new int[m_iSlotMax];

			int arrIndex = 0;
			for(int idx = 0; idx < this.m_ctrlField.GetGridRoot().childCount; idx++) {
				Transform trmFieldItem = this.m_ctrlField.GetGridRoot().GetChild(idx);
				ILSCtrlFieldItem ctrlFieldItem = trmFieldItem.gameObject.GetComponent<ILSCtrlFieldItem>();
		
				if (ctrlFieldItem.GetCard() != null) {
					// Slotted card object names are parsed as player IDs, and Convert.ToInt32
					// throws FormatException on a non-numeric name. arrIndex ends as the count of
					// filled entries.
					fieldArr[arrIndex] = Convert.ToInt32( ctrlFieldItem.GetCard().name );
					arrIndex++;
				}
			}

			ILSSingleton<ILSWebServer>.inst.RequestWebServerAddup(ILSPanelPlayer.GetTargetCard().GetID(), arrIndex, fieldArr, 0, 0, 0, 0, 0);
		}
	}

	/// <summary>
	/// Clears the slots, sets bWait so AddCard stops until SetData runs, reports tutorial and
	/// achievement progress, and posts a boast chat when the returned grade is higher than before
	/// and at least 5.
	/// </summary>
	public void OnSuccessAddup(CPlayer player) {
		ILSSingleton<ILSCtrlManager>.inst.ActiveMessage( ILSSingleton<ILSDataManager>.inst.GetClientMessage( "complete" ) );
	
		this.m_ctrlField.DeleteAllItem();
		this.bWait = true;

		ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5012);

		ILSSingleton<ILSGPGSManager>.inst.AchievementComplete(eILSGPGSAchievement.Achievement20);

		// param[5] of the returned player holds its new grade, the same field SetObtainExp reads.
		int grade = Convert.ToInt32(player.param[ 5 ]);
		if ( m_playerGrade < grade && grade >= 5 ) {
			string club_name = ILSSingleton<ILSClubManager>.inst.GetClubName();
			string grade_name = ILSGlobal.m_szGradeName[grade];
			string player_name = player.param[ 3 ];
			
			string szParam = string.Format("type2,{0},{1},{2}", club_name, grade_name, player_name);
			ILSSingleton<ILSWebServer>.inst.RequestWebServerSendChat(0, eILSChatType.Boast, club_name, "", 0, "", szParam);
			
			// Storing the grade stops a later success at the same grade from boasting again.
			m_playerGrade = grade;
		}
	}
	//End Of Input
	#endregion
	
	#region Data
	public void SetData(int idx) {
		this.m_fpCardDetail.CopyPlayerData(eDisplayCardType.Detail, idx);

		// Kept so SetObtainExp previews this player each frame and OnSuccessAddup can compare
		// grades.
		m_playerIndex = idx;
		m_playerGrade = this.m_fpCardDetail.GetGrade();
		
		// Reopens AddCard after a previous successful add-up.
		this.bWait = false;
	}

	private void SetObtainExp() {
		// An index beyond the player list skips the preview for this frame and leaves the labels
		// as they were.
		if (m_playerIndex >= ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer.Length) {
			return;
		}

		CPlayer player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[ m_playerIndex ];

		// param[6] holds the current experience and param[5] the grade.
		float flCurExp = Convert.ToInt32(player.param[ 6 ]);
		float flFinalExp = (float)(flCurExp + m_AddedExp);

		int iCurGrade = Convert.ToInt32(player.param[ 5 ]);
		int iFinalGrade = iCurGrade;
		int iFinalExp = (int)flFinalExp;
		// Spends experience one grade at a time. With grade 2, gradeExp[2]=100, gradeExp[3]=200
		// and 80+250=330 experience, it moves to grade 3 with 230, then to grade 4 with 30. It
		// stops at a grade needing zero experience or at the last table entry, which keeps the
		// index in range.
		while (iFinalGrade + 1 < ILSGlobal.m_gradeExp.Length && ILSGlobal.m_gradeExp[iFinalGrade] != 0 && iFinalExp >= ILSGlobal.m_gradeExp[iFinalGrade]) {
			iFinalExp -= ILSGlobal.m_gradeExp[iFinalGrade];
			iFinalGrade++;
		}
		
		m_lblGradeCur.text = string.Format("{0}", ILSGlobal.m_szGradeName[iCurGrade]);
		// Grade colours are indexed by grade minus one, so grades here start at 1.
		m_lblGradeCur.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[(int)iCurGrade - 1];
		m_lblGradeNext.text = string.Format("{0}", ILSGlobal.m_szGradeName[iFinalGrade]);
		m_lblGradeNext.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[(int)iFinalGrade - 1];

		// A virtual card previews the new grade; with no change, the real data is copied back so
		// an earlier preview is undone.
		if (iCurGrade != iFinalGrade) {
			this.m_fpCardDetail.SetVirtualPlayer(iFinalGrade, 0, eVirtualCardType.Addup);
		} else {
			this.m_fpCardDetail.CopyPlayerData(eDisplayCardType.Detail, m_playerIndex );
		}

		int iGradeExpNext = ILSGlobal.m_gradeExp[iFinalGrade];
		// A next-grade requirement of zero shows MAX instead of a ratio.
		m_lblGradeExp.text = (iGradeExpNext != 0) ? string.Format( "EXP {0}/{1}", iFinalExp, iGradeExpNext ) : "MAX";

		// The slider starts from the current experience only when the grade is unchanged; after a
		// rise, it starts from zero.
		int iCurExp = (iCurGrade == iFinalGrade) ? (int)flCurExp : 0;
		m_ctrlSliderExp.SetValue( iCurExp, m_AddedExp, ILSGlobal.m_gradeExp[iFinalGrade], false );
		
		this.m_lblPrice.text = string.Format("{0:n0}", m_AddedSP);
	}
	//End Of Data
	#endregion
}
