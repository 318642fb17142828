/*
 * Shows the world ranking season: title, remaining plays, points, league info, history and a
 * ranker list, filled from server replies. OnEnable requests info and history and hides both
 * buttons; SetWorldRankingInfo fills the header, shows join or start, then requests the ranker
 * list that comes back through SetList. SetList orders that list in one of two ways chosen by
 * m_sortPos. Start goes through a confirm popup and a point check in OnPopupOK, ending in an
 * opponent search; SetOpponentTeam then begins the match.
 */
using UnityEngine;
using ILoveSoccer;
using System.Linq;
using System.Collections.Generic;

public class ILSPanelMatchRanking : ILSPanel
{
	public UILabel m_lblTitle = null;

	public ILSCtrlList m_ctrlView = null;
	public ILSCtrlItemRankFriend m_pfItem = null;

	public UILabel m_lblLeageCount = null;
	public UILabel m_lblLeagePoint = null;
	public UILabel m_lblLeageGoals = null;
	public ILSCtrlLeagueInfo m_ctrlLeague = null;
	public UIImageButton m_btnStart = null;
	public UIImageButton m_btnJoin = null;

	public ILSCtrlLeaugeHistory m_ctrlHistory = null;

	/// <summary>
	/// 0 gives the status-ordered list and 1 the full list; for any other value SetList leaves the
	/// view as it is and only rearranges the grid.
	/// </summary>
	private int m_sortPos = 0;

	public ILSPanelMatchRanking()
		: base()
	{
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		ILSSingleton<ILSWebServer>.inst.RequestWebServerWorldRankingInfo();
		ILSSingleton<ILSWebServer>.inst.RequestWebServerWorldRankingHistory();

		// Both stay hidden until SetWorldRankingInfo knows whether the club has joined this
		// season.
		m_btnStart.gameObject.SetActive(false);
		m_btnJoin.gameObject.SetActive(false);
	}

	protected override void OnUpdatePanel()
	{
		if (m_bInit)
		{
			m_bInit = false;
		}
	}

	/// <summary>
	/// The new sort is stored before the request, and SetList reads it to pick the ordering.
	/// </summary>
	public void OnClickRankingSort(int index)
	{
		if (index != m_sortPos)
		{
			m_sortPos = index;
			ILSSingleton<ILSWebServer>.inst.RequestWebServerWorldRankingRankerList(m_sortPos);
		}
	}

	public void SetWorldRankingInfo(CWorldRankingInfo cWorldRankingInfo, CWorldRankingDailyList cWorldRankingInfoList)
	{
		int iSeasonYear = System.Convert.ToInt32(cWorldRankingInfo.param[0]);
		int iSeason = System.Convert.ToInt32(cWorldRankingInfo.param[1]);
		int iRate = System.Convert.ToInt32(cWorldRankingInfo.param[2]);
		int iCurrentJoinISeason = System.Convert.ToInt32(cWorldRankingInfo.param[3]);
		int iReward = System.Convert.ToInt32(cWorldRankingInfo.param[4]);

		// Remaining plays are 15 minus param 4, floored at 0: 12 gives 3 and 18 gives 0; zero
		// shows in a different colour and disables start.
		int rewardCount = 15 - iReward;
		if (rewardCount < 0)
			rewardCount = 0;

		m_lblTitle.text = string.Format("{0} {1} {2} {3}", iSeasonYear,
			ILSSingleton<ILSDataManager>.inst.GetString("label", "year"), 
			iSeason, ILSSingleton<ILSDataManager>.inst.GetString("label", "season"));
		m_lblLeageCount.text = string.Format("[{0}]{1}[-]", rewardCount == 0 ? "FF3300":"FFA800", rewardCount);
		m_lblLeagePoint.text = string.Format("{0}P", ILSSingleton<ILSClubManager>.inst.GetWorldRankingPoint());

		m_ctrlLeague.SetData(cWorldRankingInfoList);

		// Param 3 zero shows join instead of start.
		if (iCurrentJoinISeason == 0)
		{
			m_btnStart.gameObject.SetActive(false);
			m_btnJoin.gameObject.SetActive(true);
		}
		else
		{
			m_btnStart.gameObject.SetActive(true);
			m_btnJoin.gameObject.SetActive(false);

			m_btnStart.isEnabled = rewardCount > 0 ? true : false;
		}

		// The ranker list is requested only after the header is set, with the current sort.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerWorldRankingRankerList(m_sortPos);
	}

