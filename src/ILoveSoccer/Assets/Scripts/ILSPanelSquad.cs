/*
 * Runs a squad-editing panel with three modes held in m_curMode: 0 for the lineup field beside the
 * card list, 1 for attack and defense tactics, and 2 for set-piece role slots. A move is a
 * two-step selection: card and field clicks fill the static m_srcPlayer and m_destPlayer through
 * SetPlayer, then OnSwapCard, OnMoveField or OnMoveSetPiecesField act on that pair and release it
 * with ClearPlayer. Tactics and the nine role slots are edited in scratch arrays indexed by the
 * current squad. OnClickEditComplete either reloads those arrays from the data manager or writes
 * them back to it. Formation moves are written to the data manager at once.
 * ILSCardManager.m_bChangedLineup turns on the save button, and OnClickSaveSquadAll sends the
 * lineup to the web server.
 */
using UnityEngine;
using System.Collections;
using ILoveSoccer;

public class ILSPanelSquad : ILSPanel
{
	public ILSCtrlList m_ctrlView;
	public ILSCtrlField m_ctrlField;
	public ILSCtrlField m_ctrlSetPiecesSrcField;
	public ILSCtrlField m_ctrlSetPiecesDestField;
	public Transform m_btnMain;
	public UIImageButton m_btnSave;
	/// <summary>
	/// Indexed in parallel with m_trmTacticsArrowsOffen, so it must have at least as many entries
	/// as that array; m_toogleDefense pairs with m_trmTacticsArrowsDefen in the same way.
	/// </summary>
	public UIToggle[] m_toogleAttack;
	public UIToggle[] m_toogleDefense;
	public UILabel m_lblCount;
	/// <summary>
	/// Static, as is m_destPlayer, so the selection is shared by every instance and by the static
	/// SetPlayer and ClearPlayer helpers. OnEnable clears both so a selection left from an earlier
	/// visit is not reused.
	/// </summary>
	public static ILSCtrlCard m_srcPlayer = null;
	public static ILSCtrlCard m_destPlayer = null;
	/// <summary>
	/// Entry 0 is filled with the total and position filters, and entry 1 with grade and level
	/// ordering, by OnSetSort.
	/// </summary>
	public UIPopupList[] m_popupList;
	public Transform[] m_trmTacticsArrowsOffen;
	public Transform[] m_trmTacticsArrowsDefen;
	public GameObject m_objCardZero;
	protected ILSCtrlPopupDetail m_ctrlPopupDetail;
	public ILSCtrlCard m_simpleCard;
	public ILSCtrlFieldItem m_ctrlTrash;
	/// <summary>
	/// One row per squad: column 0 is the attack tactic index and column 1 the defense tactic
	/// index. Only the row for ILSGlobal.m_squadCurEdit is ever filled.
	/// </summary>
	protected int[,] m_tempTactics;
	/// <summary>
	/// Nine role slots per squad row, each holding a player ID, with 0 meaning the slot is empty.
	/// OnMoveSetPiecesField edits it in mode 2; OnClickEditComplete commits it or discards it.
	/// </summary>
	protected int[,] m_tempRoleID;
	public ILSButtonMessage m_btnSquad;
	public UILabel m_lblCurSet;
	public Transform m_trmAutoSquadNotics;
	public Transform m_trmListSrcPos;
	public Transform m_trmListDestPos;
	public Transform m_trmFieldSrcPos;
	public Transform m_trmFieldDestPos;
	
	/// <summary>
	/// 0 = lineup, 1 = tactics, 2 = set pieces. UpdateRollPosition and FocusClear branch on this
	/// value.
	/// </summary>
	public int m_curMode;
	/// <summary>
	/// Set when StartAutoSquad begins and cleared by the full rebuild in OnUpdateCard, which ends
	/// the coroutine's wait loop.
	/// </summary>
	private bool m_bActiveAutoSquad;
	/// <summary>
	/// Counts tutorial steps this panel has reported: 0 becomes 1 on the first lineup change and 1
	/// becomes 2 on save.
	/// </summary>
	private int tutorialStep;
	/// <summary>
	/// Set with targetCount by OnSellCurrentPlayer; the next full rebuild in OnUpdateCard uses both
	/// to scroll the list back to the sold card's place, then resets this flag.
	/// </summary>
	bool bSellCard;
	private int targetCount;
	
	/// <summary>
	/// Returns true when role slot 0 of the current squad's scratch row holds a player ID other
	/// than 0.
	/// </summary>
	public bool IsExistCaptain()
	{
		return m_tempRoleID[ILSGlobal.m_squadCurEdit, 0] == 0 ? false : true;
	}

	/// <summary>
	/// Fixes the initial visibility of the sub-views and caches the detail popup control. Most
	/// handlers below dereference that control, so they depend on Awake having run.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		
		transform.Find("PlayerList").gameObject.SetActive(true);
		
		transform.Find("subTactics").gameObject.SetActive(false);
		transform.Find("subSetPieces").gameObject.SetActive(false);
		
		m_trmAutoSquadNotics.gameObject.SetActive(false);
		
		m_btnMain.gameObject.SetActive(true);
		
		m_ctrlTrash.gameObject.SetActive(false);
		
