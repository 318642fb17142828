/*
 * Shows a challenge map of four groups by four areas, the player's joined area, win and streak
 * stats and a ranker list, all filled from web server replies. OnEnable resets every area slot and
 * asks for challenge info; the reply arrives in OnSetAreaInfo, which fills the labels, marks the
 * joined area and, through OnClickSelectArea, requests that area's ranker list, which
 * OnSetRankerList routes to the area, group or total view. Start and join go through confirm
 * popups whose handles land in OnPopupOK, where match and condition points are checked before the
 * opponent search. The SetOpponentTeam overloads then launch the live match against a found club
 * or a generated AI club.
 */
using UnityEngine;
using System.Collections;

public class ILSPanelMatchInfinity : ILSPanel
{
	/// <summary>
	/// Latest challenge info and area list from the server, stored by OnSetAreaInfo.
	/// </summary>
	private CChallengeInfo m_cChallengeInfo = null;
	private CChallengeAreaInfoList m_cChallengeAreaInfoList = null;

	public Transform m_rootGroup = null;
	public UILabel m_lblRankType = null;
	public UIImageButton m_btnJoin = null;
	public UIImageButton m_btnStart = null;
	public GameObject m_objMyInfo = null;
	public UILabel m_lblTitle = null;
	public UILabel m_lblWinStreak = null;
	public UILabel m_lblWins = null;
	public UISprite m_sprArea = null;
	public UILabel m_lblDesc1 = null;
	public UILabel m_lblDesc2 = null;
	/// <summary>
	/// Static, so these values outlive this panel instance; area values are two-digit codes of
	/// group then area, e.g. 23 for group 2 area 3, and 0 means none.
	/// </summary>
	public static int m_iSelectedGroup = 0;
	public static int m_iSelectedArea = 0;
	public static int m_iJoinArea = 0;

	private const int cntGroup = 4;
	private const int cntArea = 4;
	/// <summary>
	/// Slots indexed by [group-1, area-1], filled in OnEnable; an entry stays null when its
	/// SelectArea child is missing, which is why later loops test each entry first.
	/// </summary>
	private Transform[,] m_arrayArea = new Transform[cntGroup, cntArea];
	private bool m_bInitPos = true;
	/// <summary>
	/// Starts true so start and join stay blocked until OnSetAreaInfo reads the server flag from
	/// param 2.
	/// </summary>
	private bool m_bIsOff = true;
	/// <summary>
	/// Leading challenge params as ints: 2 is the off flag, 3 the joined area code, 4 the wins, 5
	/// and 6 the two streak values shown; 5 also drives the alarm and the AI level.
	/// </summary>
	private int[] iMyInfo = new int[7];
	/// <summary>
	/// Last streak value seen; -1 until the first reply, so the first reply only records it and
	/// never shows the alarm.
	/// </summary>
	private int m_oldCount = -1;
	/// <summary>
	/// Sort option sent with every ranker list request; OnClickRankingSort refetches only when it
	/// changes.
	/// </summary>
	private int m_sortPos = 1;

	public ILSCtrlList m_ctrlView = null;
	public ILSCtrlItemRankFriend m_prefab = null;

	public Transform m_trmWinningAlram = null;
	/// <summary>
	/// 0 after an area ranker request, 1 after a group request; OnClickRankingSort uses it to
	/// repeat the same kind of request.
	/// </summary>
	private int rankerListType = 0;

	public static bool m_bMacroChecking = false;

