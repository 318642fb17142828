/*
 * Runs an experience-transfer popup. Cards move from a player panel into empty field slots, and
 * each card's grade adds fixed EXP and SP amounts from the ILSGlobal tables. SetData chooses the
 * target player by index and must run first, because SetObtainExp and BeginEffectScroll read the
 * player at m_playerIndex. SetObtainExp previews the resulting level through CalcExpectedLevel.
 * Apply asks for confirmation, and OnPopupOK sends per-grade counts to the web server. After
 * success, bWait blocks new cards until SetData runs again.
 */
using UnityEngine;
using System.Collections;
using ILoveSoccer;


public class ILSCtrlPopupExpAdd : ILSCtrl
{
	/// <summary>
	/// Running EXP and SP totals for the slotted cards. AddCard and DeleteCard adjust them per
	/// grade, and ClearCard and OnSuccessExpAdd reset them.
	/// </summary>
	private int m_AddedExp;
	private int m_AddedSP;
	/// <summary>
	/// While true, AddCard does nothing. OnSuccessExpAdd sets it and SetData clears it.
	/// </summary>
	bool bWait;
	int m_playerIndex;
	/// <summary>
	/// Set by SetObtainExp when the preview reaches the max level; AddCard then refuses more cards
	/// with a message.
	/// </summary>
	bool m_bIsMax;

	/// <summary>
	/// Length of the card ID array sent with RequestWebServerExpTransfer.
	/// </summary>
	const int m_iSlotMax = 20;

	public ILSCtrlField m_ctrlField;
	public ILSCtrlCard m_fpCardDetail;
	public UILabel m_lblCurLevel;
	public UILabel m_lblNextLevel;
	public UILabel m_lblCurExp;
	public UILabel m_lblExpUp;
	public UILabel m_lblPrice;
	public UIImageButton m_btnApply;
	public ILSCtrlAbiltySlider m_ctrlSliderExp;

	public ILSCtrlPopupExpAdd ()
	{
	}

	protected override void OnEnable ()
	{
		base.OnEnable();

		UpdateButton();
		// Hides the floating EXP label every time the popup is enabled.
		OnCompleteAnim();
	}

