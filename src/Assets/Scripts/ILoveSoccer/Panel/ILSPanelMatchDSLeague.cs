/*
 * Drives the league screen: opening the panel clears the mode flags and asks the web server for
 * league info. SetDreamLeagueInfo stores the numeric fields from that info, enables the day tabs
 * played so far and requests the club list for the current day. SetDreamLeagueClubList rebuilds
 * the list and title in one of three modes: the player's own league, the world league (code 6,
 * cycling through groups) or the master league (code 7). Starting a match passes through
 * confirmation popups that check match and condition points before the chosen club's team info is
 * requested. SetOpponentTeam then starts live play.
 */
using UnityEngine;
using LitJson;

public class ILSPanelMatchDSLeague : ILSPanel
{
	public UILabel m_lblTitle;

	public ILSCtrlList m_ctrlView;
	public ILSCtrlItemDSLeagueClub m_pfItem;

	public Transform m_trmCategory;
	/// <summary>
	/// Filled in Start from the children of m_trmCategory, in hierarchy order, so array index i is
	/// day i+1. SetDreamLeagueInfo indexes seven entries, so at least seven tabs must exist.
	/// </summary>
	ILSCtrlTabButton[] m_toggleTab;
	public ILSCtrlTabButton m_toggleMaster;

	int m_nYear;         //ex) 2015
	int m_nRound;        //ex) 5
	int m_nLeague;       //리그 종류
	int m_nGroup;        //리그 조
	/// <summary>
	/// Current day of the round: the number of day tabs enabled and the default day sent with the
	/// club list request.
	/// </summary>
	int m_nDaily;

	bool m_bIsMasterLeague;
	bool m_bIsWorldLeague;
	/// <summary>
	/// Group count taken from the last world-league list; it stays 0 until one arrives.
	/// </summary>
	int m_worldGroupMax;
	/// <summary>
	/// 1-based world group to request next. It moves forward after each world list is shown.
	/// </summary>
	int m_worldGroupCur = 1;

	/// <summary>
	/// Static, so the value survives the panel being disabled. 0 means no club is chosen, and
	/// OnPopupOK starts a match only when it is nonzero.
	/// </summary>
	public static int m_iSelectedItem = 0;