	public ILSPanelMatchInfinity()
		: base()
	{
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		for (int iGroup = 0; iGroup < cntGroup; ++iGroup)
		{
			// Anchors are named Group1..Group4 and their children SelectArea11..SelectArea44.
			Transform anchor = m_rootGroup.Find(string.Format("Group{0}", iGroup + 1));
			if (anchor)
			{
				for (int iArea = 0; iArea < cntArea; ++iArea)
				{
					// iGroup 1 and iArea 2 give 23, the same code used by GetChallengeData and the
					// server.
					int iIndex = (iGroup + 1) * 10 + (iArea + 1);
					m_arrayArea[iGroup, iArea] = anchor.Find(string.Format("SelectArea{0}", iIndex));
					if (m_arrayArea[iGroup, iArea])
					{
						// Resets each slot to its nation icon and name, count 0, no owner and no
						// joined marker, so values from an earlier enable do not show before the
						// reply.
						sDataChallenge dataChallenge = ILSSingleton<ILSDataManager>.inst.GetChallengeData(iIndex);
						m_arrayArea[iGroup, iArea].Find("sprIcon").gameObject.GetComponent<UISprite>().spriteName = string.Format("{0}", dataChallenge.iNation);
						m_arrayArea[iGroup, iArea].Find("lblAreaName").gameObject.GetComponent<UILabel>().text = ILSSingleton<ILSDataManager>.inst.GetString("nation", dataChallenge.iNation);
						m_arrayArea[iGroup, iArea].Find("lblCount").gameObject.GetComponent<UILabel>().text = "0";
						m_arrayArea[iGroup, iArea].Find("lblOwner").gameObject.GetComponent<UILabel>().text = "-";
						m_arrayArea[iGroup, iArea].Find("sprMyZone").gameObject.SetActive(false);
					}
				}
			}
		}

		// The reply comes back later through OnSetAreaInfo; until then only the defaults above
		// show.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerChallengeInfo();
	}

