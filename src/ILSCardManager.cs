/*
 * Keeps the club's player cards in a filtered, sorted order, rebalances the squad, and handles
 * dragging one card onto another card or a field slot. Update watches the club player list for
 * changes. When the current panel is not Live it first rebuilds m_listFMT from player data. It
 * then reloads squad data, re-sorts into m_listSorted and asks the panel manager to refresh the
 * cards. m_listFMT and m_listSorted are static and indexed by position in the club player list, so
 * MakeFMTList must run before SortCard or SwapFMT use an index. AutoSquad rewrites formations
 * through the data manager, and a drop only acts after PickCard and then DragCard.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ILSCardManager : ILSSingleton<ILSCardManager>
{
	public ILSCtrlCard		m_pfCardList;
	public ILSCtrlCard		m_pfCardSlot;
	public ILSCtrlCard		m_pfCardDetail;

	public Color[]			m_PositionColor;
	public Color[]			m_GradeColor;
	public Color[]			m_GradeBGColor;
	public Color[]			m_StateColor;
	public Color			m_GradeExpColor;
	public Color			m_LevelExpColor;


	/// <summary>
	/// Formation per player, at the same index as the club player list; MakeFMTList fills it and
	/// SwapFMT and ChagneFMT change it in place.
	/// </summary>
	public static List<eILSFormation>	m_listFMT = null;
	/// <summary>
	/// Indices into the club player list in display order, cleared and rebuilt on each sort.
	/// </summary>
	public static List<int>				m_listSorted;
	public static eCardSortPos			m_sortPos;
	public static eCardSortType			m_sortType;
	/// <summary>
	/// Set whenever a formation is swapped or changed or AutoSquad runs; nothing in this class
	/// clears it.
	/// </summary>
	public static bool					m_bChangedLineup;
	public static float					m_fLastUpdateTime;
	/// <summary>
	/// When set, the next dirty update skips the re-sort and only asks for a card refresh.
	/// </summary>
	protected static bool						m_bChangedJustProperty;

	public ILSCtrlCard					m_Selected;
	/// <summary>
	/// 0 after PickCard and 1 once DragCard has moved the card; DropCard acts only on 1.
	/// </summary>
	protected int						m_dragState;
	protected Transform					m_originParent;
	/// <summary>
	/// Local position at pick time; the card is put back here on every drop, and any move is left
	/// to the panel.
	/// </summary>
	protected Vector3					originPos = Vector3.zero;

	public static bool bChangedJustProperty 
	{ 
		get
		{
			// Reading consumes the flag: the getter returns the value and clears it, so a second
			// read returns false until it is set again.
			bool tmpReturn = m_bChangedJustProperty;
			m_bChangedJustProperty = false;
			return tmpReturn;
		}
		set									{	m_bChangedJustProperty = value;							}
	}

	protected void Awake()
	{
		m_listSorted				= new List<int>();
		m_listFMT					= new List<eILSFormation>();

		m_pfCardList.gameObject.SetActive(false);
		m_pfCardSlot.gameObject.SetActive(false);
		m_pfCardDetail.gameObject.SetActive(false);
	}

	protected void Update()
	{
		if (ILSClubManager.inst.m_cMyPlayerList.GetDirty() == true)
		{
			if (ILSPanelManager.inst.GetCurPanel() != eILSPanel.Live)
				MakeFMTList();
			ILSDataManager.inst.ReadSquad();
			// The field is read directly here, not through the property, so this check does not
			// clear the flag.
			if(!m_bChangedJustProperty)
				ChangeSort(false);
			else
			{
				ILSPanelManager.inst.ReserveUpdateCard();
				Debug.Log("CardManager Just Property Changed...");
			}
			m_fLastUpdateTime	= UnityEngine.Time.time;
		}
	}

	protected void ChangeSort(bool bJustSort)
	{
		if (m_listSorted == null)
			return;

		m_listSorted.Clear();
		SortCard(m_sortPos, m_sortType);

		ILSPanelManager.inst.ReserveUpdateCard();
	}

	public void InitialSort()
	{
		m_bChangedJustProperty = false;
		m_sortPos	= eCardSortPos.All;
		m_sortType	= eCardSortType.GradeHigh;

		ChangeSort(false);
	}

	public void MakeFMTList()
	{
		m_listFMT.Clear();
		for (int i = 0; i < ILSClubManager.inst.m_cMyPlayerList.nCount; i++)
		{
			CPlayer cPlayer					= ILSClubManager.inst.m_cMyPlayerList.cPlayer[i];
			int iPID						= System.Convert.ToInt32(cPlayer.param[0]);
			int nFMT						= System.Convert.ToInt32(cPlayer.param[14]);
			m_listFMT.Add((eILSFormation)nFMT);
		}
	}

	public void OnChangeSort1()
	{
		UIPopupList cPopupList	= UIPopupList.current;
		// GetSelected gives -1 when nothing is picked; the old m_sortPos is then kept but the list
		// is still re-sorted. The index is cast straight to eCardSortPos, so popup entries must
		// follow the enum order.
		if (cPopupList != null && cPopupList.GetSelected() != -1)
			m_sortPos = (eCardSortPos)cPopupList.GetSelected();

		ChangeSort(true);
	}
	
	public void OnChangeSort2()
	{
		UIPopupList cPopupList	= UIPopupList.current;
		if (cPopupList != null && cPopupList.GetSelected() != -1)
			m_sortType = (eCardSortType)cPopupList.GetSelected();
		ChangeSort(true);
	}

	public void SetSort1(eCardSortPos ePos)
	{
		m_sortPos = ePos;
		ChangeSort(true);
	}
	
	public void SetSort2(eCardSortType eType)
	{
		m_sortType = eType;
		ChangeSort(true);
	}

	/// <summary>
	/// Builds m_listSorted in two passes: it first orders every player by a text key, then filters
	/// with IsValid and orders by grade or level. LINQ OrderBy is stable, so players with equal
	/// grade or level keep their first-pass order.
	/// </summary>
	protected void SortCard(eCardSortPos ePos, eCardSortType eType)
	{
		Dictionary<int, string> tmpList = new Dictionary<int,string>();

		for (int i = 0; i < ILSClubManager.inst.m_cMyPlayerList.nCount; i++)
		{
			CPlayer cPlayer	= ILSClubManager.inst.m_cMyPlayerList.cPlayer[i];
			// The key is the number 3 - param[38] followed by param[7], compared as text;
			// param[38] = 1 gives "2" plus param[7], which sorts before any key starting with "3".
			int nPos			= 3 - System.Convert.ToInt32(cPlayer.param[38]);
			string key			= string.Format("{0}", nPos) + cPlayer.param[7];
			tmpList.Add(i, key);
		}

		List<int> SortByKORName = new List<int>();

		foreach (KeyValuePair<int, string> entry in tmpList.OrderBy(item => item.Value))
		{
			SortByKORName.Add(entry.Key);
		}

		Dictionary<int, int> tmpList2 = new Dictionary<int, int>();
		for (int i = 0; i < SortByKORName.Count; i++)
		{
			int idx						= SortByKORName.ElementAt(i);
			CPlayer cPlayer				= ILSClubManager.inst.m_cMyPlayerList.cPlayer[idx];
			int nGrade					= System.Convert.ToInt32(cPlayer.param[5]);
			int nLevel					= System.Convert.ToInt32(cPlayer.param[10]);
			// m_listFMT is read by the same index, so it must hold an entry for every player, as
			// MakeFMTList provides; when bFirstLoad is false the data manager's value replaces it.
			int nFMT					= (int)m_listFMT[idx];
			int nPos					= System.Convert.ToInt32(cPlayer.param[38]);
			int nPID					= System.Convert.ToInt32(cPlayer.param[0]);
			if (ILSDataManager.inst.bFirstLoad == false)
			{
				nFMT					= ILSDataManager.inst.GetSquadFormation(nPID);
			}

			if (IsValid(ePos, nPos, nFMT))
			{
				if (eType == eCardSortType.GradeHigh || eType == eCardSortType.GradeLow)
				{
					tmpList2.Add(idx, nGrade);
				}
				else if (eType == eCardSortType.LevelHigh || eType == eCardSortType.LevelLow)
				{
					tmpList2.Add(idx, nLevel);
				}
			}
		}

		// A sort type other than the four grade and level ones adds nothing to tmpList2 and leaves
		// m_listSorted empty.
		if (eType == eCardSortType.GradeLow || eType == eCardSortType.LevelLow)
		{
			foreach (KeyValuePair<int, int> entry in tmpList2.OrderBy(item => item.Value))
			{
				m_listSorted.Add(entry.Key);
			}
		}
		else if (eType == eCardSortType.GradeHigh || eType == eCardSortType.LevelHigh)
		{
			foreach (KeyValuePair<int, int> entry in tmpList2.OrderByDescending(item => item.Value))
			{
				m_listSorted.Add(entry.Key);
			}
		}
	}

	/// <summary>
	/// Decides whether a player shows under the wanted filter, from the numeric formation and the
	/// panel now shown. With All, formations of 1001 or more are hidden on every panel, and
	/// formations up to 32 are also hidden on the TransferMarket panel.
	/// </summary>
	private bool IsValid(eCardSortPos wantedPos, int playerPos, int playerFmt)
	{
		if (eCardSortPos.All == wantedPos)
		{
			if (ILSPanelManager.inst.GetCurPanel() == eILSPanel.TransferMarket
				&& playerFmt <= 32)
			{
				return false;
			}
			else
			{
				if (playerFmt >= 1001)
					return false;
				return true;
			}
		}
		else
		{
			// On the Squad panel every formation up to 32 passes, whatever filter is wanted.
			if (ILSPanelManager.inst.GetCurPanel() == eILSPanel.Squad
				&& playerFmt <= 32)
			{
				return true;
			}
			else if (wantedPos == eCardSortPos.ST
				|| wantedPos == eCardSortPos.MF
				|| wantedPos == eCardSortPos.DF
				|| wantedPos == eCardSortPos.GK)
			{
				if (playerFmt >= 1001)
					return false;

				// The filter's numeric value must equal 4 - playerPos: playerPos 1 matches filter
				// value 3, and playerPos 3 matches value 1.
				if ((int)wantedPos == 4 - playerPos)
				{
					return true;
				}
				else
					return false;
			}
			else if (wantedPos == eCardSortPos.Squad)
			{
				// Squad takes formations below 999, Reserve exactly 999 or 1000, and ExceptSquad
				// 999 to 1002; any other filter passes everything.
				if (playerFmt < 999)
				{
					return true;
				}
				return false;
			}
			else if (wantedPos == eCardSortPos.Reserve)
			{
				if (playerFmt == 999 || playerFmt == 1000)
				{
					return true;
				}
				return false;
			}
			else if (wantedPos == eCardSortPos.ExceptSquad)
			{
				if (playerFmt == 999 || playerFmt == 1000
					|| playerFmt == 1002 || playerFmt == 1001)
				{
					return true;
				}
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Runs two passes through CalcAutoSquad, each reading formations fresh from the data manager.
	/// The first compares formations below 999 with those equal to eILSFormation.Reserve. The
	/// second compares formations below 26 with those from 26 to 998, so a player promoted in pass
	/// one can be replaced again. Dictionary keys are player-list indices, matching m_listFMT.
	/// </summary>
	public void AutoSquad()
	{
		Dictionary<int, CPlayer> lineup = new Dictionary<int, CPlayer>();
		Dictionary<int, CPlayer> reserve = new Dictionary<int, CPlayer>();
		for (int i = 0; i < ILSClubManager.inst.m_cMyPlayerList.nCount; i++)
		{
			CPlayer cPlayer = ILSClubManager.inst.m_cMyPlayerList.cPlayer[i];
			int iPID = System.Convert.ToInt32(cPlayer.param[0]);
				int nFMT = ILSDataManager.inst.GetSquadFormation(iPID);
			if ((int)nFMT < 999)
			{
				lineup.Add(i, cPlayer);
			}
			else if ((int)nFMT == (int)eILSFormation.Reserve)
			{
				reserve.Add(i, cPlayer);
			}
		}

		CalcAutoSquad(lineup, reserve);

		lineup.Clear();
		reserve.Clear();

		for (int i = 0; i < ILSClubManager.inst.m_cMyPlayerList.nCount; i++)
		{
			CPlayer cPlayer = ILSClubManager.inst.m_cMyPlayerList.cPlayer[i];
			int iPID = System.Convert.ToInt32(cPlayer.param[0]);
				int nFMT = ILSDataManager.inst.GetSquadFormation(iPID);
			if ((int)nFMT < 26)
			{
				lineup.Add(i, cPlayer);
			}
			else if ((int)nFMT < 999)
			{
				reserve.Add(i, cPlayer);
			}
		}

		CalcAutoSquad(lineup, reserve);

		m_bChangedLineup = true;
		ILSPanelManager.inst.ReserveUpdateCard();
	}

	/// <summary>
	/// For each lineup player, looks for a reserve player with the same param[38] and either a
	/// higher grade or the same grade with a higher level, then swaps their formations in m_listFMT
	/// and in the data manager. For example, lineup grade 3 level 10 against reserve grade 3 level
	/// 12 swaps; grade 3 level 10 is skipped, and a reserve of grade 2 never qualifies.
	/// </summary>
	protected void CalcAutoSquad(Dictionary<int, CPlayer> lineup, Dictionary<int, CPlayer> reserve)
	{
		var positionEnumerator = lineup.GetEnumerator();

		while (positionEnumerator.MoveNext())
		{
			KeyValuePair<int, CPlayer> positionEntry = positionEnumerator.Current;
			CPlayer pos_player = positionEntry.Value;
			int pos_idx = positionEntry.Key;
			int pos_iPID = System.Convert.ToInt32(pos_player.param[0]);
				int pos_nFMT = ILSDataManager.inst.GetSquadFormation(pos_iPID);
			int pos_nPos = System.Convert.ToInt32(pos_player.param[38]);
			int pos_nGrade = System.Convert.ToInt32(pos_player.param[5]);
			int pos_nLevel = System.Convert.ToInt32(pos_player.param[10]);
			int pos_nTeamID = System.Convert.ToInt32(pos_player.param[3]) % 10000;

			var reserveEnumerator = reserve.GetEnumerator();

			while (reserveEnumerator.MoveNext())
			{
				KeyValuePair<int, CPlayer> reserveEntry = reserveEnumerator.Current;
				CPlayer reserve_player = reserveEntry.Value;
				int reserve_idx = reserveEntry.Key;
				int reserve_iPID = System.Convert.ToInt32(reserve_player.param[0]);

					int reserve_nFMT = ILSDataManager.inst.GetSquadFormation(reserve_iPID);
				int reserve_nPos = System.Convert.ToInt32(reserve_player.param[38]);
				int reserve_nGrade = System.Convert.ToInt32(reserve_player.param[5]);
				int reserve_nLevel = System.Convert.ToInt32(reserve_player.param[10]);
				int reserve_nTeamID = System.Convert.ToInt32(reserve_player.param[3]) % 10000;

				if(pos_nPos == reserve_nPos && pos_nGrade <= reserve_nGrade)
				{
					if (pos_nGrade == reserve_nGrade && pos_nLevel >= reserve_nLevel)
					{
						continue;
					}

					// The swap is refused when another lineup player, whose team id differs from
					// the outgoing player's, already has the incoming player's team id. Ids are
					// compared modulo 10000, so 120005 and 5 count as equal.
					bool is_hasSameClub = false;
					var sameClubEnumerator = lineup.GetEnumerator();
					while (sameClubEnumerator.MoveNext())
					{
						CPlayer lineup_p = sameClubEnumerator.Current.Value;
						int nTeamID = System.Convert.ToInt32(lineup_p.param[3]) % 10000;
						if(nTeamID != pos_nTeamID && nTeamID == reserve_nTeamID)
						{
							is_hasSameClub = true;
							break;
						}
					}

					if(!is_hasSameClub)
					{
						SwapFMT(pos_idx, reserve_idx);

						ILSDataManager.inst.SetSquadFormation(pos_iPID, reserve_nFMT);
						ILSDataManager.inst.SetSquadFormation(reserve_iPID, pos_nFMT);
						CPlayer tmp = pos_player;
						CPlayer tmp2 = reserve_player;
						// The two players trade dictionaries under their own indices, so each key
						// still points at the player and m_listFMT entry it belongs to.
						lineup.Remove(pos_idx);
						reserve.Remove(reserve_idx);
						lineup.Add(reserve_idx, tmp2);
						reserve.Add(pos_idx, tmp);

						// Changing lineup invalidates the running enumerator, so the scan restarts
						// from a fresh one and the inner loop stops; players already checked are
						// checked again against the new reserve set.
						positionEnumerator = lineup.GetEnumerator();
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Swaps two m_listFMT entries by player index; an index outside the list throws.
	/// </summary>
	public void SwapFMT(int srcIdx, int destIdx)
	{
		eILSFormation tmpFMT	= m_listFMT[srcIdx];
		m_listFMT[srcIdx]		= m_listFMT[destIdx];
		m_listFMT[destIdx]		= tmpFMT;

		Debug.Log("SwapFMT");
		m_bChangedLineup		= true;
	}

	public void ChagneFMT(int srcIdx, int fmt)
	{
		m_listFMT[srcIdx]		= (eILSFormation)fmt;
		Debug.Log("ChagneFMT");
		m_bChangedLineup		= true;
	}

	public bool IsDragging()
	{
		return (m_dragState == 0) ? false : true;
	}
	/// <summary>
	/// Only the card already chosen as ILSPanelSquad.m_srcPlayer can be picked; any other card, or
	/// a call with none chosen, is ignored.
	/// </summary>
	public void PickCard(ILSCtrlCard selected)
	{
		if (ILSPanelSquad.m_srcPlayer == null)
			return;
		if (selected != ILSPanelSquad.m_srcPlayer)
			return;

		m_Selected		= selected;
		originPos		= m_Selected.transform.localPosition;
		m_originParent	= m_Selected.transform.parent;
		m_dragState		= 0;
	}

	public void DragCard(Vector2 delta)
	{
		if (m_Selected == null)
			return;

		// Each call adds its delta to the current position, so the card follows the pointer step
		// by step.
		m_Selected.transform.localPosition += new Vector3(delta.x, delta.y, originPos.z);
		m_dragState = 1;
	}

	public void DropCard()
	{
		// A pick with no drag acts as a click: the card is put back and released, and the null
		// check below ends the call.
		if (m_dragState != 1)
		{
			if (m_Selected != null)
			{
				m_Selected.transform.localPosition = originPos;
				m_Selected = null;
			}
		}

		if (null == m_Selected)
			return;

		m_Selected.transform.localPosition	= originPos;

		RaycastHit hit;
		Ray ray			= UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
		// The ray runs from the UI camera through the mouse position; with no hit, hit.collider is
		// null and only the release below happens.
		Physics.Raycast(ray, out hit);
		Collider other	= hit.collider;
		if (null != other)
		{
			if (other.gameObject != m_Selected.gameObject)
			{
				if (ILSPanelManager.inst.GetCurPanel() == eILSPanel.Squad)
				{
					ILSPanelSquad cPanelSquad	= (ILSPanelSquad)ILSPanelManager.inst.GetEnablePanel(eILSPanel.Squad);
					bool bSetPieces				= cPanelSquad.transform.Find("subSetPieces").gameObject.active;

					// With the set-pieces view open, the drop chooses a target field item;
					// OnMoveSetPiecesField is called even when no field item was hit.
					if (bSetPieces == true)
					{
						ILSCtrlFieldItem cCtrl	= other.GetComponentInChildren<ILSCtrlFieldItem>();
						if (cCtrl != null)
							cPanelSquad.m_ctrlSetPiecesDestField.m_checkbox.kSelected = cCtrl.GetComponent<ILSCheckboxOption>().gameObject;

						cPanelSquad.OnMoveSetPiecesField();
					}
					else
					{
						ILSCtrlCard cCtrlCard = other.GetComponentInChildren<ILSCtrlCard>();
						if (cCtrlCard != null)
						{
							// A card-to-card swap happens only when the view already has a
							// selected card.
							if(cPanelSquad.m_ctrlView && cPanelSquad.m_ctrlView.m_checkbox && cPanelSquad.m_ctrlView.m_checkbox.kSelected)
							{
								cPanelSquad.m_ctrlView.m_checkbox.kSelected = cCtrlCard.GetComponent<ILSCheckboxOption>().gameObject;
								cPanelSquad.OnSwapCard();
							}
						}
						else
						{
							ILSCtrlFieldItem cCtrl = other.GetComponentInChildren<ILSCtrlFieldItem>();
							if (cCtrl != null)
							{
								cPanelSquad.m_ctrlField.m_checkbox.kSelected = cCtrl.GetComponent<ILSCheckboxOption>().gameObject;
								cPanelSquad.OnMoveField();
							}
						}
					}
				}
				else if(ILSPanelManager.inst.GetCurPanel() == eILSPanel.Live)
				{
					// On the Live panel the same card-swap and field-move steps go through its
					// squad control, and both use its field checkbox.
					ILSPanelLive cPanelLive = (ILSPanelLive)ILSPanelManager.inst.GetPanel(eILSPanel.Live);
					ILSCtrlCard cCtrlCard = other.GetComponentInChildren<ILSCtrlCard>();
					if (cCtrlCard != null)
					{
						cPanelLive.m_ctrlSquad.m_ctrlField.m_checkbox.kSelected = cCtrlCard.GetComponent<ILSCheckboxOption>().gameObject;
						cPanelLive.m_ctrlSquad.OnSwapCard();
					}
					else
					{
						ILSCtrlFieldItem cCtrl = other.GetComponentInChildren<ILSCtrlFieldItem>();
						if (cCtrl != null)
						{
							cPanelLive.m_ctrlSquad.m_ctrlField.m_checkbox.kSelected = cCtrl.GetComponent<ILSCheckboxOption>().gameObject;
							cPanelLive.m_ctrlSquad.OnMoveField();
						}
					}
				}
			}
		}
		// Selection is cleared on every path that reaches here.
		m_Selected						= null;
	}
}