	///////////////////////////////////////////////////////////////////////////////////////////////////
	void Start()
	{
		m_toggleTab = m_trmCategory.gameObject.GetComponentsInChildren<ILSCtrlTabButton>();
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	protected override void OnEnable()
	{
		base.OnEnable();

		// 게임 진입 리셋 
		m_bIsMasterLeague = false;
		m_bIsWorldLeague = false;
		// Opening the panel always starts in the player's own league view with no club selected.
		m_iSelectedItem = 0;

		ILSSingleton<ILSWebServer>.inst.RequestWebServerDreamLeagueInfo();
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	protected override void OnUpdatePanel()
	{
		if(m_bInit)
		{
			// Day labels are filled once per init, so the first tab reads as day 1.
			m_bInit = false;
			
			for(int i = 0; i < m_toggleTab.Length; ++i)
			{
				var obj = m_toggleTab[i].transform.Find("lblDay");
				if(obj)
				{
					var lbl = obj.gameObject.GetComponent<UILabel>();
					lbl.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "days"), i+1);
				}
			}
		}
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	public void SetDreamLeagueInfo(CDreamLeagueInfo cInfo)
	{
		// Index 2 of param is not read here.
		m_nYear = System.Convert.ToInt32(cInfo.param[0]);
		m_nRound = System.Convert.ToInt32(cInfo.param[1]);
		m_nLeague = System.Convert.ToInt32(cInfo.param[3]);
		m_nGroup = System.Convert.ToInt32(cInfo.param[4]);
		m_nDaily = System.Convert.ToInt32(cInfo.param[5]);
		
		//날짜 리셋
		for(int i = 0; i < 7; ++i)
		{
			// All seven tabs are disabled first, so only days up to m_nDaily end up clickable.
			m_toggleTab[i].SetEnable( false );
		}

		// A league or group of 0 means none is assigned. The title then reads as not ready, and no
		// club list is requested.
		if(m_nLeague > 0 && m_nGroup > 0)
		{
			m_lblTitle.text = string.Format( "{0} {1} {2} {3}  {4}", 
			                                m_nYear, 
			                                ILSSingleton<ILSDataManager>.inst.GetString("label", "year"), 
			                                m_nRound, 
			                                ILSSingleton<ILSDataManager>.inst.GetString("label", "season"),
			                                string.Format( "[FFA800]{0}[-] {1}",
			                              				ILSSingleton<ILSDataManager>.inst.GetString("leaguename", m_nLeague),
				                            				string.Format(ILSSingleton<ILSDataManager>.inst.GetString("dsleague", "group"), m_nGroup)));
			// Example: m_nDaily = 3 enables tabs 0, 1 and 2. A value above the tab count would
			// index past the array.
			for(int i = 0; i < m_nDaily; ++i)
			{
				m_toggleTab[i].SetEnable( true );
			}

			ILSPanel.SetToggle(10, m_nDaily);

			ILSSingleton<ILSWebServer>.inst.RequestWebServerDreamLeagueClubList(m_nLeague, m_nGroup, m_nDaily);
		}
		else
		{
			m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("dsleague", "comingsoon");	//준비 중
		}
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	public void SetDreamLeagueClubList(CDreamLeagueClubList cDreamLeagueClubList, int groupCount = 0)
	{
		// The list is rebuilt from scratch on every response. Items are added between BeginAdd and
		// EndAdd.
		m_ctrlView.DeleteAllItem();
		m_ctrlView.BeginAdd();
		
		for(int i = 0; i < cDreamLeagueClubList.nCount; ++i)
		{
			CDreamLeagueClub cClub = cDreamLeagueClubList.cDreamLeagueClub[i];
			GameObject item = m_ctrlView.Adding(m_pfItem.gameObject);
			item.name = cClub.param[2];
			ILSCtrlItemDSLeagueClub ctrl = item.gameObject.GetComponent<ILSCtrlItemDSLeagueClub>();
            // The mode flags choose which league and group each item is given. The own league uses
            // the stored values, the world league uses 6 with the current group, and the master
            // league uses 7 with group 1. These match the codes sent in OnClickMasterLeague and
            // OnClickWorldLeague.
            if (!m_bIsWorldLeague && !m_bIsMasterLeague) 
            {
			    ctrl.SetData(m_nLeague, m_nGroup, cClub);
            }
            else if (m_bIsWorldLeague)
            {
                // groupCount is read only in world mode. With the default of 0, OnClickWorldLeague
                // keeps restarting at group 1.
                m_worldGroupMax = groupCount;
                ctrl.SetData(6, m_worldGroupCur, cClub);
            }
            else if (m_bIsMasterLeague)
            {
                ctrl.SetData(7, 1, cClub);
            }
		}
		
		m_ctrlView.EndAdd();
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
		
		// An empty list still clears the old items before the message shows.
		if(cDreamLeagueClubList.nCount == 0)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("noResult"));
		}

        if (!m_bIsWorldLeague && !m_bIsMasterLeague)
        {
            m_lblTitle.text = string.Format("{0} {1} {2} {3}  {4}",
                                             m_nYear,
                                             ILSSingleton<ILSDataManager>.inst.GetString("label", "year"),
                                             m_nRound,
                                             ILSSingleton<ILSDataManager>.inst.GetString("label", "season"),
                                             string.Format("[FFA800]{0}[-] {1}",
                                                            ILSSingleton<ILSDataManager>.inst.GetString("leaguename", m_nLeague),
                                                            string.Format(ILSSingleton<ILSDataManager>.inst.GetString("dsleague", "group"), m_nGroup)));
        }
        else if (m_bIsWorldLeague)
        {
            m_lblTitle.text = string.Format("{0} {1} {2} {3}  {4}",
                                           m_nYear,
                                           ILSSingleton<ILSDataManager>.inst.GetString("label", "year"),
                                           m_nRound,
                                           ILSSingleton<ILSDataManager>.inst.GetString("label", "season"),
                                           string.Format("[FF0000]{0}[-] {1}",
                                                                                        ILSSingleton<ILSDataManager>.inst.GetString("leaguename", 6),
                                                                                        string.Format(ILSSingleton<ILSDataManager>.inst.GetString("dsleague", "group"),
                                                                      m_worldGroupCur)));
            // Example: group 1 is shown, the counter becomes 2, and the next world click requests
            // group 2. Once the counter passes m_worldGroupMax, OnClickWorldLeague wraps it to 1.
            ++m_worldGroupCur;
        }
        else if (m_bIsMasterLeague)
        {
            m_lblTitle.text = string.Format("{0} {1} {2} {3}  {4}",
                           m_nYear,
                           ILSSingleton<ILSDataManager>.inst.GetString("label", "year"),
                           m_nRound,
                           ILSSingleton<ILSDataManager>.inst.GetString("label", "season"),
                           string.Format("[FF0000]{0}[-]",
                                                                     ILSSingleton<ILSDataManager>.inst.GetString("leaguename", 7)));
        }
        
    }