	public override void SetList(object objList)
	{
		CWorldRankingRankerList cRankerList = (CWorldRankingRankerList)objList;

		if (m_sortPos == 0) // 리그		
		{
			// 우선순위 : 이적시장중 / 특수중 / 매칭 불가능 매칭 가능은맨아래
			// 특수중 : PlayerMaxAbility
			// 이적시장 중 -> 특수충 : 합으로 판단 할 수 없으므로 별도 처리

			// 1. 이적시장 중 우선 순위 grid list
			Dictionary<int, int> mapMaxAbilityRanker = new Dictionary<int, int>();
			for (int i = 0; i < cRankerList.nCount; ++i)
			{
				CWorldRankingRanker element = (CWorldRankingRanker)cRankerList.cWorldRankingRanker[i];
				int iTransferStatus = System.Convert.ToInt32(element.param[6]);
				int iContractMonth = System.Convert.ToInt32(element.param[7]);
				int iSpecialStatus = System.Convert.ToInt32(element.param[8]);
				int iPlayerMaxAbility = System.Convert.ToInt32(element.param[5]);

				if (iPlayerMaxAbility > 0)
				{
					if (iTransferStatus > 0 || iContractMonth > 0 || iSpecialStatus > 0)
					{
						// Keys are row indexes, so Add never meets a duplicate.
						mapMaxAbilityRanker.Add(i, iPlayerMaxAbility);
					}
				}
			}

			// 2. 특수중 grid list
			List<int> listRankerIndex = new List<int>();
			foreach (KeyValuePair<int, int> item in mapMaxAbilityRanker.OrderByDescending(item => item.Value))
			{
				listRankerIndex.Add(item.Key);
			}

			// 3. 나머지 매칭 가능 grid list
			for (int i = 0; i < cRankerList.nCount; ++i)
			{
				CWorldRankingRanker element = (CWorldRankingRanker)cRankerList.cWorldRankingRanker[i];
				int iTransferStatus = System.Convert.ToInt32(element.param[6]);
				int iContractMonth = System.Convert.ToInt32(element.param[7]);
				int iSpecialStatus = System.Convert.ToInt32(element.param[8]);

				if (iTransferStatus == 0 && iContractMonth == 0 && iSpecialStatus == 0)
				{
					listRankerIndex.Add(i);
				}
			}

			// 4. 리스트 초기화 & grid 정렬
			m_ctrlView.DeleteAllItem();

			m_ctrlView.BeginAdd();
			for (int i = 0; i < listRankerIndex.Count; ++i)
			{
				CWorldRankingRanker element = (CWorldRankingRanker)cRankerList.cWorldRankingRanker[listRankerIndex[i]];

				GameObject goItem = m_ctrlView.Adding(m_pfItem.gameObject);
				goItem.name = element.param[0]; 
				ILSCtrlItemRankFriend ctrlItem = goItem.gameObject.GetComponent<ILSCtrlItemRankFriend>();
				ctrlItem.SetData( element );
			}
			m_ctrlView.EndAdd();
		}
		else if(m_sortPos == 1) // 전체
		{
			m_ctrlView.DeleteAllItem();

			m_ctrlView.BeginAdd();

			// Once the player's club id matches a row other than the last, the final row is not
			// added; the club's own row stays where it is.
			bool bSkipClubInfo = false;
			for (int i = 0; i < cRankerList.nCount; ++i)
			{
				CWorldRankingRanker element = (CWorldRankingRanker)cRankerList.cWorldRankingRanker[i];

				// 자신의 랭킹클럽 정보를 마지막 항목으로 재배치 하기 위한 처리
				if(ILSSingleton<ILSClubManager>.inst.GetMyClubID() == System.Convert.ToInt32(element.param[0]) )
				{
					if(bSkipClubInfo == false && i != cRankerList.nCount - 1)
						bSkipClubInfo = true;
				}

				if(bSkipClubInfo && i == cRankerList.nCount - 1)
				{
					//마지막 한번 쉬프트
				}
				else
				{	
				GameObject goItem = m_ctrlView.Adding(m_pfItem.gameObject);

				goItem.name = element.param[0]; ;

				ILSCtrlItemRankFriend ctrlItem = goItem.gameObject.GetComponent<ILSCtrlItemRankFriend>();
				ctrlItem.SetData( element );
			}
			}
			m_ctrlView.EndAdd();
		}

		// The grid is rearranged for every sort value.
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}	

	public void SetOpponentTeam(CMatchAddStatsList cAddStatsList, CClubInfo cClubInfo, CPlayerList cPlayerList)
	{		
		StartCoroutine(ILSSingleton<ILSLiveManager>.inst.BeginLiveMode(eILSMatchType.WorldRanking, cAddStatsList, cClubInfo, cPlayerList));
	}

	private void OnClickStart()
	{
		// 10 and 10 fill the message and match the MP and CP limits in OnPopupOK.
		ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, this.gameObject, ePopupType.Confirm, 
			string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("startMatch"), 10, 10));
	}

	private void OnClickReward()
	{
		ILSCtrlPopupLeaugeReward popup = (ILSCtrlPopupLeaugeReward)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLeagueReward);
		// The reward popup gets the current ranking points.
		popup.SetPopup(ILSSingleton<ILSClubManager>.inst.GetWorldRankingPoint());
	}

	public void OnSetWorldRankingHistory(CMatchHistoryList cMatchHistoryList)
	{
		m_ctrlHistory.SetPopup(cMatchHistoryList);
	}

	/// <summary>
	/// Same chain as the challenge panel but with an MP limit of 10; a start searches for a world
	/// ranking opponent with area 0 and also sends mission clear 5016.
	/// </summary>
	void OnPopupOK(int handle)
	{
		bool bMatchStart = false;

		if (handle == 0) // 경기
		{
			if (ILSSingleton<ILSClubManager>.inst.GetClubMatchPoint() < 10)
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
			if (cFindOpponent)	cFindOpponent.StartFindGame(eILSMatchType.WorldRanking, 0);

			ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5016);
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

	private void OnClickPlayerRank()
	{
		ILSCtrlPopupPlayerRank popup = (ILSCtrlPopupPlayerRank)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPlayerRank);
		popup.SetPopup(1);
	}

	private void OnClickLeagueJoin()
	{
		ILSSingleton<ILSWebServer>.inst.RequestWebServerWorldRankingJoin();
	}
}