		m_ctrlPopupDetail = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDetail) as ILSCtrlPopupDetail;
		
		m_objCardZero.SetActive(false);
	}
	
	/// <summary>
	/// Both popups are emptied first, so calling this again does not duplicate entries. Each
	/// colored item is built as "[RRGGBB]text[-]" from a Color32. For example, r=255, g=128, b=0
	/// gives "[FF8000]ST[-]".
	/// </summary>
	public void OnSetSort()
	{
		m_popupList[0].items.RemoveRange(0, m_popupList[0].items.Count);
		m_popupList[1].items.RemoveRange(0, m_popupList[1].items.Count);
		
		m_popupList[0].items.Add(ILSSingleton<ILSDataManager>.inst.GetString("label", "total"));

		// Position colors are read in reverse, 3 down to 0, to label ST, MF, DF and GK in that
		// order.
		Color32 pos = ILSSingleton<ILSCardManager>.inst.m_PositionColor[3];
		m_popupList[0].items.Add(("[" + pos.r.ToString("X2") + pos.g.ToString("X2") + pos.b.ToString("X2") + "]ST[-]"));

		pos = ILSSingleton<ILSCardManager>.inst.m_PositionColor[2];
		m_popupList[0].items.Add(("[" + pos.r.ToString("X2") + pos.g.ToString("X2") + pos.b.ToString("X2") + "]MF[-]"));

		pos = ILSSingleton<ILSCardManager>.inst.m_PositionColor[1];
		m_popupList[0].items.Add(("[" + pos.r.ToString("X2") + pos.g.ToString("X2") + pos.b.ToString("X2") + "]DF[-]"));

		pos = ILSSingleton<ILSCardManager>.inst.m_PositionColor[0];
		m_popupList[0].items.Add(("[" + pos.r.ToString("X2") + pos.g.ToString("X2") + pos.b.ToString("X2") + "]GK[-]"));
		
		Color32 exp = ILSSingleton<ILSCardManager>.inst.m_StateColor[2];
		exp = ILSSingleton<ILSCardManager>.inst.m_GradeExpColor;
		m_popupList[1].items.Add(("[" + exp.r.ToString("X2") + exp.g.ToString("X2") + exp.b.ToString("X2") + "]" + ILSSingleton<ILSDataManager>.inst.GetString("label", "grade") + " ▲[-]"));
		m_popupList[1].items.Add(("[" + exp.r.ToString("X2") + exp.g.ToString("X2") + exp.b.ToString("X2") + "]" + ILSSingleton<ILSDataManager>.inst.GetString("label", "grade") + " ▼[-]"));

		exp = ILSSingleton<ILSCardManager>.inst.m_LevelExpColor;
		m_popupList[1].items.Add(("[" + exp.r.ToString("X2") + exp.g.ToString("X2") + exp.b.ToString("X2") + "]" + ILSSingleton<ILSDataManager>.inst.GetString("label", "level") + " ▲[-]"));
		m_popupList[1].items.Add(("[" + exp.r.ToString("X2") + exp.g.ToString("X2") + exp.b.ToString("X2") + "]" + ILSSingleton<ILSDataManager>.inst.GetString("label", "level") + " ▼[-]"));
		
		ILSSingleton<ILSCardManager>.inst.InitialSort();
	}
	
	/// <summary>
	/// Always starts from the saved squad, rebuilds the scratch arrays from the data manager, and
	/// then returns the view to lineup mode.
	/// </summary>
	protected override void OnEnable()
	{
		base.OnEnable();

		ILSGlobal.m_squadCurEdit = ILSGlobal.m_squadSaved;
		m_lblCurSet.text = string.Format("{0}", ILSGlobal.m_squadCurEdit + 1);
		
		// The squad select button stays hidden while the basic tutorial stage is in progress.
		m_btnSquad.gameObject.SetActive(!ILSSingleton<ILSTutorialManager>.inst.IsProgress(eTutorialStage.Basic));
		
		// The arrays are sized for every squad, but only the current squad's row is loaded.
		m_tempTactics = new int[ILSGlobal.m_squadAllCnt, 2];
		m_tempTactics[ILSGlobal.m_squadCurEdit, 0] = ILSSingleton<ILSDataManager>.inst.GetSquadTactics(0);
		m_tempTactics[ILSGlobal.m_squadCurEdit, 1] = ILSSingleton<ILSDataManager>.inst.GetSquadTactics(1);

		m_tempRoleID = new int[ILSGlobal.m_squadAllCnt, 9];
		for (int i=0; i<9; i++)
		{
			m_tempRoleID[ILSGlobal.m_squadCurEdit, i] = ILSSingleton<ILSDataManager>.inst.GetSquadRolls(i);
		}
		
		OnSetSort();
		
		ClearPlayer(ref m_srcPlayer);
		ClearPlayer(ref m_destPlayer);
		
		UpdateButtonControls();
		
		// Type 0 runs the discard path, which resets the scratch arrays, closes the sub-views and
		// refreshes the role badges on the field.
		OnClickEditComplete(0);
		
		// The ground is snapped to the right-hand anchor before the move tween plays, so the
		// animation always starts from the same place.
		transform.Find("Ground").position = transform.Find("TweenPosRight").position;
		iTweenEvent.GetEvent(transform.Find("Ground").gameObject, "moveRight").Play();
		
		m_curMode = 0;
	}
	
	/// <summary>
	/// Takes one of two paths. If only card properties changed, the existing list and field cards
	/// are refreshed in place. Otherwise the list and the field are destroyed and rebuilt from the
	/// sorted player list.
	/// </summary>
	protected override void OnUpdateCard()
	{
		if(ILSCardManager.bChangedJustProperty)
		{
			for (int i=0; i<ILSCardManager.m_listSorted.Count; i++)
			{
				int listIndex = ILSCardManager.m_listSorted[i];
				CPlayer player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[listIndex];
				
				// List items are looked up by the player's first param value, so list item names
				// must match that value.
				ILSCtrlCard slotInCard = m_ctrlView.GetListItem(player.param[0]).GetComponent<ILSCtrlCard>();
				slotInCard.SetPlayerData(eDisplayCardType.List, listIndex, gameObject, m_ctrlView);
			}
			
			// The card object sits under the slot's card position, which sits under the slot item,
			// which sits under the grid root. Three parent steps therefore test whether the card
			// is on the field rather than in the list.
			if(m_srcPlayer != null && m_srcPlayer.transform.parent.parent.parent == m_ctrlField.GetGridRoot())
			{
				m_srcPlayer.SetRollPosition(GetRollPos(m_srcPlayer.GetID(), false));
				m_srcPlayer.SetPlayerData(eDisplayCardType.Slot, m_srcPlayer.GetIndex(), gameObject, m_ctrlView);
			}
			
			ILSGridController.ArrangeGrid(m_ctrlView.m_grid, false);
			ILSGridController.ArrangeGrid(m_ctrlField.m_grid, false);
			
			// Reselects the list's checked card so that the open detail popup shows the refreshed
			// data.
			if(m_ctrlPopupDetail.gameObject.active == true)
			{
				SetPlayer(ref m_srcPlayer, m_ctrlView.m_checkbox.kSelected);
				OnClickDetailView();
			}
		}
		else
		{
			m_ctrlView.DeleteAllItem();
			m_ctrlField.DeleteAllItem();
			FocusClear();
			
			m_ctrlView.BeginAdd();
			// player row
			for (int i=0; i<ILSCardManager.m_listSorted.Count; i++)
			{
				int listIndex = ILSCardManager.m_listSorted[i];
				
				GameObject objInst = m_ctrlView.Adding(ILSSingleton<ILSCardManager>.inst.m_pfCardList.gameObject);
				ILSCtrlCard slotInCard = objInst.GetComponent<ILSCtrlCard>();
				slotInCard.SetPlayerData(eDisplayCardType.List, listIndex, gameObject, m_ctrlView);
				
				slotInCard.gameObject.SetActive(true);
				
				// A formation value below 999 places the player on the field. The list card is
				// hidden and a slot card is attached at the field item with that formation index.
				// Values of 999 or more leave the card only in the list.
				if(ILSSingleton<ILSDataManager>.inst.GetSquadFormation(slotInCard.GetID()) < 999)
				{
					slotInCard.gameObject.SetActive(false);
					GameObject objSlotInst = m_ctrlField.AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
					
					m_ctrlField.Attach(objSlotInst, ILSSingleton<ILSDataManager>.inst.GetSquadFormation(slotInCard.GetID()));
					
					ILSCtrlCard card = objSlotInst.GetComponent<ILSCtrlCard>();
					card.SetRollPosition(GetRollPos(slotInCard.GetID(), false));
					card.SetPlayerData(eDisplayCardType.Slot, listIndex, gameObject, m_ctrlView);
					ILSCardManager.m_listFMT[listIndex] = (eILSFormation)ILSSingleton<ILSDataManager>.inst.GetSquadFormation(slotInCard.GetID());
				}
			}
			m_ctrlView.EndAdd();
			
			if(bSellCard == true)
			{
				int visibleCard = m_ctrlView.GetVisibleChildCount();
				// Scrolls to the sold card's old share of the list. For example, targetCount 6
				// with 24 visible cards gives 0.25.
				float fPos = (float)targetCount/(float)visibleCard;
				
				ILSGridController.ArrangeGrid(m_ctrlView.m_grid, 0.0f, fPos, 0.15f);
				bSellCard = false;
			}
			else
			{
				ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
			}
			
			// Clearing the flag here releases StartAutoSquad, which waits for this rebuild before
			// it restores the role slots.
			if(m_bActiveAutoSquad == true)
			{
				m_bActiveAutoSquad = false;
			}

			ILSGridController.ArrangeGrid(m_ctrlField.m_grid, true);

			m_ctrlPopupDetail.gameObject.SetActive(false);
		}
		
		// The empty-list placeholder appears only when no list card is visible.
		m_objCardZero.SetActive(m_ctrlView.GetVisibleChildCount() == 0 ? true : false);
	}
	
	/// <summary>
	/// The index argument is not read; the squad list popup is filled only if the control exists.
	/// </summary>
	private void OnClickSquadSelect(int index)
	{
		ILSCtrlPopupSquadList ctrl = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSquadList) as ILSCtrlPopupSquadList;
		if(ctrl != null)
		{
			ctrl.SetDataSquadList();
		}
	}
	
	/// <summary>
	/// Called after the edited squad changes. The scratch arrays are reloaded from the data
	/// manager, the position filter is reset to all, and the lineup is marked changed so the switch
	/// can be saved.
	/// </summary>
	public void OnUpdateSquad()
	{
		m_tempTactics = new int[ILSGlobal.m_squadAllCnt, 2];
		m_tempTactics[ILSGlobal.m_squadCurEdit, 0] = ILSSingleton<ILSDataManager>.inst.GetSquadTactics(0);
		m_tempTactics[ILSGlobal.m_squadCurEdit, 1] = ILSSingleton<ILSDataManager>.inst.GetSquadTactics(1);

		m_tempRoleID = new int[ILSGlobal.m_squadAllCnt, 9];
		for (int i=0; i<9; i++)
		{
			m_tempRoleID[ILSGlobal.m_squadCurEdit, i] = ILSSingleton<ILSDataManager>.inst.GetSquadRolls(i);
		}
		
		ILSSingleton<ILSCardManager>.inst.SetSort1(eCardSortPos.All);
		m_popupList[0].selection = ILSSingleton<ILSDataManager>.inst.GetString("label", "total");
		
		m_lblCurSet.text = string.Format("{0}", ILSGlobal.m_squadCurEdit + 1);
		
		ILSCardManager.m_bChangedLineup = true;
		m_btnSave.isEnabled = true;
	}
	
	protected override void OnUpdatePanel()
	{
		if(this.m_bInit == true)
		{
			m_bInit = false;
		}
		
		// Shows the owned count over the maximum, for example "23/50".
		m_lblCount.text = string.Format("{0}/{1}", ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.nCount, ILSSingleton<ILSClubManager>.inst.GetClubPlayerCardMaxCount());
	}
	
	/// <summary>
	/// Returns the first role slot, from 0 to 8, that holds playerID. With isTemp set, the search
	/// uses the scratch row; otherwise it uses the data manager's rolls. If no slot holds playerID,
	/// it returns None. For example, a scratch row {0, 17, 0, ...} gives slot 1 for player 17.
	/// </summary>
	public eILSRollPos GetRollPos(int playerID, bool isTemp)
	{
		for (int i=0; i<9; i++)
		{
			if(isTemp)
			{
				if(m_tempRoleID[ILSGlobal.m_squadCurEdit, i] == playerID)
				{
					return (eILSRollPos)i;
				}
			}
			else
			{
				if(ILSSingleton<ILSDataManager>.inst.GetSquadRolls(i) == playerID)
				{
					return (eILSRollPos)i;
				}
			}
		}
		
		return eILSRollPos.None;
	}
	
	/// <summary>
	/// Shows the main lineup view again. Type 0 discards the scratch tactics and roles by reloading
	/// them from the data manager; it returns true only when the panel was already in mode 0. Any
	/// other type writes the scratch values to the data manager and returns false.
	/// </summary>
	public bool OnClickEditComplete(int type)
	{
		m_btnMain.gameObject.SetActive(true);
		
		m_ctrlPopupDetail.gameObject.SetActive(false);
		iTweenEvent.GetEvent(transform.Find("Ground").gameObject, "moveRight").Play();
		iTweenEvent.GetEvent(transform.Find("Ground").gameObject, "scaleDown").Play();
		transform.Find("subTactics").gameObject.SetActive(false);
		transform.Find("subSetPieces").gameObject.SetActive(false);
		iTweenEvent.GetEvent(m_ctrlField.gameObject, "destTo").Play();
		iTweenEvent.GetEvent(m_ctrlView.transform.parent.gameObject, "destTo").Play();
		
		UpdateButtonControls();
		
		bool returnValue = false;
		
		if(type == 0)
		{
			if(m_curMode == 0)  returnValue = true;
			
			m_tempTactics[ILSGlobal.m_squadCurEdit, 0] = ILSSingleton<ILSDataManager>.inst.GetSquadTactics(0);
			m_tempTactics[ILSGlobal.m_squadCurEdit, 1] = ILSSingleton<ILSDataManager>.inst.GetSquadTactics(1);
			
			for (int i=0; i<9; i++)
			{
				m_tempRoleID[ILSGlobal.m_squadCurEdit, i] = ILSSingleton<ILSDataManager>.inst.GetSquadRolls(i);
			}
		}
		else
		{
			ILSSingleton<ILSDataManager>.inst.SetSquadTactics(0, m_tempTactics[ILSGlobal.m_squadCurEdit, 0]);
			ILSSingleton<ILSDataManager>.inst.SetSquadTactics(1, m_tempTactics[ILSGlobal.m_squadCurEdit, 1]);
			
			for (int i=0; i<9; i++)
			{
				ILSSingleton<ILSDataManager>.inst.SetSquadRolls(i, m_tempRoleID[ILSGlobal.m_squadCurEdit, i]);
			}
			
			// If any of role slots 0, 1 or 2 is still empty after the commit, the player is warned
			// with client message 52.
			if( ILSSingleton<ILSDataManager>.inst.GetSquadRolls(0)==0 || ILSSingleton<ILSDataManager>.inst.GetSquadRolls(1)==0 || ILSSingleton<ILSDataManager>.inst.GetSquadRolls(2)==0 )
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format("({0})", ILSSingleton<ILSDataManager>.inst.GetClientMessage(52)));
			}
		}
		
		m_curMode = 0;
		// m_curMode is reset before this call, so the field badges are drawn from the data
		// manager's rolls.
		UpdateRollPosition();
		
		return returnValue;
	}
	
	/// <summary>
	/// Switches to tactics mode and replays the stored tactic indices through the click handlers.
	/// This syncs the toggles and arrows, and because each index matches the stored value it does
	/// not mark the lineup changed.
	/// </summary>
	private void OnClickTactics()
	{
		m_ctrlPopupDetail.gameObject.SetActive(false);
		m_btnMain.gameObject.SetActive(false);
		
		iTweenEvent.GetEvent(transform.Find("Ground").gameObject, "moveCenter").Play();
		iTweenEvent.GetEvent(transform.Find("Ground").gameObject, "scaleDown").Play();
		transform.Find("subTactics").gameObject.SetActive(true);
		transform.Find("subSetPieces").gameObject.SetActive(false);
		iTweenEvent.GetEvent(m_ctrlField.gameObject, "srcTo").Play();
		iTweenEvent.GetEvent(m_ctrlView.transform.parent.gameObject, "srcTo").Play();
		
		OnClickStrategyAttack(m_tempTactics[ILSGlobal.m_squadCurEdit, 0]);
		OnClickStrategyDefense(m_tempTactics[ILSGlobal.m_squadCurEdit, 1]);
		
		m_curMode = 1;
	}
	
	/// <summary>
	/// Reloading from the data manager first drops any role edits not yet committed. The source
	/// field then receives a slot card for each player whose formation is below 26. The destination
	/// field receives a simple card in every role slot that player holds, so a player with two
	/// roles appears twice.
	/// </summary>
	public void OnClickSetPieces()
	{
		for (int i=0; i<9; i++)
		{
			m_tempRoleID[ILSGlobal.m_squadCurEdit, i] = ILSSingleton<ILSDataManager>.inst.GetSquadRolls(i);
		}
		
		m_ctrlPopupDetail.gameObject.SetActive(false);
		m_btnMain.gameObject.SetActive(false);
		
		iTweenEvent.GetEvent(transform.Find("Ground").gameObject, "moveCenter").Play();
		iTweenEvent.GetEvent(transform.Find("Ground").gameObject, "scaleUp").Play();
		transform.Find("subTactics").gameObject.SetActive(false);
		transform.Find("subSetPieces").gameObject.SetActive(true);
		iTweenEvent.GetEvent(m_ctrlField.gameObject, "srcTo").Play();
		iTweenEvent.GetEvent(m_ctrlView.transform.parent.gameObject, "srcTo").Play();
		
		m_ctrlSetPiecesSrcField.DeleteAllItem();
		m_ctrlSetPiecesDestField.DeleteAllItem();
		
		for (int i=0; i<ILSCardManager.m_listSorted.Count; i++)
		{
			int listIndex = ILSCardManager.m_listSorted[i];
			CPlayer player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[listIndex];
			int playerID = System.Convert.ToInt32(player.param[0]);
			
			if(ILSSingleton<ILSDataManager>.inst.GetSquadFormation(playerID) < 26)
			{
				GameObject objSlotInst = m_ctrlSetPiecesSrcField.AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
				m_ctrlSetPiecesSrcField.Attach(objSlotInst, ILSSingleton<ILSDataManager>.inst.GetSquadFormation(playerID));
				
				ILSCtrlCard card = objSlotInst.GetComponent<ILSCtrlCard>();
				card.SetRollPosition(GetRollPos(playerID, true));
				card.SetPlayerData(eDisplayCardType.Slot, listIndex, gameObject, m_ctrlView);
				
				for (int j=0; j<9; j++)
				{
					if(m_tempRoleID[ILSGlobal.m_squadCurEdit, j] == playerID)
					{
						objSlotInst = m_ctrlSetPiecesDestField.AddItem(m_simpleCard.gameObject);
						m_ctrlSetPiecesDestField.Attach(objSlotInst, j);
						
						card = objSlotInst.GetComponent<ILSCtrlCard>();
						card.SetRollPosition(GetRollPos(playerID, true));
						card.SetPlayerData(eDisplayCardType.Slot, listIndex, gameObject, m_ctrlView);
					}
				}
			}
		}
		
		ILSGridController.ArrangeGrid(m_ctrlSetPiecesSrcField.m_grid, false);
		ILSGridController.ArrangeGrid(m_ctrlSetPiecesDestField.m_grid, false);
		
		m_curMode = 2;
	}
	
	/// <summary>
	/// Handles a drop onto the set-piece role field. With no source, no target, or a target in the
	/// source field, the only action is deleting a role card: a role card dropped on the trash item
	/// is destroyed. Otherwise any card already in the target slot is destroyed and a new simple
	/// card for the source player is placed there. In both cases the scratch roles are rebuilt from
	/// the slots.
	/// </summary>
	public void OnMoveSetPiecesField()
	{
		FocusClear();
		
		if(m_srcPlayer == null || m_ctrlSetPiecesDestField.m_checkbox.kSelected == null || m_ctrlSetPiecesDestField.m_checkbox.kSelected.transform.parent.parent == m_ctrlSetPiecesSrcField.transform)
		{
			if(m_srcPlayer != null && m_ctrlSetPiecesDestField.m_grid != null && m_srcPlayer.transform.parent.parent.parent == m_ctrlSetPiecesDestField.GetGridRoot() && m_ctrlSetPiecesDestField.m_checkbox.kSelected != null && m_ctrlSetPiecesDestField.m_checkbox.kSelected.name == m_ctrlTrash.name)
			{
				// The card is moved out from under its slot before DestroyImmediate.
				m_srcPlayer.SetParent(transform);
				
				NGUITools.DestroyImmediate(m_srcPlayer.gameObject);
				
				ILSCardManager.m_bChangedLineup = true;
			}
			
			m_ctrlSetPiecesDestField.m_checkbox.kSelected = null;
		}
		else
		{
			GameObject item = m_ctrlSetPiecesDestField.m_checkbox.kSelected;
			ILSCtrlFieldItem fieldItem = item.GetComponent<ILSCtrlFieldItem>();
			
			if(fieldItem.GetCard() != null)
			{
				ILSCtrlCard destCard = fieldItem.GetCard();
				
				destCard.SetParent(transform);
				NGUITools.DestroyImmediate(destCard.gameObject);
			}
			
			if(m_ctrlSetPiecesDestField.m_checkbox.kSelected.transform.parent.parent == m_ctrlSetPiecesDestField.transform)
			{
				GameObject objSlotInst = m_ctrlSetPiecesDestField.AddItem(m_simpleCard.gameObject);
				ILSCtrlCard card = objSlotInst.GetComponent<ILSCtrlCard>();
				card.SetRollPosition(GetRollPos(m_srcPlayer.GetID(), true));
				card.SetPlayerData(eDisplayCardType.Slot, m_srcPlayer.GetIndex(), gameObject, m_ctrlView);
				
				card.SetParent(fieldItem.m_trmCardPos);
			}
		}
		
		// Destination grid child i is written to role slot i, so the grid's child order must match
		// the role order. An empty slot writes 0.
		for (int i=0; i<m_ctrlSetPiecesDestField.GetGridRoot().childCount; i++)
		{
			Transform t = m_ctrlSetPiecesDestField.GetChild(i);
			ILSCtrlFieldItem fieldItem = t.gameObject.GetComponent<ILSCtrlFieldItem>();
			
			m_tempRoleID[ILSGlobal.m_squadCurEdit, i] = (fieldItem.GetCard() == null) ? 0 : fieldItem.GetCard().GetID();
		}
		
		UpdateRollPosition();
		
		ClearPlayer(ref m_srcPlayer);
		ClearPlayer(ref m_destPlayer);
		
		ILSGridController.ArrangeGrid(m_ctrlSetPiecesSrcField.m_grid, false);
		ILSGridController.ArrangeGrid(m_ctrlSetPiecesDestField.m_grid, false);
		
		ILSCardManager.m_bChangedLineup = true;
		
		m_ctrlTrash.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The lineup is marked changed only when the index actually differs. Afterwards exactly the
	/// toggle and arrow at idx are on. For example, with idx 2 and four arrows, entries 0, 1 and 3
	/// are off. An index outside the range turns all of them off.
	/// </summary>
	private void OnClickStrategyAttack(int idx)
	{
		if(m_tempTactics[ILSGlobal.m_squadCurEdit, 0] != idx)
		{
			ILSCardManager.m_bChangedLineup = true;
		}
		m_tempTactics[ILSGlobal.m_squadCurEdit, 0] = idx;

		for (int i=0; i<m_trmTacticsArrowsOffen.Length; i++)
		{
			m_toogleAttack[i].isChecked = (idx == i) ? true : false;
			m_trmTacticsArrowsOffen[i].gameObject.SetActive((idx == i)?true:false);
		}

		UpdateButtonControls();
	}
	
	private void OnClickStrategyDefense(int idx)
	{
		if(m_tempTactics[ILSGlobal.m_squadCurEdit, 1] != idx)
		{
			ILSCardManager.m_bChangedLineup = true;
		}
		m_tempTactics[ILSGlobal.m_squadCurEdit, 1] = idx;
		
		for (int i=0; i<m_trmTacticsArrowsDefen.Length; i++)
		{
			m_toogleDefense[i].isChecked = (idx == i) ? true : false;
			m_trmTacticsArrowsDefen[i].gameObject.SetActive((idx == i) ? true : false);
		}

		UpdateButtonControls();
	}

	/// <summary>
	/// Requires both m_srcPlayer and m_destPlayer to be set. A list source that is a GK may not
	/// replace a lineup field player. A list source that is not a GK may not replace the GK at the
	/// GoalKeeper formation. For a field source, the rules apply only when at least one side is
	/// below BackupStart, so two bench cards may always swap. Any refusal shows the "impossible"
	/// message.
	/// </summary>
	protected bool IsSwapEnable()
	{
		bool bOK = true;		// true = possible to swap  =  false = imposssible to swap

		if(m_srcPlayer.transform.parent == m_ctrlView.GetGridRoot())
		{
			if(m_srcPlayer.GetPosition() == eILSPosition.GK  &&  m_destPlayer.GetPosition() != eILSPosition.GK)		// 골키퍼 -> 필드
			{
				if(m_destPlayer.GetFormation() < eILSFormation.BackupStart)		// destination 이 캐스팅 중인 경우
				{
					bOK = false;
				}
			}
			else if(m_srcPlayer.GetPosition() != eILSPosition.GK  &&  m_destPlayer.GetPosition() == eILSPosition.GK && m_destPlayer.GetFormation() == eILSFormation.GoalKeeper)		// 필드 -> 골키퍼
			{
				bOK = false;
			}
		}
		else if(m_srcPlayer.transform.parent.parent.parent == m_ctrlField.GetGridRoot())
		{
			if(m_srcPlayer.GetFormation() < eILSFormation.BackupStart || m_destPlayer.GetFormation() < eILSFormation.BackupStart)		// source or destination 이 캐스팅 중인 경우
			{
				if(m_srcPlayer.GetPosition() == eILSPosition.GK  &&  m_destPlayer.GetPosition() != eILSPosition.GK)		// 골키퍼 -> 필드
				{
					if(m_srcPlayer.GetFormation() == eILSFormation.GoalKeeper)
					{
						bOK = false;		// 특정 포지션만 골키퍼로 가능
					}
					else if(m_destPlayer.GetFormation() != eILSFormation.GoalKeeper)
					{
						bOK = false;		// 특정 포지션만 골키퍼로 가능
					}
				}
				else if(m_srcPlayer.GetPosition() != eILSPosition.GK  &&  m_destPlayer.GetPosition() == eILSPosition.GK)		// 필드 -> 골키퍼
				{
					if(m_destPlayer.GetFormation() == eILSFormation.GoalKeeper)
					{
						bOK = false;		// 특정 포지션만 골키퍼로 가능
					}
					else if(m_srcPlayer.GetFormation() < eILSFormation.BackupStart)		// src 가 포메이션 중인 경우
					{
						bOK = false;		// 특정 포지션만 골키퍼로 가능
					}
				}
			}
		}

		if(bOK == false)
		{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("impossible"));
		}
		
		return bOK;
	}
	
	/// <summary>
	/// Clicking empty field space drops the selection and all slot highlights.
	/// </summary>
	private void OnClickField()
	{
		Debug.Log("OnClickField");
		FocusClear();
		ClearPlayer(ref m_srcPlayer);
	}
	
	/// <summary>
	/// Moves the selected field card to the chosen field item and writes that item's m_iID as the
	/// card's new formation to both the card manager and the data manager. Cards from the list are
	/// ignored. A GK is refused with a message, and a card at BackupStart or above is left where it
	/// is.
	/// </summary>
	public void OnMoveField()
	{
		Debug.Log("OnMoveField");
		FocusClear();
		
		// source 가 null 이거나 리스트에서 왔으면 리턴
		if(m_srcPlayer == null || m_srcPlayer.transform.parent.parent.parent != m_ctrlField.GetGridRoot())
		{
			return;
		}
		
		if(m_srcPlayer.GetPosition() == eILSPosition.GK)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("impossible"));
		}
		else if(m_srcPlayer.GetFormation() < eILSFormation.BackupStart)	// 골키퍼 제외 / 캐스팅 중인 선수들만 이동 허용
		{
			GameObject item = m_ctrlField.m_checkbox.kSelected;
			ILSCtrlFieldItem fieldItem = item.GetComponent<ILSCtrlFieldItem>();
			m_srcPlayer.SetParent(fieldItem.m_trmCardPos);
			
			ILSGridController.ArrangeGrid(m_ctrlView.m_grid, false);
			ILSGridController.ArrangeGrid(m_ctrlField.m_grid, false);
			
			ILSSingleton<ILSCardManager>.inst.ChagneFMT(m_srcPlayer.GetIndex(), item.GetComponent<ILSCheckboxOption>().m_iID);
			ILSSingleton<ILSDataManager>.inst.SetSquadFormation(m_srcPlayer.GetID(), item.GetComponent<ILSCheckboxOption>().m_iID);
		}
		
		ClearPlayer(ref m_srcPlayer);
		ClearPlayer(ref m_destPlayer);

		UpdateButtonControls();
	}
	
	/// <summary>
	/// Clicking the already selected card does nothing; this keeps the highlights and the popup
	/// stable.
	/// </summary>
	private void OnClickCard()
	{
		if (m_srcPlayer != null && m_srcPlayer.gameObject == m_ctrlView.m_checkbox.kSelected)
		{
			return;
		}

		SetPlayer(ref m_srcPlayer, m_ctrlView.m_checkbox.kSelected);
		ClearPlayer(ref m_destPlayer);
		
		FocusEnable();
		
		if(m_ctrlPopupDetail.gameObject.active == true)
		{
			OnClickDetailView();
		}
		
		// In set-piece mode the trash target is shown only while the selected card is one of the
		// role cards.
		if(m_curMode == 2)
		{
			if(m_srcPlayer.transform.parent.parent.parent == m_ctrlSetPiecesDestField.GetGridRoot())
			{
				m_ctrlTrash.gameObject.SetActive(true);
			}
			else
			{
				m_ctrlTrash.gameObject.SetActive(false);
			}
		}
	}
	
	private void OnClickDetailView()
	{
		if(m_srcPlayer != null)
		{
			m_ctrlPopupDetail.SetDetailData(m_srcPlayer, eDetailPopupType.Squad);
		}
	}
	
	/// <summary>
	/// Only a card selected from the list can start a swap. A card in the TrainingCamp formation is
	/// refused with a message, and selecting the same card again does nothing.
	/// </summary>
	public void OnClickSwap()
	{
		ILSCtrlCard destCard = m_ctrlView.m_checkbox.kSelected.transform.gameObject.GetComponent<ILSCtrlCard>();
		
		if (m_srcPlayer != null && m_srcPlayer.transform.parent == m_ctrlView.GetGridRoot())
		{
			if (m_srcPlayer.GetFormation() == eILSFormation.TrainingCamp)
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("onlyReserve"));
			}
			else if (destCard != m_srcPlayer)
			{
				OnSwapCard();
			}
		}
	}
	
	/// <summary>
	/// Works as a two-click state machine. The first click sets the source. A second click on the
	/// same card clears the destination. A second click on another list card makes that card the
	/// new source, because list-to-list pairs are not swaps.
	/// </summary>
	public void OnSwapCard()
	{
		if(m_srcPlayer == null)
		{
			SetPlayer(ref m_srcPlayer, m_ctrlView.m_checkbox.kSelected);
			ClearPlayer(ref m_destPlayer);
		}
		else
		{
			SetPlayer(ref m_destPlayer, m_ctrlView.m_checkbox.kSelected);
			
			if(m_srcPlayer == m_destPlayer)
			{
				ClearPlayer(ref m_destPlayer);
			}
			else if(m_destPlayer.transform.parent == m_ctrlView.GetGridRoot())
			{
				SetPlayer(ref m_srcPlayer, m_destPlayer.gameObject);
				ClearPlayer(ref m_destPlayer);
			}
		}
		
		FocusEnable();

		if(m_srcPlayer != null)
		{
			if(m_destPlayer != null && IsSwapEnable())
			{
				// Field to field: role slots are fixed up before the cards exchange slots, and
				// then both cards' new formations are stored.
				if (m_srcPlayer.transform.parent.parent.parent == m_ctrlField.GetGridRoot())
				{
					ChangeRollPos(m_srcPlayer, m_destPlayer);
					
					// change parent swap
					m_srcPlayer.SwapParent(m_destPlayer);
					
					// Hides the source card's check mark and clears the list checkbox so the
					// swapped cards do not remain marked as selected.
					m_srcPlayer.transform.Find("sprCheckMark").gameObject.SetActive(false);
					m_ctrlView.m_checkbox.ClearSelected();
					
					ILSSingleton<ILSDataManager>.inst.SetSquadFormation(m_srcPlayer.GetID(), (int)m_srcPlayer.GetFormation());
					ILSSingleton<ILSDataManager>.inst.SetSquadFormation(m_destPlayer.GetID(), (int)m_destPlayer.GetFormation());
				}
				else if(m_srcPlayer.transform.parent == m_ctrlView.GetGridRoot())
				{
					string str = string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("replace"), m_srcPlayer.GetName(), m_destPlayer.GetName());
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, str);
					// The return keeps both selections alive so that OnPopupOK can finish the
					// replacement after the confirm popup.
					return;
				}
			}
			
			ClearPlayer(ref m_srcPlayer);
			ClearPlayer(ref m_destPlayer);
			FocusClear();

			UpdateButtonControls();
		}
	}
	
	/// <summary>
	/// Handle 0 matches the ActivePopup call in OnSwapCard. The source's list card is hidden. The
	/// destination's field slot card is destroyed and replaced under the same parent by a new slot
	/// card for the source. The destination player's list card, found by the destroyed card's name,
	/// is shown again. The exchanged formations are then recorded and stored.
	/// </summary>
	private void OnPopupOK(int handle)
	{
		if(handle == 0)
		{
			ChangeRollPos(m_srcPlayer, m_destPlayer);
			
			// replace src in lineup
			m_srcPlayer.gameObject.SetActive(false);
			Transform parent = m_destPlayer.transform.parent;
			string destName = m_destPlayer.name;
			NGUITools.DestroyImmediate(m_destPlayer.gameObject);
			
			GameObject objSlotInst = m_ctrlField.AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
			ILSCtrlCard card = objSlotInst.GetComponent<ILSCtrlCard>();
			card.SetRollPosition(GetRollPos(m_srcPlayer.GetID(), false));
			card.SetPlayerData(eDisplayCardType.Slot, m_srcPlayer.GetIndex(), gameObject, m_ctrlView);
			card.SetParent(parent);
			
			m_ctrlView.GetListItem(destName).SetActive(true);
			
			ILSGridController.ArrangeGrid(m_ctrlView.m_grid, false);
			
			ILSSingleton<ILSCardManager>.inst.SwapFMT(m_srcPlayer.GetIndex(), m_destPlayer.GetIndex());
			
			ILSSingleton<ILSDataManager>.inst.SetSquadFormation(m_srcPlayer.GetID(), (int)m_srcPlayer.GetFormation());
			ILSSingleton<ILSDataManager>.inst.SetSquadFormation(m_destPlayer.GetID(), (int)m_destPlayer.GetFormation());
				
			ClearPlayer(ref m_srcPlayer);
			ClearPlayer(ref m_destPlayer);
			
			FocusClear();

			UpdateButtonControls();
		}
	}
	
	/// <summary>
	/// Cancelling only drops the pending pair; no card has moved yet at this point.
	/// </summary>
	public void OnPopupCancel(int handle)
	{
		if(handle == 0)
		{
			ClearPlayer(ref m_srcPlayer);
			ClearPlayer(ref m_destPlayer);
			
			Debug.Log("Cancel");
		}
	}
	
	/// <summary>
	/// Unfocuses any card already held in the ref before taking the new one. A null object leaves
	/// the ref null; otherwise the card gets focus. It takes a ref so it can serve either static
	/// selection field.
	/// </summary>
	public static void SetPlayer(ref ILSCtrlCard card, GameObject cardObject)
	{
		if(card != null)
		{
			ClearPlayer(ref card);
		}
		
		if(cardObject == null)
		{
			return;
		}
		
		card = cardObject.GetComponent<ILSCtrlCard>();
		card.Focus(true);
	}
	
	/// <summary>
	/// Does nothing on null; otherwise it unfocuses the card and nulls the ref.
	/// </summary>
	public static void ClearPlayer(ref ILSCtrlCard card)
	{
		if(card == null)
		{
			return;
		}

		card.Focus(false);
		card = null;
	}
	
	/// <summary>
	/// Clears highlights on field children 0 through StrikerUp inclusive, so the grid must have at
	/// least StrikerUp + 1 children.
	/// </summary>
	protected void FocusClear()
	{
		for (int i=0; i<=(int)eILSFormation.StrikerUp; i++)
		{
			Transform t = m_ctrlField.GetGridRoot().GetChild(i);
			ILSCtrlFieldItem fieldItem = t.gameObject.GetComponent<ILSCtrlFieldItem>();
			
			fieldItem.SetEnable(false, false);
		}

		if(m_curMode == 2)
		{
			m_ctrlTrash.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Highlights the field slots the selected card may go to. bSwap is true only when the source
	/// comes from the list and no destination is chosen yet. In that case, if the lineup already
	/// holds a card with the same license modulo 10000, only that slot is lit. For example, 51234
	/// and 1234 both reduce to 1234.
	/// </summary>
	protected void FocusEnable()
	{
		FocusClear();
		
		bool bSwap = false;
		bool enable = true;
		
		if(m_srcPlayer != null && m_destPlayer == null && m_srcPlayer.transform.parent == m_ctrlView.GetGridRoot())
		{
			bSwap = true;
			
			int alreadyExistsInLineupIndex = CheckAlreadyExistsInLineup(m_srcPlayer.GetLicense());
			if(alreadyExistsInLineupIndex != -1)
			{
				Transform t = m_ctrlField.GetGridRoot().GetChild(alreadyExistsInLineupIndex);
				ILSCtrlFieldItem fieldItem = t.gameObject.GetComponent<ILSCtrlFieldItem>();
				fieldItem.SetEnable(true, bSwap);
				enable = false;
			}
		}
		
		if(enable == true)
		{
			if(m_srcPlayer)
			{
				eILSPosition srcPosition = m_srcPlayer.GetPosition();
				eILSFormation srcFormation = m_srcPlayer.GetFormation();
				
				for (int i=0; i<=(int)eILSFormation.StrikerUp; i++)
				{
					bool swappable = false;
					
					if((int)srcFormation != i)
					{
						if(srcPosition == eILSPosition.GK)
						{
							// A GK may go to slot 0 or to any slot from BackupStart to StrikerUp;
							// other players may go to any slot from 1 to StrikerUp. The card's own
							// slot is never a target.
							if(i == 0 || i >= (int)eILSFormation.BackupStart && i <= (int)eILSFormation.StrikerUp)
							{
								swappable = true;
							}
						}
						else
						{
							if(i >= 1 && i <= (int)eILSFormation.StrikerUp)
							{
								swappable = true;
							}
						}
					}
					
					
					Transform t = m_ctrlField.GetGridRoot().GetChild(i);
					ILSCtrlFieldItem fieldItem = t.gameObject.GetComponent<ILSCtrlFieldItem>();
					if(swappable == true)
					{
						if(fieldItem.GetCard() != null)
						{
							// A GK standing at the GoalKeeper slot may only exchange with another
							// GK, so occupied slots holding non-GK cards stay dark.
							int srcInGoal = (srcFormation == eILSFormation.GoalKeeper) ? 1 : 0;
							if(srcInGoal == 1  &&  fieldItem.GetCard().GetPosition() != eILSPosition.GK)
							{
								fieldItem.SetEnable(false, bSwap);
							}
							else
							{
								fieldItem.SetEnable(true, bSwap);
							}
						}
						else
						{
							fieldItem.SetAvailable(m_srcPlayer, bSwap);
						}
					}
					else
					{
						fieldItem.SetEnable(false, false);
					}
					
					// The source's own slot is still given the available look so the player can
					// see where the card stands.
					if((int)srcFormation == i)
					{
						fieldItem.SetAvailable(m_srcPlayer, bSwap);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the index of the first field child whose card matches srcLicense modulo 10000, or -1
	/// if there is none.
	/// </summary>
	private int CheckAlreadyExistsInLineup(int srcLicense)
	{
		for (int i=0; i<m_ctrlField.GetGridRoot().childCount; i++)
		{
			Transform t = m_ctrlField.GetGridRoot().GetChild(i);
			ILSCtrlFieldItem fieldItem = t.gameObject.GetComponent<ILSCtrlFieldItem>();
			ILSCtrlCard fieldCard = fieldItem.GetCard();
			
			if(fieldCard != null && fieldCard.GetLicense()%10000 == srcLicense%10000)
			{
				return i;
			}
		}
		
		return -1;
	}
	
	private void OnClickAutoSquad()
	{
		m_ctrlPopupDetail.gameObject.SetActive(false);
		StartCoroutine("StartAutoSquad");
	}
	
	/// <summary>
	/// After about one second, records the role badge of each occupied field slot in child order,
	/// then asks the card manager to auto-fill the squad. The coroutine then waits for
	/// OnUpdateCard's full rebuild to clear m_bActiveAutoSquad. Afterwards the k-th occupied slot
	/// gets the k-th recorded role, so roles follow slot positions rather than players. The loop
	/// has no other exit.
	/// </summary>
	public IEnumerator StartAutoSquad()
	{
		float fTime = 0f;
		
		m_trmAutoSquadNotics.gameObject.SetActive(true);
		
		m_bActiveAutoSquad = true;
		
		// Holds up to 18 occupied slots per squad.
		eILSRollPos[,] tempRoll = new eILSRollPos[ILSGlobal.m_squadAllCnt, 18];
		bool bFind = false;
		
		while(m_bActiveAutoSquad == true)
		{
			fTime += Time.deltaTime;
			if(fTime >= 1.0f && bFind == false)
			{
				bFind = true;
				int cnt = 0;
				for (int i=0; i<m_ctrlField.GetGridRoot().childCount; i++)
				{
					Transform t = m_ctrlField.GetGridRoot().GetChild(i);
					ILSCtrlFieldItem fieldItem = t.gameObject.GetComponent<ILSCtrlFieldItem>();
					
					if(fieldItem.GetCard() != null)
					{
						tempRoll[ILSGlobal.m_squadCurEdit, cnt++] = fieldItem.GetCard().GetRollPosition();
					}
				}

				ILSSingleton<ILSCardManager>.inst.AutoSquad();
			}
			
			yield return null;
		}
		
		{
			int cnt = 0;
			for (int i=0; i<m_ctrlField.GetGridRoot().childCount; i++)
			{
				Transform t = m_ctrlField.GetGridRoot().GetChild(i);
				ILSCtrlFieldItem fieldItem = t.gameObject.GetComponent<ILSCtrlFieldItem>();
				
				if(fieldItem.GetCard() != null)
				{
					ILSCtrlCard card = fieldItem.GetCard();
					card.SetRollPosition(tempRoll[ILSGlobal.m_squadCurEdit, cnt]);
					// Roles recorded as None are not written to the data manager.
					if(tempRoll[ILSGlobal.m_squadCurEdit, cnt] != eILSRollPos.None)
					{
						ILSSingleton<ILSDataManager>.inst.SetSquadRolls((int)tempRoll[ILSGlobal.m_squadCurEdit, cnt], card.GetID());
					}
					cnt++;
				}
			}
		}
		
		UpdateRollPosition();
		UpdateButtonControls();
		
		m_trmAutoSquadNotics.gameObject.SetActive(false);
		
		ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("complete"));
	}

	/// <summary>
	/// Keeps role slots 0 to 2 in step with a swap. If the source's formation is None or above, the
	/// destination's roles pass to the source. Otherwise, if either card is at BackupStart or
	/// above, the two cards' roles are exchanged. Two lineup cards keep their own roles.
	/// </summary>
	public void ChangeRollPos(ILSCtrlCard src, ILSCtrlCard dest)
	{
		if(src.GetFormation() >= eILSFormation.None)
		{
			if(ILSSingleton<ILSDataManager>.inst.GetSquadRolls(0) == dest.GetID())
			{
				ILSSingleton<ILSDataManager>.inst.SetSquadRolls(0, src.GetID());
			}
			if(ILSSingleton<ILSDataManager>.inst.GetSquadRolls(1) == dest.GetID())
			{
				ILSSingleton<ILSDataManager>.inst.SetSquadRolls(1, src.GetID());
			}
			if(ILSSingleton<ILSDataManager>.inst.GetSquadRolls(2) == dest.GetID())
			{
				ILSSingleton<ILSDataManager>.inst.SetSquadRolls(2, src.GetID());
			}
		}
		else if(src.GetFormation() >= eILSFormation.BackupStart || dest.GetFormation() >= eILSFormation.BackupStart)
		{
			if(ILSSingleton<ILSDataManager>.inst.GetSquadRolls(0) == src.GetID())
			{
				ILSSingleton<ILSDataManager>.inst.SetSquadRolls(0, dest.GetID());
			}
			else if(ILSSingleton<ILSDataManager>.inst.GetSquadRolls(0) == dest.GetID())
			{
				ILSSingleton<ILSDataManager>.inst.SetSquadRolls(0, src.GetID());
			}
			if(ILSSingleton<ILSDataManager>.inst.GetSquadRolls(1) == src.GetID())
			{
				ILSSingleton<ILSDataManager>.inst.SetSquadRolls(1, dest.GetID());
			}
			else if(ILSSingleton<ILSDataManager>.inst.GetSquadRolls(1) == dest.GetID())
			{
				ILSSingleton<ILSDataManager>.inst.SetSquadRolls(1, src.GetID());
			}
			if(ILSSingleton<ILSDataManager>.inst.GetSquadRolls(2) == src.GetID())
			{
				ILSSingleton<ILSDataManager>.inst.SetSquadRolls(2, dest.GetID());
			}

			else if(ILSSingleton<ILSDataManager>.inst.GetSquadRolls(2) == dest.GetID())
			{
				ILSSingleton<ILSDataManager>.inst.SetSquadRolls(2, src.GetID());
			}

			UpdateRollPosition();
		}
	}
	
	/// <summary>
	/// Tactics mode has no role badges. Mode 0 redraws the main field from the data manager's
	/// rolls; mode 2 redraws the set-piece source field from the scratch row.
	/// </summary>
	private void UpdateRollPosition()
	{
		if(m_curMode == 1)
		{
			return;
		}
		
		ILSCtrlField fieldCtrl = (m_curMode == 0) ? m_ctrlField : m_ctrlSetPiecesSrcField;
		
		for (int i=0; i<fieldCtrl.GetGridRoot().childCount; i++)
		{
			Transform t = fieldCtrl.GetGridRoot().GetChild(i);
			ILSCtrlFieldItem fieldItem = t.gameObject.GetComponent<ILSCtrlFieldItem>();
			if(fieldItem.GetCard() != null)
			{
				ILSCtrlCard card = fieldItem.GetCard();
				card.SetRollPosition(GetRollPos(card.GetID(), (m_curMode == 0 ? false : true)));
				card.SetPlayerData(eDisplayCardType.Slot, card.GetIndex(), gameObject, m_ctrlView);
			}
		}
	}
	
	/// <summary>
	/// Collects each occupied field slot's card name, parsed as an int player ID, and its slot
	/// index. The request is sent only when exactly 18 slots are filled. The flag resets, tutorial
	/// step, saved squad index and local SaveSquad call after the check run whether or not the
	/// request was sent.
	/// </summary>
	public void OnClickSaveSquadAll()
	{
		int[] id = new int[18];
		int[] num = new int[18];
		int cnt = 0;
		
		for (int i=0; i<m_ctrlField.GetGridRoot().childCount; i++)
		{
			Transform t = m_ctrlField.GetGridRoot().GetChild(i);
			ILSCtrlFieldItem fieldItem = t.gameObject.GetComponent<ILSCtrlFieldItem>();
			
			if(fieldItem.GetCard() != null)
			{
				id[cnt] = System.Convert.ToInt32(fieldItem.GetCard().name);
				num[cnt] = i;
				cnt++;
			}
		}
		
		if (cnt != 18)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage("Error : Invalid Squad...");
		}
		else
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("save"));

			// A filled role slot 0 also reports the tutorial mission to the web server.
			if(ILSSingleton<ILSDataManager>.inst.GetSquadRolls(0) != 0)
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5002);
			}
			
			int[] rollIDs = new int[9];
			for (int i=0; i<9; i++)
			{
				rollIDs[i] = ILSSingleton<ILSDataManager>.inst.GetSquadRolls(i);
			}
			ILSSingleton<ILSWebServer>.inst.RequestWebServerSaveSquad(id, num, ILSSingleton<ILSDataManager>.inst.GetSquadTactics(0), ILSSingleton<ILSDataManager>.inst.GetSquadTactics(1), rollIDs);
		}
		
		// Makes the next OnUpdateCard refresh cards in place instead of rebuilding them.
		ILSCardManager.bChangedJustProperty = true;
		ILSCardManager.m_bChangedLineup = false;
		UpdateButtonControls();
		
		m_ctrlPopupDetail.gameObject.SetActive(false);
		
		if(tutorialStep == 1)
		{
			ILSSingleton<ILSTutorialManager>.inst.AddStep();
			
			tutorialStep++;
		}
		
		ILSGlobal.m_squadSaved = ILSGlobal.m_squadCurEdit;
		
		ILSSingleton<ILSDataManager>.inst.SaveSquad();
	}
	
	/// <summary>
	/// The save button mirrors the lineup-changed flag. The first time that flag is seen set while
	/// tutorialStep is 0, the tutorial advances one step.
	/// </summary>
	private void UpdateButtonControls()
	{
		m_btnSave.isEnabled = ILSCardManager.m_bChangedLineup;
		
		if(tutorialStep == 0 && ILSCardManager.m_bChangedLineup == true)
		{
			ILSSingleton<ILSTutorialManager>.inst.AddStep();
			
			tutorialStep++;
		}
	}
	
	/// <summary>
	/// Runs only while the detail popup is open. It finds the index of the popup's card among the
	/// list children so the rebuild after the sale can scroll back to it; if no card matches, the
	/// index stays 0.
	/// </summary>
	public void OnSellCurrentPlayer()
	{
		if(m_ctrlPopupDetail.gameObject.active == false)
		{
			return;
		}

		int selectedPlayerID = m_ctrlPopupDetail.m_fpCardDetail.GetID();
	
		targetCount = 0;
		for (int i=0; i<m_ctrlView.GetVisibleChildCount(); i++)
		{			
			if(m_ctrlView.GetVisibleChild(i) != null)
			{
				ILSCtrlCard card = m_ctrlView.GetGridRoot().GetChild(i).gameObject.GetComponent<ILSCtrlCard>();
		 
				if(card != null && card.GetID() == selectedPlayerID)
				{
					targetCount = i;
					break;
				}
			}
		}
		
		bSellCard = true;
		
		ILSSingleton<ILSWebServer>.inst.RequestWebServerSellPlayerCard(selectedPlayerID);
	}
}