	public void AddCard (ref ILSCtrlCard srcPlayer, ILSPanelPlayer panel)
	{
		if (bWait) return;

		if (m_bIsMax)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetString("serverMsg", "2"));
			return;
		}

		// AddCard hides each source card it places, so an inactive source is already in a slot and
		// cannot be added twice.
		if (!srcPlayer.gameObject.active)
			return;

		Transform slot = null;

		// Slots are looked up by the names Slot1, Slot2 and so on, one per grid child, and the
		// first one without a card is used. If every slot is full, the method returns with nothing
		// changed.
		for (int i = 0; i < m_ctrlField.GetGridRoot().childCount; i++)
		{
			GameObject obj = m_ctrlField.GetListItem(string.Format("Slot{0}", i + 1));
			ILSCtrlFieldItem fieldItem = obj.GetComponent<ILSCtrlFieldItem>();
			
			if (fieldItem.GetCard() == null)
			{
				slot = fieldItem.m_trmCardPos; 
				break;
			}
		}

		if (slot == null) return;

		// The source row is hidden, not destroyed, so DeleteCard and ClearCard can show it again
		// through GetListItem(id).
		srcPlayer.gameObject.SetActive(false);

		GameObject item = m_ctrlField.AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
		item.SetActive(true);
		
		ILSCtrlCard card = item.GetComponent<ILSCtrlCard>();
		card.SetRollPosition(eILSRollPos.None);
		card.SetPlayerData(eDisplayCardType.Slot, srcPlayer.temp.playerStruct, panel.gameObject, panel.m_ctrlView);
		// Parenting to the slot's card position with unit scale and zero offset places the new
		// card exactly on that slot.
		card.transform.parent = slot;
		card.transform.localScale = Vector3.one;
		card.transform.localPosition = Vector3.zero;

        ILoveSoccer.ILSGridController.ArrangeGrid(panel.m_ctrlView.m_grid, false);
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlField.m_grid, false);

		// Totals grow by the per-grade table entries, so the card's grade must be a valid index
		// into m_transferExp and m_transferSP.
		m_AddedExp += ILSGlobal.m_transferExp[card.GetGrade()];
		m_AddedSP += ILSGlobal.m_transferSP[card.GetGrade()];

		// The label's scale is reset and it is hidden and re-shown for each change: green with "+"
		// for a card added, orange with "-" for a card removed.
		m_lblExpUp.gameObject.SetActive(false);
		m_lblExpUp.transform.localScale = Vector3.one;
		m_lblExpUp.gameObject.SetActive(true);
		m_lblExpUp.text = string.Format("+{0}", ILSGlobal.m_transferExp[card.GetGrade()]);
		m_lblExpUp.color = new Color(0.5f, 1f, 0);

		SetObtainExp();
		UpdateButton();
	}

	public void OnCompleteAnim ()
	{
		m_lblExpUp.gameObject.SetActive(false);
	}

	public void DeleteCard (ref ILSCtrlCard srcPlayer, ILSPanelPlayer panel)
	{
		// Subtracts the same per-grade amounts AddCard added, so the totals keep matching the
		// cards still in slots.
		m_AddedExp -= ILSGlobal.m_transferExp[srcPlayer.GetGrade()];
		m_AddedSP -= ILSGlobal.m_transferSP[srcPlayer.GetGrade()];

		m_lblExpUp.gameObject.SetActive(false);
		m_lblExpUp.transform.localScale = Vector3.one;
		m_lblExpUp.gameObject.SetActive(true);
		m_lblExpUp.text = string.Format("-{0}", ILSGlobal.m_transferExp[srcPlayer.GetGrade()]);
		m_lblExpUp.color = new Color(1f, 0.5f, 0f);

		SetObtainExp();

		int id = srcPlayer.GetID();
		// The slot card is destroyed at once, and the original list row is reactivated through the
		// card's ID before both grids are laid out again.
		NGUITools.DestroyImmediate (srcPlayer.gameObject);

		GameObject obj = panel.m_ctrlView.GetListItem(id);
		obj.SetActive(true);

        ILoveSoccer.ILSGridController.ArrangeGrid(panel.m_ctrlView.m_grid, false);
		ILoveSoccer.ILSGridController.ArrangeGrid(panel.m_ctrlPopupAddup.m_ctrlField.m_grid, false);

		UpdateButton();
	}

	public void ClearCard ()
	{
		m_AddedExp = 0;
		m_AddedSP = 0;

		// Requires this popup to be a child of the ILSPanelPlayer whose list supplied the cards.
		ILSPanelPlayer panel = transform.parent.gameObject.GetComponent<ILSPanelPlayer>();

		for (int i = 0; i < m_ctrlField.GetGridRoot().childCount; i++)
		{
			Transform tmItem = m_ctrlField.GetGridRoot().GetChild(i);
			ILSCtrlFieldItem fieldItem = tmItem.gameObject.GetComponent<ILSCtrlFieldItem>();

			if (fieldItem.GetCard() != null)
			{
				GameObject obj = panel.m_ctrlView.GetListItem(fieldItem.GetCard().GetID());
				obj.SetActive(true);

				NGUITools.DestroyImmediate(fieldItem.GetCard().gameObject);
			}
		}

		UpdateButton();
	}

	void UpdateButton ()
	{
		// Apply is enabled only when the accumulated SP cost is non-zero.
		m_btnApply.isEnabled = (m_AddedSP == 0) ? false : true;
	}

	void OnClickApply ()
	{
		// With too little SP, a notice popup with handle 102 and no target is shown. Otherwise the
		// confirmation targets this object with handle 0, which OnPopupOK treats as confirmed.
		if (ILSSingleton<ILSClubManager>.inst.GetSP() < m_AddedSP)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(102, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSP"));
		}
		else
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("continue"));
		}
	}

	void OnPopupOK (int handle)
	{
		if (handle == 0)
		{
			int[] targetCardID = new int[m_iSlotMax];
			int iIndex = 0;

			// Counts slotted cards per grade, putting grade g at index g-1, so grades must be 1 to
			// 5. For example, two grade-3 cards give {0,0,2,0,0}.
			int[] gradeCount = new int[5];

			for (int i = 0; i < gradeCount.Length; i++)
			{
				gradeCount[i] = 0;
			}

			for (int i = 0; i < m_ctrlField.GetGridRoot().childCount; i++)
			{
				Transform tmItem = m_ctrlField.GetGridRoot().GetChild(i);
                ILSCtrlFieldItem fieldItem = tmItem.gameObject.GetComponent<ILSCtrlFieldItem>();
                
                if (fieldItem.GetCard() != null)
                {
					gradeCount[fieldItem.GetCard().GetGrade() - 1]++;
                }
			}
			ILSSingleton<ILSWebServer>.inst.RequestWebServerExpTransfer(ILSPanelPlayer.GetTargetCard().GetID(), iIndex, targetCardID,gradeCount);

		}
		else if (handle == 1)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("continue"));
		}
	}

	public void OnSuccessExpAdd (CPlayer player)
	{
		// After the server accepts, slot cards and totals are cleared and bWait blocks new cards
		// until SetData.
		m_ctrlField.DeleteAllItem();

		m_AddedExp = 0;
		m_AddedSP = 0;

		bWait = true;
	}

	public void SetData (int idx)
	{
		m_playerIndex = idx;

        // Copies the chosen player's data into the detail card.
        m_fpCardDetail.CopyPlayerData(eDisplayCardType.Detail, m_playerIndex);

		SetObtainExp();

		bWait = false;
		m_bIsMax = false;
	}

	void SetObtainExp ()
	{
        CPlayer player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[m_playerIndex];

        int iCardType = System.Convert.ToInt32(player.param[4]);
        int iLevel = System.Convert.ToInt32(player.param[10]);
        int iMaxLevel = System.Convert.ToInt32(player.param[12]);
        int iExp = System.Convert.ToInt32(player.param[11]);

		int nextLevel = 0;
		int remainExp = 0;

        // The pool CalcExpectedLevel spends is the current EXP plus the pending EXP.
        CalcExpectedLevel(iCardType, iLevel, iMaxLevel, m_AddedExp + iExp, ref nextLevel, ref remainExp);

		// The clamped nextLevel and bLvMax decide whether the label shows MAX or the leftover EXP
		// against the next level's requirement.
		bool bLvMax = (nextLevel >= iMaxLevel) ? true : false;
		nextLevel = System.Math.Min(iMaxLevel, nextLevel);

        m_lblCurLevel.text = string.Format("{0}", iLevel);
		m_lblNextLevel.text = string.Format("{0}", nextLevel);
		m_lblCurExp.text = (bLvMax) ? string.Format("Lv.{0} (MAX)", m_lblNextLevel.text) : string.Format("Lv.{0} (EXP {1}/{2})", m_lblNextLevel.text, remainExp, ILSSingleton<ILSDataManager>.inst.GetPlayerLevel(nextLevel + 1, iCardType));
		m_bIsMax = bLvMax;

        m_ctrlSliderExp.SetValue(iExp, remainExp - iExp, ILSSingleton<ILSDataManager>.inst.GetPlayerLevel(nextLevel + 1, iCardType), false);

		m_lblPrice.text = string.Format("{0:n0}", m_AddedSP);
	}

	/// <summary>
	/// Spends the EXP pool one level at a time, each costing GetPlayerLevel(next level, card type),
	/// and stops at maxLevel or when the pool cannot pay the next cost. Example: level 5, max 10,
	/// pool 250, with costs of 100 for level 6 and 200 for level 7, gives nextLevel 6 and remainExp
	/// 150.
	/// </summary>
	void CalcExpectedLevel (int curCardType, int curLevel, int maxLevel, int addedExp, ref int nextLevel, ref int remainExp)
	{
		remainExp = addedExp;

		int riseLv = 0;

		while (true)
		{
			if (curLevel + riseLv == maxLevel) break;

			int curLevelNeed = ILSSingleton<ILSDataManager>.inst.GetPlayerLevel(curLevel + riseLv + 1, curCardType);

			if (remainExp - curLevelNeed < 0)
				break;

			remainExp -= curLevelNeed;
			riseLv++;
		}

		nextLevel = curLevel + riseLv;
	}

    /// <summary>
    /// Coroutine that animates the EXP label and slider, counting up one point per frame through
    /// each level gained. It uses the same cost rule as CalcExpectedLevel.
    /// </summary>
    public IEnumerator BeginEffectScroll()
    {
        CPlayer player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[m_playerIndex];

        int iCardType = System.Convert.ToInt32(player.param[4]);
        int iLevel = System.Convert.ToInt32(player.param[10]);
        int iMaxLevel = System.Convert.ToInt32(player.param[12]);
        int iExp = System.Convert.ToInt32(player.param[11]);

		int nextLevel = 0;
		int remainExp = 0;

        remainExp = m_AddedExp + iExp;
		int riseLv = 0;
		float fTime = 0;

		while (true)
		{
			int tempLevel = iLevel + riseLv;
			if (tempLevel == iMaxLevel) break;

			int curLevelNeed = ILSSingleton<ILSDataManager>.inst.GetPlayerLevel(tempLevel + 1, iCardType);
			if (remainExp - curLevelNeed < 0) break;

			remainExp -= curLevelNeed;
			riseLv++;
            nextLevel = tempLevel;

			int adding = 0;
			
			while (true)
			{
				bool bIsMax = nextLevel == iMaxLevel ? true : false;				
				int nextLevelNeedExp = ILSSingleton<ILSDataManager>.inst.GetPlayerLevel(nextLevel + 1, iCardType);
				// This level's count-up target is the full requirement if the remaining pool
				// covers it, otherwise the remainder.
				int curLevelRemainExp = remainExp - nextLevelNeedExp >= 0 ? nextLevelNeedExp : remainExp;
				m_lblCurExp.text = (bIsMax) ? "MAX" : string.Format("{0} (EXP {1}/{2})", nextLevel, adding, nextLevelNeedExp);

				// Only the starting level keeps the player's existing EXP as the slider base;
				// later levels start from zero.
				int tempExp = (iLevel == nextLevel) ? iExp : 0;

				m_ctrlSliderExp.SetValue(tempExp, adding, nextLevelNeedExp, false);

                // Stops once the counter reaches the target; each step yields one frame, so a
                // 200-point level takes about 200 frames.
                if (adding == curLevelRemainExp)
                {
                    break;
                }

				adding++;
                yield return null;
			}

            yield return null;
		}

        yield break;
	}
}
