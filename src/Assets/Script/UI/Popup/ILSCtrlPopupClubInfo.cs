/*
 * Shows a popup with another club's profile and the actions the player can take on it: friend
 * invite, whisper, block, mail, manner report and association invite or join. SetClubInfo is the
 * entry point. It opens the popup, claims the input collider and lets SetType pick the visible
 * buttons from whichever chat popup or panel is active. It then fills the labels from the chat
 * club record and disables the actions when the target is the player's own club. OnClickExit
 * closes the popup and releases the collider. The badge is driven by SetBadgeInfo and
 * OnClickBadgeInfo, and Update re-evaluates the manner report button every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ILoveSoccer;
using FacebookDef;
using StringDef;

public class ILSCtrlPopupClubInfo : ILSCtrl
{
	protected string m_szTargetID = string.Empty;
	protected string m_szTargetName;

	public ILSCtrlEmblem m_ctrlEmblem;
	public UILabel m_lblTargetName;
	public UILabel m_lblTargetLevel;
	public UILabel m_lblTargetNation;
	public UILabel m_lblTargetAssociation;
	public UILabel m_lblTargetDSLeague1;
	public UILabel m_lblTargetDSLeague2;
	public UILabel m_lblTargetWorldRaking;
	public UILabel m_lblToursWon;
	public UIImageButton m_btnInvite;
	public UIImageButton m_btnCutOff;				// 차단 버튼
	public UIImageButton m_btnWhisper;
	public UIImageButton m_btnNoManner;
	public UIImageButton m_btnFriendDel;			// 친구 삭제 버튼
	public UIImageButton m_btnSendMemo;
	public UIImageButton m_btnAssociationInvitate;
	public UIImageButton m_btnAssociationJoin;
	public GameObject m_ctrlCutoffRoot;				// 차단리스트 컨트롤
	public ILSCtrlList m_ctrlCutoffView;			// 차단리스트
	public GameObject m_ctrlCitoffPref;				// 차단프리팹
	public DownloadTextureEmblem m_sprPicture;
	public ILSCtrlList[] m_ctrlViewButtons;

	public Transform m_trmBadge;						// 리그 배지 (팝업의 컵)
	public UISprite m_sprBadge;						// 배지 스프라이트
	public Transform m_trmBadgeInfo;					// 리그 배지 안내 텍스트
	public UILabel m_lblBadgeInfo;					// 리그 배지 안내

	/// <summary>
	/// Association ID read from the target's record. 0 means the target belongs to no association,
	/// which decides whether invite or join is enabled.
	/// </summary>
	protected int m_nTargetAssociationID;
	protected bool m_isMine;
	protected bool m_isWhisper;
	/// <summary>
	/// Context chosen by SetType: 0 for the chat popup, 1 for the friend panel, 2 for the
	/// association panel. It selects the button layout and whether the block list is shown.
	/// </summary>
	private int m_iType;

	/// <summary>
	/// Set by SetBadgeInfo and read by OnClickBadgeInfo, so a badge must have been set before its
	/// details are clicked.
	/// </summary>
	CLastSeasonRankInfo badgeInfoSave;		// 배지 정보 임시 보관

	/// <summary>
	/// Elapsed seconds recomputed in Update from Time.time minus m_fSubTime; it gates the manner
	/// report button.
	/// </summary>
	private float m_fReportTimer = 0.0f;
	private float m_fSubTime;
	
	/// <summary>
	/// Account IDs reported from this popup, one entry per report. It is created lazily in
	/// OnClickNoManner and used to count repeat reports of the same account.
	/// </summary>
	private System.Collections.Generic.List<int> m_listReported;


	/// <summary>
	/// The chat popup takes precedence. Otherwise the association panel wins over the friend panel,
	/// because it is checked second and overwrites m_iType. If none of the three is active, m_iType
	/// keeps the value from the previous call.
	/// </summary>
	void SetType()
	{
		ILSCtrlPopupChatting scr_chat = (ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting);
		if ( scr_chat && scr_chat.gameObject.active )
		{
			m_iType = 0;
		}
		else
		{
			ILSPanel panelFriend = ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Friend);
			if ( panelFriend && panelFriend.gameObject.active )
			{
				m_iType = 1;
			}

			panelFriend = ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Assosiation);
			if ( panelFriend && panelFriend.gameObject.active )
			{
				m_iType = 2;
			}
		}

		if ( m_iType == 0 )
		{
			m_btnInvite.gameObject.SetActive(true);
			m_btnCutOff.gameObject.SetActive(true);
			m_btnWhisper.gameObject.SetActive(true);
			m_btnNoManner.gameObject.SetActive(true);
			m_btnFriendDel.gameObject.SetActive(false);
			// In the chat and friend contexts, visibility of the association invite button follows
			// the club manager's flag.
			m_btnAssociationInvitate.gameObject.SetActive(ILSSingleton<ILSClubManager>.inst.m_bAssosiationInvitate);
			m_btnAssociationJoin.gameObject.SetActive(false);
		}
		else if ( m_iType == 1 )
		{
			m_ctrlCutoffRoot.gameObject.SetActive(false);
			m_btnInvite.gameObject.SetActive(false);
			m_btnCutOff.gameObject.SetActive(false);
			m_btnWhisper.gameObject.SetActive(true);
			m_btnNoManner.gameObject.SetActive(false);
			m_btnFriendDel.gameObject.SetActive(true);
			m_btnAssociationInvitate.gameObject.SetActive(ILSSingleton<ILSClubManager>.inst.m_bAssosiationInvitate);
			m_btnAssociationJoin.gameObject.SetActive(false);
		}
		else if ( m_iType == 2 )
		{
			m_ctrlCutoffRoot.gameObject.SetActive(false);
			m_btnInvite.gameObject.SetActive(true);
			m_btnCutOff.gameObject.SetActive(false);
			m_btnWhisper.gameObject.SetActive(true);
			m_btnNoManner.gameObject.SetActive(false);
			m_btnFriendDel.gameObject.SetActive(false);
			m_btnAssociationInvitate.gameObject.SetActive(false);
			// Join is shown only when the player's own club has association ID 0.
			m_btnAssociationJoin.gameObject.SetActive(ILSSingleton<ILSClubManager>.inst.GetAssociationID() == 0 ? true : false);
		}

		// After the buttons are toggled, each button grid is arranged again so the layout matches
		// the buttons now visible.
		for ( int i = 0; i < m_ctrlViewButtons.Length; i++ )
		{
			ILSGridController.ArrangeGrid(m_ctrlViewButtons[i].m_grid,true);
		}
	}

	/// <summary>
	/// The block list root and its item template start hidden. OnUpdateCutoffList clones the
	/// template, activates each copy, and shows the root only when entries exist.
	/// </summary>
	void Awake()
	{
		if ( m_ctrlCutoffRoot )
		{
			m_ctrlCutoffRoot.gameObject.SetActive(false);
			m_ctrlCitoffPref.gameObject.SetActive(false);
		}
	}

	void OnClickExit()
	{
		// Hides the popup and releases the collider claimed in SetClubInfo.
		gameObject.SetActive(false);
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}

	// 배지 정보 설정
	public void SetBadgeInfo( CLastSeasonRankInfo info )
	{
		// The info is stored even when no badge is valid, because OnClickBadgeInfo reads it later.
		badgeInfoSave = info;

		// IsValidBadge returns 0 for no badge, and the badge then stays hidden as SetClubInfo left
		// it. Any other value picks the sprite, e.g. 2 gives Icon_Badge2.
		int iBadgeType = ILSSingleton<ILSClubManager>.inst.IsValidBadge(info);
		if ( iBadgeType != 0 )
		{
			m_sprBadge.spriteName = string.Format("Icon_Badge{0}",iBadgeType);
			m_trmBadge.gameObject.SetActive(true);
		}
	}

	// 배지 자세히 보기 클릭
	void OnClickBadgeInfo()
	{
		// Each non-zero value within its threshold appends one localized line. Params 6 and 7
		// count up to 2, params 2, 3 and 5 up to 5, and param 1 up to 3. For example param 1 = 3
		// adds the badge6 line, while 4 or 0 adds nothing.
		int iWorldRank1 = System.Convert.ToInt32(badgeInfoSave.param[6]);  // 고요의수도 1,2위
		int iWorldRank2 = System.Convert.ToInt32(badgeInfoSave.param[7]);  // 고요의수도 3,4위
		int iDreamLeaguePromoteNext = System.Convert.ToInt32(badgeInfoSave.param[2]);  // 드림리그 승급
		int iDreamLeagueKeepNext = System.Convert.ToInt32(badgeInfoSave.param[3]);  // 드림리그 유지
		int iDreamLeagueRelegationNext = System.Convert.ToInt32(badgeInfoSave.param[5]);  // 드림리그 강급
		int iWorldRank = System.Convert.ToInt32(badgeInfoSave.param[1]); // 세계 순위

		// Cleared first so repeated clicks do not pile up lines.
		m_lblBadgeInfo.text = string.Empty;

		if ( iWorldRank1 != 0 && iWorldRank1 <= 2 )
		{
			m_lblBadgeInfo.text += string.Format("{0}\n", 
				ILSSingleton<ILSDataManager>.inst.GetString("label","badge1"));
		}
		if ( iWorldRank2 != 0 && iWorldRank2 <= 2 )
		{
			m_lblBadgeInfo.text += string.Format("{0}\n", 
				ILSSingleton<ILSDataManager>.inst.GetString("label","badge2"));
		}
		if ( iDreamLeaguePromoteNext != 0 && iDreamLeaguePromoteNext <= 5 )
		{
			m_lblBadgeInfo.text += string.Format("{0}\n", 
				ILSSingleton<ILSDataManager>.inst.GetString("label","badge3"));
		}
		if ( iDreamLeagueKeepNext != 0 && iDreamLeagueKeepNext <= 5 )
		{
			m_lblBadgeInfo.text += string.Format("{0}\n", 
				ILSSingleton<ILSDataManager>.inst.GetString("label","badge4"));
		}
		if ( iDreamLeagueRelegationNext != 0 && iDreamLeagueRelegationNext <= 5 )
		{
			m_lblBadgeInfo.text += string.Format("{0}\n", 
				ILSSingleton<ILSDataManager>.inst.GetString("label","badge5"));
		}
		if ( iWorldRank != 0 && iWorldRank <= 3 )
		{
			m_lblBadgeInfo.text += string.Format("{0}\n", 
				ILSSingleton<ILSDataManager>.inst.GetString("label","badge6"));
		}

		m_trmBadgeInfo.gameObject.SetActive(true);
	}

	public void SetClubInfo(CChatClubInfo cChatClubInfo, bool isWhisper)
	{
		// The popup is activated and takes the collider before SetType runs. SetType toggles
		// button visibility; their enabled state is set further below.
		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
		SetType();

		m_isWhisper = isWhisper;
		m_szTargetName = cChatClubInfo.param[1];
		// The player's own club is recognized by matching the club name, not the ID.
		m_isMine = m_szTargetName == ILSSingleton<ILSClubManager>.inst.GetClubName() ? true : false;
		m_szTargetID = cChatClubInfo.param[0];

		m_lblTargetName.text = m_szTargetName;
		m_nTargetAssociationID = System.Convert.ToInt32(cChatClubInfo.param[5]);
		m_lblTargetAssociation.text= cChatClubInfo.param[6];
		string imageURL = cChatClubInfo.param[7];
		m_sprPicture.SetTexture(string.Format("https://{0}", imageURL));

		// Badge and details are hidden for the new target until SetBadgeInfo runs again. The
		// request asks the web server for the target's last season rank by its ID.
		m_trmBadge.gameObject.SetActive(false);
		m_trmBadgeInfo.gameObject.SetActive(false);
		ILSSingleton<ILSWebServer>.inst.RequestWebServerLastSeasonRankInfo( System.Convert.ToInt32(m_szTargetID) );

		string szNation = ILSGlobal.ParseClubNation(cChatClubInfo.param[2]);
		sDataNationCode dataClubNation 	= ILSSingleton<ILSDataManager>.inst.GetNationCode(szNation);
		m_lblTargetLevel.text 		= string.Format("[030303]Lv.[-]{0}",cChatClubInfo.param[3]);
		
		if(m_ctrlEmblem != null)
		{
			m_ctrlEmblem.SetEmblem(System.Convert.ToInt32(cChatClubInfo.param[4]));
		}

		int iDreamLeague = System.Convert.ToInt32(cChatClubInfo.param[10]);
		int iGroup       = System.Convert.ToInt32(cChatClubInfo.param[11]);

		// With a positive league and group, both labels are filled: the league name with the group
		// text in parentheses, and param 12 with the rank suffix. Otherwise only the league name
		// is shown and the second label is emptied.
		if ( iDreamLeague > 0 && iGroup > 0 )
		{
			string szLeagueName = ILSSingleton<ILSDataManager>.inst.GetString("leaguename", iDreamLeague );
			string szGroupName  = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("dsleague","group"), iGroup);

			m_lblTargetDSLeague1.text	= string.Format("{0}({1})", szLeagueName, szGroupName ); // 드림리그 리그명
			m_lblTargetDSLeague2.text   = string.Format("{0}{1}", cChatClubInfo.param[12], ILSSingleton<ILSDataManager>.inst.GetString("league","rank"));
		}
		else
		{
			string szLeagueName = ILSSingleton<ILSDataManager>.inst.GetString("leaguename", iDreamLeague );

			m_lblTargetDSLeague1.text	= szLeagueName; 
			m_lblTargetDSLeague2.text   = string.Empty;
		}
		m_lblTargetWorldRaking.text = string.Format("{0}{1}({2}P)", cChatClubInfo.param[9], ILSSingleton<ILSDataManager>.inst.GetString("league","rank"),cChatClubInfo.param[8]);
		m_lblTargetNation.text 		= dataClubNation.szName;
		// Tournaments won is the sum of params 13 and 14, e.g. 2 and 1 show 3.
		m_lblToursWon.text			= string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label","timesWon"), 
			System.Convert.ToInt32(cChatClubInfo.param[13]) + System.Convert.ToInt32(cChatClubInfo.param[14]) );

		// Every action button is disabled when the target is the player's own club.
		m_btnInvite.isEnabled 		= m_isMine ? false : true;
		m_btnCutOff.isEnabled 		= m_isMine ? false : true;
		m_btnWhisper.isEnabled 		= m_isMine ? false : true;
		m_btnNoManner.isEnabled 	= m_isMine ? false : true;
		m_btnFriendDel.isEnabled 	= m_isMine ? false : true;
		m_btnSendMemo.isEnabled 	= m_isMine ? false : true;
		// Invite needs a target with association ID 0, and join needs a positive one. For example
		// ID 0 enables invite and disables join, and ID 17 does the reverse.
		m_btnAssociationInvitate.isEnabled = m_isMine || (m_nTargetAssociationID != 0) ? false : true;
		m_btnAssociationJoin.isEnabled = m_isMine || (m_nTargetAssociationID <= 0) ? false : true;
		
		// Only the chat context shows and refreshes the block list.
		if(m_iType == 0) OnUpdateCutoffList();		// 차단리스트 업데이트
	}

	// 차단리스트 업데이트
	void OnUpdateCutoffList()
	{	// 숨김관련 UI 그룹이 클릭히면.
		// Returns early when no block list root is assigned.
		if ( !m_ctrlCutoffRoot ) return;

		m_ctrlCutoffRoot.gameObject.SetActive(true);
		// The list is rebuilt from scratch from the data manager's block map on every call.
		m_ctrlCutoffView.DeleteAllItem();
		m_ctrlCutoffView.BeginAdd();
		foreach( KeyValuePair<int,string> kvp in ILSSingleton<ILSDataManager>.inst.m_mapCutout )
		{
			string szTitle;
			bool bResult = ILSSingleton<ILSDataManager>.inst.m_mapCutout.TryGetValue(kvp.Key, out szTitle);
			if ( bResult == true )
			{
				GameObject goItem = m_ctrlCutoffView.Adding(m_ctrlCitoffPref.gameObject);
				// Each item is named after its map key, and the release button carries that key as
				// its parameter, which reaches OnClickCutoffRelease.
				goItem.name = string.Format("{0}", kvp.Key);
				goItem.SetActive(true);

				UILabel lblTitle		= goItem.transform.Find("lblTitle").gameObject.GetComponent<UILabel>();
				lblTitle.text = szTitle;

				ILSButtonMessage btnRelease = goItem.transform.Find("btnRelease").gameObject.GetComponent<ILSButtonMessage>();
				btnRelease.parameter = kvp.Key;
			}
		}
		m_ctrlCutoffView.EndAdd();
		ILSGridController.ArrangeGrid(m_ctrlCutoffView.m_grid,true);
		// An empty map leaves no children, so the whole block list is hidden again.
		if ( 0 == m_ctrlCutoffView.GetChildCount() ) m_ctrlCutoffRoot.gameObject.SetActive(false);
	}

	// 차단 해제 클릭
	void OnClickCutoffRelease(int index)
	{
		// The index is the key stored on the release button; a missing item is ignored.
		GameObject goItem = m_ctrlCutoffView.GetListItem(index);
		if ( goItem == null ) return;

		UILabel lblTitle = goItem.transform.Find("lblTitle").gameObject.GetComponent<UILabel>();
		// The title text goes back to SetCutout, the same call OnClickCutout makes with a target
		// name. The list is then rebuilt to show the change.
		ILSSingleton<ILSDataManager>.inst.SetCutout( lblTitle.text );

		OnUpdateCutoffList();
	}
	
	/// <summary>
	/// Runs every frame, so it overrides whatever enabled state SetClubInfo gave the manner report
	/// button.
	/// </summary>
	protected override void Update()
	{
		base.Update();
		
		m_fReportTimer = Time.time - m_fSubTime;
		// The timer is in seconds and is divided by 60 before being compared to 10, so 600 elapsed
		// seconds are needed; at 599 the button stays disabled. A manner point of at least 10 from
		// GetMannerPoint is also required.
		const float m_maxReportTimer = 10.0f;

		// 패널 리포트 조건은 팀 매니저레벨이 10 이상일 때만 가능. //
		if(m_fReportTimer / 60 >= m_maxReportTimer && ILSSingleton<ILSClubManager>.inst.GetMannerPoint() >= 10)
		{
			// Even when both conditions hold, the button stays disabled for the player's own club
			// or when the popup was opened as a whisper.
			bool isAble = m_isMine ? false : true;
			m_btnNoManner.isEnabled = m_isWhisper ? false : isAble;
		}
		else
		{
			m_btnNoManner.isEnabled = false;
		}
	}
	
	void OnClickClubInfo()
	{
		OnClickExit();
	}

	void OnClickWhisper()
	{
		// Opens the chat popup with the target's name set as the whisper recipient, then closes
		// this popup.
		ILSCtrlPopupChatting scrChat = (ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting);
		scrChat.gameObject.SetActive(true);
		scrChat.SetWhisperName(m_szTargetName);
		OnClickExit();
	}

	void OnClickInvite()
	{
		// Sends a friend request only for a positive ID that differs from the player's own club
		// ID.
		int iID = System.Convert.ToInt32(m_szTargetID);
		if ( 0 < iID && iID != ILSSingleton<ILSClubManager>.inst.GetMyClubID() )
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendAdd(iID);
		}
	}

	void OnClickCutout()
	{
		// Passes the target's name to SetCutout and closes without refreshing the block list.
		ILSSingleton<ILSDataManager>.inst.SetCutout(m_szTargetName);
		OnClickExit();
	}

	void OnClickSendMail()
	{
		ILSCtrlPopupEMail scrPopup = (ILSCtrlPopupEMail)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupMemoSend);
		// Opens the memo popup addressed to the target's ID and name.
		scrPopup.SetPopup(System.Convert.ToInt32(m_szTargetID),m_szTargetName);
	}

	void OnClickAssosiationInvitate()
	{
		ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationInvite(m_szTargetName);
	}

	void OnClickAssosiationJoin()
	{
		// Joining needs club level 20. Below that, a message formatted with 20 is shown instead of
		// sending a request.
		if( ILSSingleton<ILSClubManager>.inst.GetClubLevel() < 20 )
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("limitLv"),20));
		}
		else
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationJoin(m_nTargetAssociationID);
		}
	}

	void OnClickFriendDel()
	{
		// The deletion itself is forwarded by SendMessage to the friend panel's OnClickFriendDel,
		// only when that panel is active. The popup closes either way.
		ILSPanelFriend scrPanel = (ILSPanelFriend)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Friend);
		if ( scrPanel && scrPanel.gameObject.active ) scrPanel.SendMessage("OnClickFriendDel");
		OnClickExit();
	}

	void OnClickFriendWhisper()
	{
		ILSCtrlPopupChatting scrChat = (ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting);
		if ( scrChat != null) { scrChat.gameObject.SetActive(true); scrChat.SetWhisperName(m_szTargetName); }
		OnClickExit();
	}

	void OnClickNoManner()
	{
		// Counts earlier reports of this account in the list, stopping at two. For example a list
		// 5, 7, 5 with target 5 reaches two and opens a confirmation with handle 0, which returns
		// to OnPopupOK. With one earlier report, the report is sent at once.
		int iAccountID = System.Convert.ToInt32(m_szTargetID);
	
		if( null == m_listReported )
		{
			m_listReported = new List<int>();
		}
		
		int iCnt = 0;
		for (int i = 0; i < m_listReported.Count; ++ i )
		{
			if( m_listReported[ i ] == iAccountID )
			{
				iCnt ++;
			}
			
			if( iCnt >= 2 )
			{
				break;
			}
		}
	
		// 동일 계정에 가장 많이 신고하면 팝업창
		if( iCnt >= 2 )
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup( 0, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("reportCaution"));
		}
		else
		{
			NomanerReportOK();
		}
	}
	
	/// <summary>
	/// Reports only for a positive account ID and a manner point of at least 10. It then appends
	/// the ID to m_listReported, which OnClickNoManner created before either path can reach here,
	/// and flags the chat popup as reported.
	/// </summary>
	void NomanerReportOK()
	{
		int iAccountID = System.Convert.ToInt32(m_szTargetID);
		if ( 0 < iAccountID && ILSSingleton<ILSClubManager>.inst.GetMannerPoint() >= 10 )
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerNoMannerReport(iAccountID);
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("sendReport"),m_szTargetName));
			
			//리포트 카운트를 리스트에 합친다.
			m_listReported.Add(iAccountID);
			
			// 귓말창에서 신고했다면 인게 귓말창에 정보와 연동
			ILSCtrlPopupChatting scrChat = (ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting);
			
			if( scrChat != null )
			{
				scrChat.bReported = true;
			}
		}
	}
	
	/// <summary>
	/// Handle 0 is the repeat-report confirmation raised by OnClickNoManner. After reporting, the
	/// report notice is also sent as a whisper to the target through the chat popup.
	/// </summary>
	void OnPopupOK(int handle)
	{
		// 경고창이 ok일때 다시 신고
		if(0 == handle)
		{
			NomanerReportOK();
			
			// 경고창에서 귓속말창 띄우자마자 신고 완료 문구 송출
			ILSCtrlPopupChatting scrChat = (ILSCtrlPopupChatting)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupChatting);
			
			if( scrChat != null )
			{
				scrChat.SendWhisper(m_szTargetName, string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("sendReport"), m_szTargetName));
			}
		}
	}
}
