/*
 * Drives card combining. SetTargetCard sets the target card, SetSourceCard sets the source card,
 * and SetReslutPreview previews the resulting grade from both. OnClickApply checks SP and
 * equipment and asks for confirmation; OnPopupOK with handle 0 sends the combine request, and
 * OnSuccessCombine shows the new card. Disable resets the popup and shows the source card again in
 * the parent ILSPanelPlayer's list, so this control must sit under that panel. isMaxLevel and
 * isMaxReinforce are set by the preview and read by both warning checks.
 */
using UnityEngine;
using ILoveSoccer;
using StringDef;

public class ILSCtrlPopupCombine : ILSCtrl
{
	public GameObject m_srcControls;
	public GameObject m_destControls;
	public ILSCtrlCard m_detailPlayerScr1;
	public ILSCtrlCard m_detailPlayerScr2;
	public ILSCtrlCard m_detailPlayerDest;
	public UIImageButton m_btnApply;
	public bool m_bReady = false;
	public UILabel m_lblPrice;
	public UILabel m_lblResult;
	bool isMaxLevel 	= false;
	bool isMaxReinforce = false;
	
	protected override void OnEnable()
	{
		// Each opening starts in selection mode: source controls shown, no source card, and apply
		// disabled until SetSourceCard runs.
		base.OnEnable();

		m_srcControls.gameObject.SetActive(true);
		m_destControls.gameObject.SetActive(false);
		m_detailPlayerScr2.gameObject.SetActive(false);

		m_bReady = true;
		m_btnApply.isEnabled = false;
		m_lblResult.gameObject.SetActive(false);
		m_lblResult.text = ILSSingleton<ILSDataManager>.inst.GetString("combine","select");
		m_lblResult.gameObject.SetActive(true);
	}

	void OnDisable()
	{
		Disable();
	}

