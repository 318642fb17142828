/*
 * Manages the friend panel, whose tabs (friend list, received requests, add/search) each fill
 * their own ILSCtrlList. Choosing a tab clears the old list and asks the web server for new data;
 * SetList then builds items from the reply, or refreshes items in place after a trophy send.
 * Button handlers store the pressed club ID in m_iPressedItem, open confirm popups, and OnPopupOK
 * sends the matching request by popup handle. OnFriendResult removes the affected item when the
 * server reports success. Friendly matches check for enough match points before requesting,
 * offering an item popup when the player falls short.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class ILSPanelFriend : ILSPanel
{
	public ILSCtrlList[] m_ctrlView;
	public ILSCtrlItemFriend m_pfItem;

	public UILabel m_lblCount;

	public UIInput m_input;
	public UIImageButton m_btnSendAll;

	/// <summary>
	/// Values index m_ctrlView directly, so the array order must follow List, Receive, Add.
	/// </summary>
	protected enum eTab { List, Receive, Add, Num }
	private eTab m_eCurTab;
	/// <summary>
	/// When true, the next SetList updates the data of items already in the list instead of
	/// rebuilding it; OnFriendTrophyResult sets it.
	/// </summary>
	private bool m_bJustPropertyChanged = false;
	/// <summary>
	/// False while a trophy request is awaiting its result; OnSendAll waits on it before moving to
	/// the next friend.
	/// </summary>
	private bool bTrophyResult = true;

	/// <summary>
	/// Club ID of the last item acted on, shared by the click handlers, the popup callbacks and
	/// OnFriendResult.
	/// </summary>
	private int m_iPressedItem;

	protected JsonData m_jsFriendsList;
	protected bool m_bIsGuide;

	private int m_curSort;

	/// <summary>
	/// Keyed by club ID; the first entry seen for an ID is kept and later duplicates are ignored.
	/// OnClickTab clears it.
	/// </summary>
	private Dictionary<int, cFriendInfo> m_mapFiriendInfo = new Dictionary<int, cFriendInfo>();

	private class cFriendInfo
	{
		public int level { get; set; }
		public string name { get; set; }
		public int connectTime { get; set; }
	}

	private bool m_bLockControls = false;

	protected override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// On first open, uses the tab set by SetGuideEnter when a guide entry is pending; the guide
	/// flag is cleared once it has been used.
	/// </summary>
	protected override void OnUpdatePanel()
	{
		if (m_bInit)
		{
			if (m_bIsGuide)
			{
				OnClickTab((int)m_eCurTab);
				SetToggle(1, (int)m_eCurTab + 1);
				m_bIsGuide = false;
			}
			else
			{
				OnClickTab(0);
				InitToggle();
			}

			m_bInit = false;
		}
	}

	public void SetFriendsList(JsonData jData)
	{
		m_jsFriendsList = jData;
	}

	public IEnumerator GetKakaoFriendsList()
	{
		// SetList returns at once on null, so this adds nothing to the list.
		SetList(null);


		yield break;
	}

	public override void SetList(object objList)
	{
		// A direct cast: a non-null argument of another type throws here.
		CFriendList cFriendList = (CFriendList)objList;
		if (cFriendList == null)
			return;

		if (!m_bJustPropertyChanged)
		{
			// Items always go into the view of the current tab, so a reply that arrives after a
			// tab switch fills the new tab.
			m_ctrlView[(int)m_eCurTab].BeginAdd();
			for (int j = 0; j < cFriendList.nCount; j++)
			{
				CFriend cFriend = cFriendList.cFriend[j];

				GameObject goItem = m_ctrlView[(int)m_eCurTab].Adding(m_pfItem.gameObject);
				ILSCtrlItemFriend ctrlItem = goItem.GetComponent<ILSCtrlItemFriend>();
				ctrlItem.SetData(cFriend);

				// Items named by param[0] carry the club ID, which UpdateControls and OnSendAll
				// parse back into an int and GetListItem uses to look items up.
				if (m_curSort == 0)
					goItem.name = cFriend.param[0];
				else
					goItem.name = cFriend.param[1];


				// 이름 설정
				cFriendInfo info = new cFriendInfo();
				// Fixed field positions: 0 is the club ID, 1 the name, 3 the level and 9 the
				// connect time; Convert throws if one is not numeric.
				int clubID = Convert.ToInt32(cFriend.param[0]);
				info.level = Convert.ToInt32(cFriend.param[3]);
				info.connectTime = Convert.ToInt32(cFriend.param[9]);
				info.name = cFriend.param[1];

				cFriendInfo sortInfo = new cFriendInfo();
				bool isTry = m_mapFiriendInfo.TryGetValue(clubID, out sortInfo);

				if (!isTry)
					m_mapFiriendInfo.Add(clubID, info);

			}
			m_ctrlView[(int)m_eCurTab].EndAdd();

			UpdateControls();

			ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView[(int)m_eCurTab].m_grid, true);
		}
		else
		{
			// Only items already present are updated; friends missing from the current list are
			// skipped.
			for (int j = 0; j < cFriendList.nCount; j++)
			{
				CFriend cFriend = cFriendList.cFriend[j];

				GameObject itemObj = m_ctrlView[(int)m_eCurTab].GetListItem(cFriend.param[0]);
				if (itemObj)
				{
					ILSCtrlItemFriend itemCtrl = itemObj.GetComponent<ILSCtrlItemFriend>();
					itemCtrl.SetData(cFriend);
				}
			}
			m_bJustPropertyChanged = false;
		}
	}

	/// <summary>
	/// Unlocks controls, updates the count label, and enables Send All only if at least one
	/// friend's trophy button is both active and enabled.
	/// </summary>
	void UpdateControls()
	{
		m_bLockControls = false;

		if ((int)m_eCurTab == (int)eTab.List)
		{
			int iChildCount = m_ctrlView[(int)m_eCurTab].GetChildCount();
			m_lblCount.text = string.Format("{0}/{1}", iChildCount, ILSGlobal.GetFriendMaxCount());

			m_btnSendAll.isEnabled = false;

			for (int i = 0; i < m_ctrlView[0].GetChildCount(); i++)
			{
				Transform trmItem = m_ctrlView[0].GetChild(i);
				int itemIndex = Convert.ToInt32(trmItem.name);
				ILSCtrlItemFriend ctrlItem = m_ctrlView[0].GetListItem(itemIndex).GetComponent<ILSCtrlItemFriend>();

				if (ctrlItem.m_btnTrophy.gameObject.active)
				{
					UIImageButton btn = ctrlItem.m_btnTrophy.gameObject.GetComponent<UIImageButton>();
					if (btn.isEnabled)
					{
						m_btnSendAll.isEnabled = true;
						break;
					}
				}
			}

		}
		else if (m_eCurTab == eTab.Add)
		{
			int iChildCount = m_ctrlView[(int)m_eCurTab].GetChildCount();
			// An empty result on the add tab shows the no-result message.
			if (iChildCount == 0)
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("noResult"));
		}

		ILSSingleton<ILSClubManager>.inst.UpdateMyAlarm(eILSMSGMyClubAlarm.Friend);
	}

	/// <summary>
	/// Disabled at once so a second tap cannot start a second send loop.
	/// </summary>
	void OnClickSendAll()
	{
		// 전체보내기
		m_btnSendAll.isEnabled = false;
		StartCoroutine(OnSendAll());
	}

	/// <summary>
	/// Walks the friend list and sends a trophy to each friend whose trophy button is enabled, one
	/// request at a time.
	/// </summary>
	public IEnumerator OnSendAll()
	{
		m_bLockControls = true;

		// The count is read once, so friends added while the loop runs are not visited.
		int iChildCount = m_ctrlView[0].GetChildCount();
		int iCount = 0;
		while (iCount < iChildCount)
		{
			// The index moves on only after the previous trophy result has arrived. If none was
			// pending, one friend is handled per frame.
			if (bTrophyResult)
			{
				Transform trmItem = m_ctrlView[0].GetChild(iCount);
				int itemIndex = Convert.ToInt32(trmItem.name);
				ILSCtrlItemFriend ctrlItem = m_ctrlView[0].GetListItem(itemIndex).GetComponent<ILSCtrlItemFriend>();
				if (ctrlItem.m_btnTrophy.gameObject.active)
				{
					UIImageButton btn = ctrlItem.m_btnTrophy.gameObject.GetComponent<UIImageButton>();
					if (btn.isEnabled)
					{
						OnClickFriendTrophy(itemIndex);
					}
				}

				iCount++;
			}

			yield return null;
		}

		m_bLockControls = false;
		UpdateControls();
	}

	void OnClickSubTabAdd(int idx)
	{
		if (idx == 0) // 추천 친구
			ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendRecommend();
		else if (idx == 1)
		{
			m_ctrlView[2].DeleteAllItem();
			m_input.text = string.Empty;
		}
	}

	/// <summary>
	/// Sending a trophy also reports mission 5018 to the server and blocks OnSendAll until
	/// OnFriendTrophyResult runs.
	/// </summary>
	void OnClickFriendTrophy(int idx)
	{
		m_iPressedItem = idx;

		ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendTrophy(m_iPressedItem);
		ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5018);

		bTrophyResult = false;
	}
	public void OnFriendTrophyResult(int iResult)
	{
		if (iResult == 0)
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("send"));

		// The list is requested again, and because m_bJustPropertyChanged is now set, the reply
		// updates the existing items in place.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendList();

		bTrophyResult = true;
		m_bJustPropertyChanged = true;
	}

	void OnClickFriendMatch(int idx)
	{
		m_iPressedItem = idx;

		StartCoroutine("CheckMacroAndStart");
	}

	/// <summary>
	/// When the macro check triggers, waits each frame until the check popup finishes, then asks
	/// for confirmation with a cost of 1, or 5 for a rematch, under popup handle 3.
	/// </summary>
	public IEnumerator CheckMacroAndStart()
	{
		if (ILSSingleton<ILSDataManager>.inst.CheckingMacro())
		{
			ILSCtrlPopupCheckMacro popup = (ILSCtrlPopupCheckMacro)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCheckMacro);
			popup.SetPopup();

			while (ILSDataManager.m_bMacroChecking)
				yield return null;
		}

		ILSCtrlItemFriend item = m_ctrlView[(int)m_eCurTab].GetListItem(m_iPressedItem).GetComponent<ILSCtrlItemFriend>();
		if (!item.m_bIsReMatch)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(3, gameObject,
				ePopupType.Confirm,
				string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("startMatch"), 1, 0));
		}
		else
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(3, gameObject,
				ePopupType.Confirm,
				string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("startMatch"), 5, 0));
		}
	}

	void OnClickFriendAdd(int idx)
	{
		m_iPressedItem = idx;
		// Adding yourself or a non-positive ID sends nothing.
		if ((m_iPressedItem > 0) && (m_iPressedItem != ILSSingleton<ILSClubManager>.inst.GetMyClubID()))
			ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendAdd(m_iPressedItem);
	}

	void OnClickFriendDetails(int idx)
	{
		m_iPressedItem = idx;
		if (m_iPressedItem > 0)
		{
			ILSCtrlItemFriend goCtrl = m_ctrlView[(int)m_eCurTab].GetListItem(m_iPressedItem).GetComponent<ILSCtrlItemFriend>();
			if (goCtrl != null)
				ILSSingleton<ILSWebServer>.inst.RequestWebServerChatClubInfo(m_iPressedItem, goCtrl.GetItemName());
		}
	}

	void OnClickFriendDel()
	{
		// Uses the ID stored by an earlier click, since this handler takes no index.
		if (m_iPressedItem > 0)
		{
			ILSCtrlItemFriend itemObj = m_ctrlView[(int)m_eCurTab].GetListItem(m_iPressedItem).GetComponent<ILSCtrlItemFriend>();
			if (itemObj)
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject,
					ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("delete"), itemObj.GetItemName()));
		}
	}

	void OnClickFriendCancel(int idx)
	{
		m_iPressedItem = idx;
		if (m_iPressedItem > 0)
		{
			ILSCtrlItemFriend itemObj = m_ctrlView[(int)m_eCurTab].GetListItem(m_iPressedItem).GetComponent<ILSCtrlItemFriend>();
			if (itemObj)
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(1, gameObject,
					ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("delete"), itemObj.GetItemName()));
		}
	}

	void OnClickFriendAccept(int idx)
	{
		m_iPressedItem = idx;
		if (m_iPressedItem > 0)
			ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendAccept(m_iPressedItem);
	}

	void OnClickFriendReject(int idx)
	{
		m_iPressedItem = idx;
		if (m_iPressedItem > 0)
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(2, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("refuse"));
	}

	public void OnClickFriendFind()
	{
		string str = m_input.value.faConvert();
		if (!ILSGlobal.IsValidString(str, true, false))
			return;

		ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendSearch(str);
		m_ctrlView[(int)m_eCurTab].DeleteAllItem();
	}

	/// <summary>
	/// Handles 0, 1 and 2 delete, cancel and reject the stored friend; 3 checks the match cost; 4
	/// and 5 use a match point or condition item; 6 goes ahead with the match.
	/// </summary>
	void OnPopupOK(int handle)
	{
		bool bMatchable = false;
		if (handle == 0)
		{
			if (m_iPressedItem > 0)
			ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendDelete(m_iPressedItem);
		}
		else if (handle == 1)
		{
			if (m_iPressedItem > 0)
			ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendCancel(m_iPressedItem);
		}
		else if (handle == 2)
		{
			if (m_iPressedItem > 0)
			ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendReject(m_iPressedItem);
		}
		else if (handle == 3)
		{
			ILSCtrlItemFriend item = m_ctrlView[(int)m_eCurTab].GetListItem(m_iPressedItem).GetComponent<ILSCtrlItemFriend>();
			// A rematch needs 5 match points and a first match 1; with 3 points a rematch falls
			// short, leading to popup 4 if an item is owned and popup 103 if not.
			int conditionNeedPoint = item.m_bIsReMatch ? 5 : 1;
			int conditionNeedItemPoint = item.m_bIsReMatch ? 0 : 0;
			if (ILSSingleton<ILSClubManager>.inst.GetClubMatchPoint() < conditionNeedPoint)
			{
				string strTemp = string.Format("[30b7e3]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("item", "40005"));
				if (ILSSingleton<ILSClubManager>.inst.GetClubMatchPointCount() > 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(4, gameObject, ePopupType.Confirm,
						string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("usingItem"), strTemp));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(103, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughMP"));
				}
			}
			else if (ILSSingleton<ILSClubManager>.inst.GetClubConditionPoint() < conditionNeedItemPoint)
			{
				string strTemp = string.Format("[b3e330]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("item", "40006"));
				if (ILSSingleton<ILSClubManager>.inst.GetClubConditionPointCount() > 0)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(5, gameObject, ePopupType.Confirm,
						string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("usingItem"), strTemp));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(6, gameObject, ePopupType.Confirm,
							ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughCP"));
				}
			}
			else
			{
				bMatchable = true;
			}
		}
		else if (handle == 4)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingMatchPoints();
		}
		else if (handle == 5)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerUsingConditions();
		}
		else if (handle == 6)
		{
			bMatchable = true;
		}

		// The match request is sent only when the cost check passed or popup 6 was confirmed, and
		// only for a positive ID.
		if (bMatchable && m_iPressedItem > 0)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendMatch(m_iPressedItem);
		}
	}

	void OnPopupCancel(int handle)
	{
		// Declining the condition item leads to popup 6, whose OK still starts the match.
		if (handle == 5)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(6, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughCP"));
		}
	}

	/// <summary>
	/// Starts a friendly live match with the opponent data and reports mission 5019.
	/// </summary>
	public void SetOpponentTeam(CMatchAddStatsList cAddStatsList, CClubInfo cClubInfo, CPlayerList cPlayerList)
	{
		StartCoroutine(ILSSingleton<ILSLiveManager>.inst.BeginLiveMode(eILSMatchType.Friendly, cAddStatsList, cClubInfo, cPlayerList));
		ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5019);
	}

	public void OnFriendResult(int type, int iResult)
	{
		// A failed result leaves the list unchanged.
		if (iResult != 0)
			return;

		// Each success type shows its own message and removes the pressed item; type 1 also
		// reports mission 5017.
		if (type == 0)
		{
			ILSCtrlItemFriend item = m_ctrlView[(int)m_eCurTab].GetListItem(m_iPressedItem).GetComponent<ILSCtrlItemFriend>();
			if (item)
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("delete"), item.GetItemName()));
				m_ctrlView[(int)m_eCurTab].DeleteItem(m_iPressedItem);
			}
		}
		else if (type == 1)
		{
			ILSCtrlItemFriend item = m_ctrlView[(int)m_eCurTab].GetListItem(m_iPressedItem).GetComponent<ILSCtrlItemFriend>();
			if (item)
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage(23)));
				m_ctrlView[(int)m_eCurTab].DeleteItem(m_iPressedItem);
				ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5017);
			}
		}
		else if (type == 2)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("cancel"));
			m_ctrlView[(int)m_eCurTab].DeleteItem(m_iPressedItem);
		}
		else if (type == 3)
		{
			ILSCtrlItemFriend item = m_ctrlView[(int)m_eCurTab].GetListItem(m_iPressedItem).GetComponent<ILSCtrlItemFriend>();
			if (item)
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage(24), item.GetItemName()));
				m_ctrlView[(int)m_eCurTab].DeleteItem(m_iPressedItem);
			}
		}
		else if (type == 4)
		{
			ILSCtrlItemFriend item = m_ctrlView[(int)m_eCurTab].GetListItem(m_iPressedItem).GetComponent<ILSCtrlItemFriend>();
			if (item)
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage(25), item.GetItemName()));
				m_ctrlView[(int)m_eCurTab].DeleteItem(m_iPressedItem);
			}
		}
	}

	public void OnFreindMatchResult(int iResult)
	{
	}

	/// <summary>
	/// Clears the previous tab's list and the friend-info map, then requests the new tab's data;
	/// refreshing passes the current tab, which clears its own list first.
	/// </summary>
	void OnClickTab(int idx)
	{
		eTab eOldTab = m_eCurTab;
		m_eCurTab = (eTab)idx;

		m_ctrlView[(int)eOldTab].DeleteAllItem();

		m_mapFiriendInfo.Clear();

		if ((int)m_eCurTab == (int)eTab.List)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendList();
		}
		else if (m_eCurTab == eTab.Receive)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendReceiveList();
		}
		else if (m_eCurTab == eTab.Add)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerFriendRecommend();
		}
	}

	void OnClickRefresh()
	{
		OnClickTab((int)m_eCurTab);
	}

	/// <summary>
	/// Stores the tab for OnUpdatePanel to use on first open, then asks the panel manager to show
	/// this panel.
	/// </summary>
	public void SetGuideEnter(int iCategory)
	{
		m_bIsGuide = true;
		m_eCurTab = (eTab)iCategory;
		ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Friend);
	}
}