	public void OnSetAreaInfo(CChallengeInfo cChallengeInfo, CChallengeAreaInfoList cChallengeAreaInfoList)
	{
		m_cChallengeInfo = cChallengeInfo;
		m_cChallengeAreaInfoList = cChallengeAreaInfoList;

		// Exactly seven params are converted; the info must carry at least seven numeric values or
		// Convert.ToInt32 throws.
		for (int i = 0; i < 7; ++i)
			iMyInfo[i] = System.Convert.ToInt32(cChallengeInfo.param[i]);

		m_bIsOff = System.Convert.ToInt32(iMyInfo[2]) == 1 ? true : false;

		// When the event is off only the message shows, and the method returns before any label,
		// marker or area count is updated.
		if(m_bIsOff)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetString("serverMsg", 101));
			return;
		}

		int iJoinArea = System.Convert.ToInt32(iMyInfo[3]);
		sDataChallenge dataChallengeAreaInfo = ILSSingleton<ILSDataManager>.inst.GetChallengeData(iJoinArea);

		// (iJoinArea / 10) * 10 turns an area code into a group key: 23 gives 20, and no joined
		// area gives 0.
		string groupName = ILSSingleton<ILSDataManager>.inst.GetString("group", (iJoinArea / 10) * 10);
		m_lblTitle.text = string.Format("{0}{2} {1}{3} {4}", iMyInfo[0], iMyInfo[1],  ILSSingleton<ILSDataManager>.inst.GetString("label", "year"), ILSSingleton<ILSDataManager>.inst.GetString("label", "season"), groupName);

		// Not joined yet: the join button shows but stays disabled until OnClickSelectArea picks
		// an area.
		if (iJoinArea == 0)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(150));

			m_btnJoin.gameObject.SetActive(true);			
			m_objMyInfo.gameObject.SetActive(false);
			
			// start, join 공통처리
			m_btnJoin.isEnabled = false;			
			m_btnStart.isEnabled = false;

			m_iJoinArea = 0;
			InitToggle(4); // 여단 toggle list
		}
		else
		{
			// start, join 공통처리
			m_btnJoin.gameObject.SetActive( false );
			m_objMyInfo.gameObject.SetActive(true);

			m_btnStart.isEnabled = true;
				
			m_iJoinArea = iJoinArea;

			// Selecting the joined area also requests its ranker list and sets the rank title.
			OnClickSelectArea(iJoinArea);		

			// Turns on the joined area's toggle in toggle group 4 so the map shows it as selected.
			for (int i = 0; i < UIToggle.list.size; ++i)
			{
				if (UIToggle.list[i].group == 4 && UIToggle.list[i].gameObject.name == string.Format("SelectArea{0}", iJoinArea))
				{
					UIToggle.list[i].value = true;
				}
			}

			// 지도 => miscDepart 첫번째 배열이 클럽에 잡혀있는 여단 
			int iMGroup = iJoinArea / 10 - 1;
			int iMArea = iJoinArea % 10 - 1;
			for (int i = 0; i < cntGroup; ++i)
			{
				for (int j = 0; j < cntArea; ++j)
				{
					if (m_arrayArea[i, j])
					{
						if (iMGroup == i && iMArea == j)
						{
							m_arrayArea[i, j].Find("sprMyZone").gameObject.SetActive(true);
						}
						else
						{
							m_arrayArea[i, j].Find("sprMyZone").gameObject.SetActive(false);
						}
					}
				}
			}

			m_sprArea.spriteName = string.Format("{0}", dataChallengeAreaInfo.iNation);
			// 소속

			string winshot = ILSSingleton<ILSDataManager>.inst.GetString("label", "winShot");

			// Both streak values use the same suffix label.
			m_lblWinStreak.text = string.Format("{0}{2}/{1}{3}", iMyInfo[5], iMyInfo[6], winshot, winshot);
			m_lblWins.text = string.Format("{0}{1}", iMyInfo[4], winshot);
		}

		// The alarm shows only when param 5 is positive and differs from the last value, e.g. 3
		// after 2; a value of 0 leaves m_oldCount as it was.
		int nShut = System.Convert.ToInt32(iMyInfo[5]);

		if(m_oldCount == -1)
			m_oldCount = nShut;

		if(nShut > 0 && m_oldCount != nShut)
		{
			m_oldCount = nShut;

			m_trmWinningAlram.Find("lblText").gameObject.GetComponent<UILabel>().text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "infinityAlram"), nShut);
			m_trmWinningAlram.gameObject.SetActive(true);
		}

		// Copies 14 params per area row, so each row must carry at least 14.
		string[,] arrayMission = new string[m_cChallengeAreaInfoList.nCount, 14];
		for (int i = 0; i < m_cChallengeAreaInfoList.nCount; ++i)
		{
			for (int j = 0; j < 14; ++j)
			{
				arrayMission[i, j] = m_cChallengeAreaInfoList.cChallengeAreaInfo[i].param[j];
			}
		}

		int iTotalChallengerCount = 0;
		for (int i = 0; i < arrayMission.GetLength(0); ++i)
		{
            // Column 0 is the area code; both digits must be 1 to 4 or the slot index falls
            // outside the array.
            int iArea = System.Convert.ToInt32(arrayMission[i, 0]);

			int iAreaGroup = iArea / 10 - 1;
			int iAreaIndex = iArea % 10 - 1;

			if (m_arrayArea[iAreaGroup, iAreaIndex])
			{
				if (iJoinArea == iArea)
				{
					// Column 1 is the challenger count; the joined area's count is kept for the
					// description.
					iTotalChallengerCount = System.Convert.ToInt32(arrayMission[i, 1]);
				}

				// Counts and owners only replace the defaults when positive; the owner label shows
				// column 9 with column 12 in parentheses.
				if (System.Convert.ToInt32(arrayMission[i, 1]) > 0)
				{
					m_arrayArea[iAreaGroup, iAreaIndex].Find("lblCount").gameObject.GetComponent<UILabel>().text = string.Format("{0}", arrayMission[i, 1]);
				}

				if (System.Convert.ToInt32(arrayMission[i, 12]) > 0)
				{
					m_arrayArea[iAreaGroup, iAreaIndex].Find("lblOwner").gameObject.GetComponent<UILabel>().text = string.Format("{0} ({1})", arrayMission[i, 9], arrayMission[i, 12]);
				}
			}
		}
		if (iJoinArea != 0)
		{
			// Uses the count minus one, so 8 challengers show 7; if the joined area is not in the
			// list the count stays 0 and -1 shows.
			m_lblDesc1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "infinityDecs1"), iTotalChallengerCount - 1, iTotalChallengerCount - 1);
			// Base level plus streak: group 2 with streak 3 gives 30 and 33.
			int iAILevel = GetGroupAILevel(iJoinArea / 10);
			m_lblDesc2.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "infinityDecs2"), iAILevel, nShut, iAILevel + nShut);
		}
	}

	/// <summary>
	/// Repeats the last kind of ranker request with the new sort; picking the current index does
	/// nothing.
	/// </summary>
	public void OnClickRankingSort(int index)
	{
		if (index != m_sortPos)
		{
			m_sortPos = index;

			if (rankerListType == 0)
				OnClickSelectArea(m_iSelectedArea);
			else
				OnClickGroupRank(m_iSelectedGroup);
		}
	}

	/// <summary>
	/// Zero is ignored; otherwise join is enabled only while no area is joined, the area's ranker
	/// list is requested and titled with its nation name, and rankerListType becomes 0.
	/// </summary>
	private void OnClickSelectArea(int index)
	{
		// 여단 레이아웃이 변경에 따른 수정
		if(index == 0)
			return;

		m_iSelectedArea = index;

		if(m_iJoinArea == 0)
			m_btnJoin.isEnabled = true;
		ILSSingleton<ILSWebServer>.inst.RequestWebServerChallengeRankerList(m_iSelectedArea, m_sortPos);
		rankerListType = 0;

		sDataChallenge dataChallengeAreaInfo = ILSSingleton<ILSDataManager>.inst.GetChallengeData(m_iSelectedArea);
		m_lblRankType.text = ILSSingleton<ILSDataManager>.inst.GetString("nation", dataChallengeAreaInfo.iNation);
	}

	/// <summary>
	/// Same ranker request as for areas but with the group value; sets rankerListType 1 so a resort
	/// repeats a group request.
	/// </summary>
	private void OnClickGroupRank(int group)
	{
		// 여단 레이아웃이 변경에 따른 수정
		if(group == 0)
			return;

		m_iSelectedGroup = group;

		ILSSingleton<ILSWebServer>.inst.RequestWebServerChallengeRankerList(m_iSelectedGroup, m_sortPos);
		rankerListType = 1;

		m_lblRankType.text = ILSSingleton<ILSDataManager>.inst.GetString("group", m_iSelectedGroup);
	}

	private void OnClickTotalRank()
	{
		ILSCtrlPopupInfinityRank ctrlInfinityRank = (ILSCtrlPopupInfinityRank)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupInfinityRank);
		ctrlInfinityRank.SetPopup();
	}

	/// <summary>
	/// Rebuilds the view: old items are deleted, one item per ranker is added from m_prefab between
	/// BeginAdd and EndAdd and named by param 2, then the grid is rearranged; OnSetGroupRanker does
	/// the same.
	/// </summary>
	public void OnSetAreaRanker(CChallengeRankerList cChallengeRankerList)
	{
		m_ctrlView.DeleteAllItem();
		m_ctrlView.BeginAdd();
		for (int i = 0; i < cChallengeRankerList.nCount; ++i)
		{
			CChallengeRanker element = cChallengeRankerList.cChallengeRanker[i];

			GameObject goItem = m_ctrlView.Adding(m_prefab.gameObject);
			goItem.name = element.param[2]; 
			ILSCtrlItemRankFriend ctrlItem = goItem.gameObject.GetComponent<ILSCtrlItemRankFriend>();
			ctrlItem.SetData( element );
		}
		m_ctrlView.EndAdd();

		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);				
	}

	public void OnSetGroupRanker(CChallengeRankerList cChallengeRankerList)
	{		
		m_ctrlView.DeleteAllItem();
		m_ctrlView.BeginAdd();
		for (int i = 0; i < cChallengeRankerList.nCount; ++i)
		{
			CChallengeRanker element = cChallengeRankerList.cChallengeRanker[i];

			GameObject goItem = m_ctrlView.Adding(m_prefab.gameObject);
			goItem.name = element.param[2]; 
			ILSCtrlItemRankFriend ctrlItem = goItem.gameObject.GetComponent<ILSCtrlItemRankFriend>();
			ctrlItem.SetData( element );
		}
		m_ctrlView.EndAdd();

		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}

	/// <summary>
	/// The total list goes to the popup, not to this panel's view.
	/// </summary>
	public void OnSetTotalRanker(CChallengeRankerList cChallengeRankerList)
	{
		ILSCtrlPopupInfinityRank ctrlInfinityRank = (ILSCtrlPopupInfinityRank)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupInfinityRank);
		ctrlInfinityRank.OnSetList(cChallengeRankerList);
	}

	/// <summary>
	/// Routes by param 0 of the first ranker: an empty list gives -1 and clears the view through
	/// OnSetAreaRanker; 0 goes to the total popup; a multiple of ten such as 20 to the area path;
	/// anything else such as 23 to the group path.
	/// </summary>
	public void OnSetRankerList(CChallengeRankerList cChallengeRankerList)
	{
		int iType = -1;

		if(cChallengeRankerList.nCount > 0)
			iType = System.Convert.ToInt32(cChallengeRankerList.cChallengeRanker[0].param[0]);

		if(iType == -1)
		{
			if (rankerListType == 0 || rankerListType == 1)
			{
				OnSetAreaRanker(cChallengeRankerList);
			}			
		}
		else if(iType == 0)
		{
			OnSetTotalRanker(cChallengeRankerList);			
		}
		else if(iType % 10 == 0)
		{
			OnSetAreaRanker(cChallengeRankerList);
		}
		else if(iType % 10 != 0)
		{
			OnSetGroupRanker(cChallengeRankerList);
		}
	}	

	/// <summary>
	/// Human opponent: the found club and players go straight to the live match.
	/// </summary>
	public void SetOpponentTeam(CMatchAddStatsList cAddStatsList, CClubInfo cClubInfo, CPlayerList cPlayerList)
	{		
		ILSLiveTeam.m_OpponentTeam.isAI = false;
		StartCoroutine(ILSSingleton<ILSLiveManager>.inst.BeginLiveMode(eILSMatchType.Challenge, cAddStatsList, cClubInfo, cPlayerList));
	}

	/// <summary>
	/// Group 1 gives 20 and each further group adds 10, so group 4 gives 50.
	/// </summary>
	private int GetGroupAILevel(int group)
	{
		return 20 + ((group - 1) * 10);
	}

	public void SetOpponentTeam(CMatchAddStatsList cAddStatsList)
	{		
		// AI 상대 세팅
		int area = System.Convert.ToInt32(iMyInfo[3]);
		int streak = iMyInfo[5];
		int AIlevel = GetGroupAILevel(area / 10) + streak;

		CClubInfo cClubInfo = new CClubInfo();
		// m_iJoinArea equals param 3 once OnSetAreaInfo has run.
		cClubInfo.param[0] = string.Format("{0}", m_iJoinArea);
		cClubInfo.param[8] = string.Format("{0}", AIlevel); // iLevel
		cClubInfo.param[1] = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "infinityAI"), streak + 1);

		// 전술
		cClubInfo.param[37] = ILSLiveManager.m_bArcadeNoRandom ? "0" : string.Format("{0}", Random.Range(5, 9));
		cClubInfo.param[38] = ILSLiveManager.m_bArcadeNoRandom ? "0" : string.Format("{0}", Random.Range(9, 11));
		cClubInfo.param[39] = ILSLiveManager.m_bArcadeNoRandom ? "0" : string.Format("{0}", Random.Range(7, 9));

		// 형태 0~4
		int iForm1 = Random.Range(0, ILSLiveManager.m_bArcadeNoRandom ? 0 : 5);
		int iForm2 = Random.Range(0, ILSLiveManager.m_bArcadeNoRandom ? 0 : 5);
		cClubInfo.param[35] = string.Format("{0}", iForm1);
		cClubInfo.param[36] = string.Format("{0}", iForm2);

		// emblem
		string strEmblemParam = ILSSingleton<ILSEmblemManager>.inst.MakeRandomEmblemParam(false);
		cClubInfo.param[32] = string.Format("{0}", strEmblemParam);

		// uniform
		string strUniformParam = ILSSingleton<ILSUniformManager>.inst.MakeRandomUniformParam(false).ToString();
		cClubInfo.param[33] = string.Format("{0}", strUniformParam);

		// bench
		cClubInfo.param[29] = 45.ToString();

		// No player list is passed for the AI club.
		ILSLiveTeam.m_OpponentTeam.isAI = true;		
		StartCoroutine(ILSSingleton<ILSLiveManager>.inst.BeginLiveMode(eILSMatchType.Challenge, cAddStatsList, cClubInfo, null));
	}

	private void OnClickStart()
	{
		// Started by name so the check runs as a coroutine from the click handler.
		StartCoroutine("CheckMacroAndStart");	

	}

	/// <summary>
	/// Runs only when joined and the event is on; if a macro check is due, shows its popup and
	/// waits a frame at a time while ILSDataManager.m_bMacroChecking is set, then asks for
	/// confirmation with handle 0; 7 and 10 fill the message and match the point limits in
	/// OnPopupOK.
	/// </summary>
	public IEnumerator CheckMacroAndStart()
	{
		if (m_iJoinArea > 0 && !m_bIsOff)
		{
			if( ILSSingleton<ILSDataManager>.inst.CheckingMacro() )
			{
				ILSCtrlPopupCheckMacro ctrlPopup = (ILSCtrlPopupCheckMacro)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCheckMacro);
				ctrlPopup.SetPopup();					

				while( ILSDataManager.m_bMacroChecking ) 
					yield return null;					
			}

			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, this.gameObject, ePopupType.Confirm, 
				string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("startMatch"), 7, 10));
		}
	}

	private void OnClickJoinArea()
	{
		if(m_bIsOff)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetString("serverMsg", 101));
			return;
		}			

		// Join is allowed only for groups 1 to 4 with the club level in [limit[g-1], limit[g]), so
		// the limit table needs five entries; e.g. area 23 uses entries 1 and 2, and no selection
		// gives group 0 and does nothing.
		int iClubLevel = ILSSingleton<ILSClubManager>.inst.GetClubLevel();

		int iGoupIndex = m_iSelectedArea / 10;

		if(iGoupIndex > 0 && iGoupIndex < 5)
		{
			int iGroupLevel = ILSGlobal.m_challengeGroupLvLimit[iGoupIndex - 1];
			int iGroupLevelEnd = ILSGlobal.m_challengeGroupLvLimit[iGoupIndex];

			if(iClubLevel >= iGroupLevel && iClubLevel < iGroupLevelEnd)
			{
				// 참가 여단 정보 표시
				sDataChallenge dataChallengeAreaInfo = ILSSingleton<ILSDataManager>.inst.GetChallengeData(m_iSelectedArea);
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(5, this.gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("areaJoin"), ILSSingleton<ILSDataManager>.inst.GetString("nation", dataChallengeAreaInfo.iNation)));
			}
			else
			{
				// 상대의 영역은 선택할 수 없습니다.
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(151));
			}
		}
	}

	/// <summary>
	/// Handle 0 checks points: under 7 MP offers the MP item (handle 1) or popup 103 with no
	/// callback target; else under 10 CP offers the CP item (handle 2) or handle 3, whose OK starts
	/// anyway. Handles 1 and 2 only send the item request.
	/// </summary>
	void OnPopupOK(int handle)
	{
		bool bMatchStart = false;

		if (handle == 0) // 경기
		{
			if (ILSSingleton<ILSClubManager>.inst.GetClubMatchPoint() < 7)
			{
				string strItemName = string.Format("[30b7e3]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("item", "40005"));
				if (ILSSingleton<ILSClubManager>.inst.GetClubMatchPointCount() > 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(1, this.gameObject, ePopupType.Confirm, 
						string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("usingItem"), strItemName));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(103, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughMP"));
				}
			}
			else if (ILSSingleton<ILSClubManager>.inst.GetClubConditionPoint() < 10)
			{
				string strItemName = string.Format("[b3e330]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("item", "40006"));
				if (ILSSingleton<ILSClubManager>.inst.GetClubConditionPointCount() > 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(2, this.gameObject, ePopupType.Confirm, 
						string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("usingItem"), strItemName));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(3, this.gameObject, ePopupType.Confirm, 
						ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughCP"));
				}
			}
			else
			{
				bMatchStart = true;
			}
		}
		else if (handle == 1) // MP 사용
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingMatchPoints();
		}
		else if (handle == 2) // CP 사용
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingConditions();
		}
		else if (handle == 3) // CP 업데이트
		{
			bMatchStart = true;
		}

		if (bMatchStart)
		{
			// 경기 시작
			ILSPopupFindOpponent cFindOpponent = (ILSPopupFindOpponent)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupFindOpponent);
			// Searches for an opponent in the joined area; nothing happens if the popup control is
			// not found.
			if (cFindOpponent)	cFindOpponent.StartFindGame(eILSMatchType.Challenge, m_iJoinArea);
		}

		// Handle 5 comes from the join confirm and sends the selected area.
		if(handle == 5)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerChallengeAreaJoin(m_iSelectedArea);
		}
	}

	void OnPopupCancel(int handle)
	{
		// Declining the CP item leads to handle 3's popup, whose OK starts the match.
		if (handle == 2) // CP 업데이트
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(3, this.gameObject, ePopupType.Confirm, 
				ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughCP"));
		}
	}

	private void OnClickExit()
	{
		m_trmWinningAlram.gameObject.SetActive(false);
	}

	private void OnClickReward()
	{
		ILSCtrlPopupInfinityReward popup = (ILSCtrlPopupInfinityReward)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupInfinityReward);
		// Passes the joined group number, e.g. area 23 gives 2.
		popup.SetPopup(m_iJoinArea / 10);
	}
}