    public void OnClickDSLeagueDaily(int idx)
    {
        Debug.Log(string.Format("리그 정보 가져오기:{0}", idx));
        // Days later than m_nDaily are not requested. The flags below reset even when no request
        // is sent, so any day click returns to own-league mode.
        if (m_nLeague > 0 && m_nGroup > 0 && m_nDaily >= idx)
        {
            ILSSingleton<ILSWebServer>.inst.RequestWebServerDreamLeagueClubList(m_nLeague, m_nGroup, idx);
        }

		// 게임 진입 리셋 
        m_bIsMasterLeague = false;
        m_bIsWorldLeague = false;
        // Resets the world cycle so the next world click starts at group 1.
        m_worldGroupCur = 1;
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	public void OnClickDSLeagueMatch(int idx)
	{
        // Kept for OnPopupOK. Popup handle 0 begins the point checks there.
        m_iSelectedItem = idx;

		ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("startMatch"), 10, 10));
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	public void SetOpponentTeam(CMatchAddStatsList cAddStatsList, CClubInfo cClubInfo, CPlayerList cPlayerList)
	{
		// Runs the live match as a coroutine on this panel's GameObject.
		StartCoroutine(ILSSingleton<ILSLiveManager>.inst.BeginLiveMode(eILSMatchType.DreamLeague, cAddStatsList, cClubInfo, cPlayerList));
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	void OnClickReward()
	{
		ILSCtrlPopupDSLeaugeReward ctrl = (ILSCtrlPopupDSLeaugeReward)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDSLeagueReward);
		// Shows rewards for the player's own league, whatever league view is active.
		ctrl.SetPopup(m_nLeague);
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	void OnClickMasterLeague()
	{
		// The flags are set right after the request, so SetDreamLeagueClubList builds the reply in
		// master mode.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerDreamLeagueOtherLeagueInfo(7, 1);
		m_bIsMasterLeague = true;
		m_bIsWorldLeague = false;
        m_worldGroupCur = 1;
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	void OnClickWorldLeague()
	{
		if ( m_worldGroupMax != 0 )
		{
			// Example: with max 4, a counter of 5 wraps to 1, while 3 stays 3.
			m_worldGroupCur = ( m_worldGroupCur > m_worldGroupMax ) ? 1 : m_worldGroupCur;
		}
		else
		{
			m_worldGroupCur = 1;
		}
		// The world league is requested with code 6 and the current group. The group advances only
		// when the list is displayed.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerDreamLeagueOtherLeagueInfo(6, m_worldGroupCur);
		m_bIsWorldLeague = true;
		m_bIsMasterLeague = false;
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	void OnPopupOK(int handle)
	{
		// Handle 0 is the first confirmation. If match points are under 10, it offers item popup 1
		// when the player owns that item, or otherwise a not-enough popup with no callback target.
		// Then condition points are checked the same way with popups 2 and 3. bAction is set only
		// when both checks pass, or on handle 3.
		bool bAction = false;
		if(handle == 0)
		{
			if(ILSSingleton<ILSClubManager>.inst.GetClubMatchPoint() < 10)
			{
				string strItem = string.Format("[30b7e3]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("item", "40005") );
				
				if(ILSSingleton<ILSClubManager>.inst.GetClubMatchPointCount() > 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(1, gameObject, ePopupType.Confirm,  string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("usingItem"), strItem));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(103, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughMP"));
				}
			}
			else if(ILSSingleton<ILSClubManager>.inst.GetClubConditionPoint() < 10)
			{
				string strItem = string.Format("[b3e330]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("item", "40006"));
				
				if(ILSSingleton<ILSClubManager>.inst.GetClubConditionPointCount() > 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(2, gameObject, ePopupType.Confirm,  string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("usingItem"), strItem));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(3, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughCP"));
				}
			}
			else
			{
				bAction = true;
			}
		}
		else if(handle == 1)
		{
			// Handles 1 and 2 only send an item-use request and leave bAction false, so no match
			// starts from them.
			ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingMatchPoints();
		}
		else if(handle == 2)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingConditions();
		}
		else if(handle == 3)
		{
			// Confirming the not-enough-condition popup (handle 3) still starts the match.
			bAction = true;
		}
		
		// The selection is cleared after the request, so a repeated OK cannot send it twice.
		if(bAction && m_iSelectedItem != 0)
		{
            ILSSingleton<ILSWebServer>.inst.RequestWebServerDreamLeagueMatchTeamInfo(m_iSelectedItem);
            m_iSelectedItem = 0;
		}
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	void OnPopupCancel(int handle)
	{
		// Declining the condition item (handle 2) opens popup 3, whose OK still leads to the match
		// through handle 3.
		if(handle == 2)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(3, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughCP"));
		}
	}

	///////////////////////////////////////////////////////////////////////////////////////////////////
	void OnClickPlayerRank()
	{
		ILSCtrlPopupPlayerRank ctrl = (ILSCtrlPopupPlayerRank)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPlayerRank);
		ctrl.SetPopup(0);
	}

}