	void OnClickApply()
	{
		// The SP cost checked here is looked up by the source card's grade.
		if ( ILSSingleton<ILSClubManager>.inst.GetSP() < ILSGlobal.m_combineSP[m_detailPlayerScr2.GetGrade()] ) // 소모되는 SP잔량 체크.
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(102,null,ePopupType.Confirm,
				ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSP") );
			return;
		}

		// 선택된 카드가 적용해놓은 선수인지 체크.
		if( ILSGlobal.IsEquipped(m_detailPlayerScr1.temp.playerStruct) == true ) return;
		if( ILSGlobal.IsEquipped(m_detailPlayerScr2.temp.playerStruct) == true ) return;

		// 경고창용 문구 체크.
		bool bActiveManinDescripttion = false;
		// The caution text is prefixed when either card has reinforcement and the preview did not
		// find both level and reinforcement at their maximum.
		if ( m_detailPlayerScr1.GetReinforce() > 0 || m_detailPlayerScr2.GetReinforce() > 0 ) 
		{
			if(isMaxReinforce == false || isMaxLevel == false)
			{
				bActiveManinDescripttion = true;
			}
		}

		string str = ILSSingleton<ILSDataManager>.inst.GetPopupMessage("continue");
		if ( bActiveManinDescripttion == true ) str = string.Format("{0} {1}", ILSSingleton<ILSDataManager>.inst.GetPopupMessage("cautionEnchanced"),str);

		// Handle 0 with this object as receiver routes the answer to OnPopupOK.
		ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0,gameObject,ePopupType.Confirm,str);
	}

	void OnPopupOK(int handle)
	{
		if ( handle == 0 )
		{
			// 합성카드의 강화레벨 표현.
			int[] destEnchnaced = new int[5];
			// A source with a positive ID is sent by ID with all five slots at 0. Otherwise ID 0
			// is sent, with the slot for the source grade set to 1; e.g. grade 3 sets index 2. The
			// grade must be 1 to 5 for that slot to exist.
			for ( int i = 0; i < destEnchnaced.Length; i ++ ) destEnchnaced[i] = 0;

			// 지정된 카드가 보유한 강화단위를 체크.
			if ( m_detailPlayerScr2.GetID() > 0 )
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerCombine(ILSPanelPlayer.GetTargetCard().GetID(), m_detailPlayerScr2.GetID(), destEnchnaced);
			}
			else
			{
				destEnchnaced[m_detailPlayerScr2.GetGrade()-1] = 1;
				ILSSingleton<ILSWebServer>.inst.RequestWebServerCombine(ILSPanelPlayer.GetTargetCard().GetID(), 0, destEnchnaced);
			}
		}
	}

	void Disable()
	{
		m_srcControls.gameObject.SetActive(false);
        m_destControls.gameObject.SetActive(true);
		m_bReady = false;
		m_detailPlayerScr2.gameObject.SetActive(false);

		// 전달한 선수 정보와
		int iID = m_detailPlayerScr2.GetID();
		ILSPanelPlayer scrPlayerPanel = transform.parent.GetComponent<ILSPanelPlayer>();
		// The matching item in the parent panel's list, if there is one, is shown again.
		GameObject goList = scrPlayerPanel.m_ctrlView.GetListItem(iID);

		if ( null != goList )
		{
			// 선수 목록에 있다면 다시 돌려 놓고.
			goList.SetActive(true);
		}

		m_detailPlayerScr2.Clear();
	}

	// 카드 합성이 성공했을 때.
	public void OnSuccessCombine(CPlayer player)
	{
		// 합성한 후 카드는 목록에 있든 없든. 무조건 살아 있으니
		m_detailPlayerDest.SetPlayerData(eDisplayCardType.Detail, player);
		// The combined result becomes the panel's target card before Disable resets this popup.
		ILSPanelPlayer.SetTargetCard( m_detailPlayerDest );
		Disable();		// 합성한 카드는 무조건 파괴해준다.

		// 합성 팝업
		ILSCtrlPopupCardGet scrPopup = (ILSCtrlPopupCardGet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCardGet);		// 카드 획득 컨트롤로 교체된 선수 출력
		scrPopup.SetPopup(player, false, ILSPanelPlayer.eMode.Combine);

		// GPGS 업적 달성
		ILSSingleton<ILSGPGSManager>.inst.AchievementComplete(eILSGPGSAchievement.Achievement21);
		
		// 선수 합성시 상세카드가 카드 타입에 변해야 해서. 
		transform.parent.SendMessage("OnClickExit");
	}

	public void SetTargetCard(int index)
	{
		m_detailPlayerScr1.CopyPlayerData(eDisplayCardType.Detail, index);
		// The price shows the combine SP for the target card's grade with group separators, e.g.
		// 12000 as 12,000.
		m_lblPrice.text	 = string.Format("{0:n0}", ILSGlobal.m_combineSP[m_detailPlayerScr1.GetGrade()]);
	}

	public void SetSourceCard(ref ILSCtrlCard scrCard)
	{
		// An owned card with a positive ID is copied by its index; otherwise its player data is
		// copied directly.
		if(scrCard.GetID() > 0)
		{
			m_detailPlayerScr2.CopyPlayerData(eDisplayCardType.Detail, scrCard.GetIndex());
		}
		else
		{
			m_detailPlayerScr2.SetPlayerData(eDisplayCardType.Detail, scrCard.temp.playerStruct);
		}
		
		m_lblPrice.transform.parent.gameObject.SetActive(true);
		m_detailPlayerScr2.gameObject.SetActive(true);
		m_btnApply.isEnabled = true;
		// The preview runs before the reinforce check because it sets isMaxLevel and
		// isMaxReinforce.
		SetReslutPreview();
		
		if ( m_detailPlayerScr2.GetReinforce() > 0)
		{
			if(isMaxReinforce == false || isMaxLevel == false)
			{
				string str = ILSSingleton<ILSDataManager>.inst.GetPopupMessage("cautionEnchanced");
				// Handle 5 is only a warning; OnPopupOK ignores every handle except 0.
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(5,gameObject,ePopupType.Warning,str);
			}
		}
	}

	// 합성결과 예측.
	void SetReslutPreview()
	{
		m_lblResult.gameObject.SetActive(false);
		// Flags are reset on every preview so a previous source card cannot leave them set.
		isMaxLevel 		= false;
		isMaxReinforce 	= false;

		if ( m_detailPlayerScr2.gameObject.active == true ) // 합성에 필요한 대상이 지정된 경우.
		{
			int gradeBefore 	= m_detailPlayerScr1.GetGrade();
			string nameBefore 	= string.Format("{0}", ILSGlobal.m_szGradeName[gradeBefore]);
			
			int reinforceBefore = m_detailPlayerScr1.GetReinforce();
			int reinforceAfter 	= m_detailPlayerScr2.GetReinforce();
			int levelBefore 	= m_detailPlayerScr1.GetLevel();
			int levelAfter 		= m_detailPlayerScr2.GetLevel();
			// Max level means equal levels at or above ten times the target grade, e.g. grade 3
			// with both cards at level 30. Max reinforcement means equal counts that both equal
			// the grade.
			if ( levelBefore == levelAfter && levelBefore >= 10*gradeBefore) // 투입 카드의 레벨이 이미 최대레벨
			{
				isMaxLevel = true;
			}
			if( reinforceBefore == reinforceAfter && reinforceBefore == gradeBefore) // 투입한 카드의 강화회수가 최대 강화 회수
			{
				isMaxReinforce = true;
			}
			
			if( isMaxReinforce && isMaxLevel)
			{
				m_lblResult.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("combine","hero"), nameBefore ); // 강화, 레벨 모두 도달한 상태
			}
			else
			{
				// A grade whose m_gradeExp entry is 0 gets the normal1 text with only its own
				// name. Other grades show the next grade up from the target card's grade.
				if ( ILSGlobal.m_gradeExp[gradeBefore] == 0 ) // 합성이 불가능한 등급이면.
				{
					m_lblResult.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("combine","normal1"), nameBefore ); // 지정된 대상의 등급 형태 문자열 표시.
				}
				else
				{
					int gradeAfter = m_detailPlayerScr2.GetGrade() + 1;
					string nameAfter = string.Format("{0}", ILSGlobal.m_szGradeName[gradeBefore+1] );
					
					m_lblResult.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("combine","normal2"), nameBefore, nameAfter ); // 지정된 대상의 등급 형태 문자열 표시.
				}
			}
		}
		m_lblResult.gameObject.SetActive(true);
	}
}
