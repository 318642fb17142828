/*
 * Shows the club's mail list, lets the player receive or delete mails one at a time or receive
 * every eligible one in a row, and reacts to the server's answers. A list arrives through SetList,
 * which rebuilds the rows (each row's GameObject name is the mail handle), reapplies the current
 * tab filter and refreshes the count label. Clicks and popup confirmations send receive or delete
 * requests and pass the handle to m_Msg.Request. OnSuccessMail later reads the handle back from
 * m_Msg.idx, removes the row or records a failure, and calls m_Msg.Recevie. A new request is only
 * started while m_Msg.IsEnable() holds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ILSPanelMail : ILSPanel
{
	public ILSCtrlItemMail m_pfItem;
	public ILSCtrlList m_ctrlView;
	public UILabel m_lblCount;
	public UIImageButton m_btnGetAll;
	public UIButtonMessage[] m_btnOrder;
	
	/// <summary>
	/// Active tab: 0 shows every mail, 1 to 3 show only mails whose GetCategory() matches. It is
	/// kept across list rebuilds.
	/// </summary>
	protected int m_iCurCategory = 0;
	/// <summary>
	/// Set by OnClickMailDel so the next OnPopupOK only deletes the mail and skips association
	/// accepts; OnPopupOK clears it again.
	/// </summary>
	private bool bIsDelete = false;
	/// <summary>
	/// During OnGetAll this is both the number of skipped rows and the visible-row position of the
	/// next mail to try.
	/// </summary>
	private int m_iFailCount = 0;
	/// <summary>
	/// True while OnGetAll runs, which mutes the 1301 server message in OnSuccessMail;
	/// _UpdateControls also clears it.
	/// </summary>
	private bool m_bLockControls = false;
	
	/// <summary>
	/// Empties the list when the panel hides and calls m_Msg.Recevie(), as OnSuccessMail does after
	/// a response.
	/// </summary>
	void OnDisable()
	{
		m_ctrlView.DeleteAllItem();
		m_Msg.Recevie();
	}
	
	protected override void OnUpdatePanel()
	{
		// Only on the first update after initialisation: the list is requested in the saved order,
		// and only the order button matching it is shown (order 0 shows button 0, order 1 shows
		// button 1).
		if (m_bInit)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerMailList(ILSDataManager.m_iMailListOrder);
			m_iCurCategory = 0;
			ILSPanel.InitToggle();
			m_bInit = false;
			m_btnOrder[0].gameObject.SetActive(ILSDataManager.m_iMailListOrder == 0 ? true : false);
			m_btnOrder[1].gameObject.SetActive(ILSDataManager.m_iMailListOrder == 1 ? true : false);
			
			// If the club alarm's third parameter is 1, a new-memo message is shown.
			if (ILSSingleton<ILSClubManager>.inst.m_cMyAlram != null)
			{
				string strParam = ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[2];
				if (System.Convert.ToInt32(strParam) == 1)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("newMemo"));
				}
			}
			
		}
	}
	
	public override void SetList(object list)
	{
		// StartCoroutine cannot run on an inactive GameObject, so a list that arrives while the
		// panel is hidden is dropped.
		if (gameObject.active == false)
			return;
		
		StartCoroutine( OnSetList((CMailList)list) );
	}
	
	public IEnumerator OnSetList(CMailList list)
	{
		// Existing rows are removed first, and one frame passes before the new rows are added.
		if (m_ctrlView.GetChildCount() > 0)
		{
			m_ctrlView.DeleteAllItem();
			yield return null;	
		}
			
		m_ctrlView.BeginAdd();
		
		for (int i = 0 ; i < list.nCount ; i ++)
		{
			CMail data = list.cMail[i];
		
			// The row name holds the mail handle; OnGetAll parses it back with Convert.ToInt32 and
			// passes it to GetListItem.
			GameObject goItem = m_ctrlView.Adding(m_pfItem.gameObject);
			goItem.name = data.param[0]; // 메일 핸들
			ILSCtrlItemMail ctrlItem = goItem.GetComponent<ILSCtrlItemMail>();
			ctrlItem.SetData(data);
		}
		
		m_ctrlView.EndAdd();
		// Reapplies the remembered tab to the new rows; passing true also updates the club mail
		// alarm.
		OnClickTab(m_iCurCategory);
		UpdateControls(true);
	}
	
	/// <summary>
	/// 탭 들어왔을때
	/// </summary>
	/// <param name="tabIdx">Tab index.</param>
	void OnClickTab(int tabIdx)
	{
		// Only indices below 4 filter rows; a larger index skips filtering but is still stored,
		// and the grid is still rearranged.
		if (tabIdx < 4) //////카테고리
		{
			for (int i = 0 ; i < m_ctrlView.GetChildCount() ; i ++)
			{
				Transform child = m_ctrlView.GetChild(i);
				ILSCtrlItemMail ctrlItem = child.gameObject.GetComponent<ILSCtrlItemMail>();
				
				int iCategory = ctrlItem.GetCategory();
			
				// Tab 0 shows all rows; for example, tab 2 shows only rows whose category is 2 and
				// hides the rest.
				if (tabIdx == 0)
				{
					ctrlItem.gameObject.SetActive(true);
					continue;
				}
				
				ctrlItem.gameObject.SetActive(iCategory == tabIdx ? true : false);
			}
			
			m_ctrlView.RefreshAllItem();
		}
		
		m_iCurCategory = tabIdx;
		
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}
	
	
	/// <summary>
	/// Starts the delayed label and button refresh. bOnce is true only from OnSetList, so the mail
	/// alarm is updated once per list load and not after each receive or delete.
	/// </summary>
	private void UpdateControls(bool bOnce)
	{
		StartCoroutine("_UpdateControls");
		
		if (bOnce) // 이 버튼을 누를때만 호출해 준다.
		{
			ILSSingleton<ILSClubManager>.inst.UpdateMyAlarm(eILSMSGMyClubAlarm.Mail);
		}
	}
	
	private IEnumerator _UpdateControls()
	{
		// Waits one second before counting, then writes for example 12 rows as "12/80", unlocks
		// controls and enables get-all only when at least one row exists.
		yield return new WaitForSeconds(1.0f);
		int iCount = m_ctrlView.GetChildCount();
		
		m_lblCount.text = string.Format("{0}/80", iCount);
		
		m_bLockControls = false;
		m_btnGetAll.isEnabled = iCount > 0 ? true : false;
	}
	
	/// <summary>
	/// 메일 받을때
	/// </summary>
	/// <returns>true일 경우 요청 가능</returns>
	/// <param name="idx">Index.</param>
	private bool OnClickMailGet(int idx) 
	{
		// Returns true only when a receive request was sent. Nothing is sent while
		// m_Msg.IsEnable() is false.
		if (!m_Msg.IsEnable())
			return false;
		
		ILSCtrlItemMail ctrlItemMail = m_ctrlView.GetListItem(idx).GetComponent<ILSCtrlItemMail>();
		
		if (!ctrlItemMail)
			return false;
		
		sDataItem item = ctrlItemMail.GetMailData(); // 누른 메일에 item정보
		
		// 팝업 주의할 것들
		if (item.szKeyType == "card")
		{
			// Card and equipment rewards are refused with a notEnoughSlot popup when the club's
			// card or cabinet slots are already full.
			if (ILSSingleton<ILSClubManager>.inst.GetClubPlayerCardCount() >= ILSSingleton<ILSClubManager>.inst.GetClubPlayerCardMaxCount())
			{
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(103, null, ePopupType.Confirm, 
					ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSlot"));
				return false;
			}
		}
		else if (item.szKeyType == "equip")
		{
			if (ILSSingleton<ILSClubManager>.inst.GetClubCabinetCount() >= ILSSingleton<ILSClubManager>.inst.GetClubCabinetMaxCount())
			{
				ILSSingleton<ILSCtrlManager>.inst.ActivePopup(103, null, ePopupType.Confirm, 
					ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughSlot"));
				return false;
			}
		}
		else if (item.szKeyType == "Mail")
		{
			// Mail-type items are never received here. A matching title code opens a popup aimed
			// at this panel with idx as its handle, so the confirmation arrives in OnPopupOK; the
			// method returns false either way.
			if (item.szKeyName == "Association") //협회 메일일 경우
			{
				if (ctrlItemMail.m_iTilte == 160) //협회 초대
				{
					string strMsg = string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("assosiationMailInvite"), ctrlItemMail.m_szSendName);
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(idx, gameObject,
						ePopupType.Mail_OKCancel, strMsg);
					
				}
				else if (ctrlItemMail.m_iTilte == 161) //협회 추방
				{
					string strMsg = string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("assosiationMailRelease"), ctrlItemMail.m_szSendName);
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(idx, gameObject,
						ePopupType.Mail_OK, strMsg);
				}
				else if (ctrlItemMail.m_iTilte == 162) //협회 폐쇄
				{
					string strMsg = string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("assosiationMailClosure"), ctrlItemMail.m_szSendName);
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(idx, gameObject,
						ePopupType.Mail_OK, strMsg);
				}
				else if (ctrlItemMail.m_iTilte == 163) //협회 가입 요청 메일
				{
					string strMsg = string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("assosiationMailJoin"), ctrlItemMail.m_szSendName);
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(idx, gameObject,
						ePopupType.Mail_OKCancel, strMsg);
				}
			}
			else if (item.szKeyName == "Tournament") //월드컵 메일일 경우
			{
				if (ctrlItemMail.m_iTilte == 168) //월드컵  정산 메일
				{
					string strMsg = string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("mailTourSettlement"));
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(idx, gameObject,
						ePopupType.Mail_OK, strMsg);
				}
			}
			
			return false;
		}
		
		
		// The handle is stored in m_Msg so OnSuccessMail can find the row once the server answers.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerReceiveMail(idx);
		m_Msg.Request(idx);
		
		return true;
	}
	
	private void OnClickMemo()
	{
		ILSCtrlPopupMemo ctrlMemo = (ILSCtrlPopupMemo)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupMemoList);
		ctrlMemo.SetPopup();
	}
	/// <summary>
	/// 메일 지울때
	/// </summary>
	/// <param name="idx">Index.</param>
	private void OnClickMailDel(int idx)  
	{
		if (!m_Msg.IsEnable())
			return;
		
		// Marks the coming confirmation as a delete, so OnPopupOK sends only a delete request for
		// this handle.
		bIsDelete = true;
		ILSCtrlItemMail ctrlItemMail = m_ctrlView.GetListItem(idx).GetComponent<ILSCtrlItemMail>();
		
		if (ctrlItemMail)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(idx, gameObject,
					ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("delete"), ctrlItemMail.GetItemName()));
		}
		
		Debug.Log(string.Format("send Hadle : {0}", idx));
	}
	
	void OnPopupOK(int handle)
	{
		// A positive handle is a mail handle. When the popup was not a delete, invitation (160)
		// and join request (163) mails first send the matching association accept. In every
		// positive case the mail is then deleted.
		if (handle > 0)
		{
			int idx = handle;
			ILSCtrlItemMail ctrlItemMail = m_ctrlView.GetListItem(idx).GetComponent<ILSCtrlItemMail>();
			if (!bIsDelete)
			{
				if (ctrlItemMail)
				{
					sDataItem item = ctrlItemMail.GetMailData();
						
					if (item.szKeyType == "Mail")
					{
						if(item.szKeyName == "Association")
						{
							if(ctrlItemMail.m_iTilte == 160)
							{
								ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationInviteAccept(ctrlItemMail.m_iParam);
							}
							else if (ctrlItemMail.m_iTilte == 163)
							{
								ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationJoinAccept(ctrlItemMail.m_iParam);
							}
						}
					}
				}
			}
			ILSSingleton<ILSWebServer>.inst.RequestWebServerDeleteMail(idx);
			m_Msg.Request(idx);
		}
		else if (handle < 0) //받기 처리
		{
			int idx = handle * -1;
			ILSSingleton<ILSWebServer>.inst.RequestWebServerReceiveMail(idx);
			m_Msg.Request(idx);
		}
		
		// Cleared for any handle, including zero.
		bIsDelete = false;
	}
	
	public void OnSuccessMail(int iResult, bool bGet, CReceiveItemList data)
	{
		// The row is found by the handle that the last m_Msg.Request stored.
		ILSCtrlItemMail ctrlItemMail = m_ctrlView.GetListItem(m_Msg.idx).GetComponent<ILSCtrlItemMail>();
		
		if (iResult == 0)
		{
			// bGet separates a receive from a delete. For a receive, the first received item's
			// nine parameters are parsed as integers.
			if (bGet)
			{
				CReceiveItem receiveItem = data.cReceiveItem[0];
				int iCategory = System.Convert.ToInt32(receiveItem.param[0]);
				int iID = System.Convert.ToInt32(receiveItem.param[1]);
				int iSideID = System.Convert.ToInt32(receiveItem.param[2]);
				int iCount = System.Convert.ToInt32(receiveItem.param[3]);
				int iClass = System.Convert.ToInt32(receiveItem.param[4]);
				int iLevel = System.Convert.ToInt32(receiveItem.param[5]);
				int iType = System.Convert.ToInt32(receiveItem.param[6]);
				int iAge = System.Convert.ToInt32(receiveItem.param[7]);
				int iGrade = System.Convert.ToInt32(receiveItem.param[8]);
				
				// Category 0 with one of the listed IDs opens a card popup when a side ID is
				// given. Otherwise it opens an equipment popup built from class, level, type and
				// count.
				if (iCategory == 0 && (iID == 1 || iID == 4 || iID == 11 || iID == 12 || iID == 13))
				{
					if(iSideID > 0)
					{
						string realCardName = ILSGlobal.GetRealPlayerCardName(string.Empty, iSideID);
						CPlayer sPlayer = new CPlayer();
						sPlayer.SetPlayerData(ILSSingleton<ILSClubManager>.inst.GetMyClubID(), ILSSingleton<ILSClubManager>.inst.GetClubName(), realCardName, iSideID, iCount);
						ILSCtrlPopupCardGet ctrlPopup = (ILSCtrlPopupCardGet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCardGet);
						ctrlPopup.SetPopup(sPlayer, ctrlItemMail.m_bIsSkipEnable, ILSPanelPlayer.eMode.Base);
					}
					else
					{
						CCabinet sCabinet = new CCabinet();
						sCabinet.SetCabinetData(iClass, iLevel, iType, iCount);
						ILSCtrlPopupEquipGet ctrlPopup = (ILSCtrlPopupEquipGet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEquipGet);
						ctrlPopup.SetPopup(sCabinet, ctrlItemMail.m_bIsSkipEnable);
					}
				}
				else if (ctrlItemMail.GetMailData().iType == 28)
				{
					// Mails of type 28 open the event box popup and request the list again.
					ILSCtrlPopupEventBox ctrlPopup = (ILSCtrlPopupEventBox)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEventBox3D);
					ctrlPopup.SetPopup(data);
					ILSSingleton<ILSWebServer>.inst.RequestWebServerMailList(ILSDataManager.m_iMailListOrder);
				}
				else if (iCategory > 100 && iCategory < 900) // 100 이상들은 백엔드에서 메시지가 온다
				{
					// Categories 101 to 899 use client message 32, all others use message 31; both
					// are formatted with the sender and the item name.
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage(32), ctrlItemMail.m_szSendName, ctrlItemMail.GetItemName()));
				}
				else
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage(31), ctrlItemMail.m_szSendName, ctrlItemMail.GetItemName()));
				}
			}
			else
			{
				// Deleting a Mail-type item shows no message.
				if (ctrlItemMail.GetMailData().szKeyType != "Mail")
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("delete"), ctrlItemMail.GetItemName()));
				}
			}
			
			// Result 0 or 1 removes the row, which moves the next visible row into its place for
			// OnGetAll.
			m_ctrlView.DeleteItem(m_Msg.idx);
		}
		else if (iResult == 1)
		{
			m_ctrlView.DeleteItem(m_Msg.idx);
		}
		else if 
			(iResult == 101 ||
			iResult == 201 ||
			iResult == 601 ||
			iResult == 701 ||
			iResult == 801 ||
			iResult == 901 ||
			iResult == 1001 ||
			iResult == 1101 ||
			iResult == 1201 ||
			iResult == 1301)
		{
			// A listed failure code leaves the row in place. Counting it makes OnGetAll step past
			// that row instead of trying it again.
			m_iFailCount++;
			
			// Code 1301 shows a server message, but not while get-all runs.
			if (!m_bLockControls && (iResult == 1301))
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetString("serverMsg", 2)));
			}
		}
		
		// Refreshes without touching the alarm, then releases m_Msg so the next request can start.
		UpdateControls(false);
		m_Msg.Recevie();
	}

	
	private void OnClickRefresh()
	{
		ILSSingleton<ILSWebServer>.inst.RequestWebServerMailList(ILSDataManager.m_iMailListOrder);
	}
	
	//보내주신 시간의 내림/오름 차순
	private void OnClickListOrder()
	{
		// Flips the order between 0 and 1, shows the matching button, reloads the list and saves
		// the option.
		ILSDataManager.m_iMailListOrder = 1 - ILSDataManager.m_iMailListOrder;
		m_btnOrder[0].gameObject.SetActive(ILSDataManager.m_iMailListOrder == 0 ? true : false);
		m_btnOrder[1].gameObject.SetActive(ILSDataManager.m_iMailListOrder == 1 ? true : false);
		ILSSingleton<ILSWebServer>.inst.RequestWebServerMailList(ILSDataManager.m_iMailListOrder);
		
		ILSSingleton<ILSDataManager>.inst.WriteOptionFile();
	}
	
	private void OnClickGetAll()
	{
		// Disabled at once so a second tap cannot start another get-all; _UpdateControls
		// re-enables it.
		m_btnGetAll.isEnabled = false;
		StartCoroutine(OnGetAll());
	}
	
	public IEnumerator OnGetAll()
	{
		m_bLockControls = true;
		m_iFailCount = 0;
		
		// Successful rows are removed, so the index stays put, while skipped or failed rows stay
		// and push it forward. Example with rows A (category 2), B (other) and C (category 2): A
		// is received and removed, B at 0 is skipped (count 1), and C at 1 is received, leaving
		// one visible row. That ends the loop.
		while (m_ctrlView.GetVisibleChildCount() > m_iFailCount) 
		{
			// Waits a frame at a time while a request is still pending.
			if (!m_Msg.IsEnable())
			{
				yield return null;
				continue;
			}
			
			Transform child = m_ctrlView.GetVisibleChild(m_iFailCount);
			int indexName = System.Convert.ToInt32(child.name);
			
			ILSCtrlItemMail ctrlItemMail = m_ctrlView.GetListItem(indexName).GetComponent<ILSCtrlItemMail>();
				
			// Only category 2 rows are received. A false return from OnClickMailGet, such as for
			// full slots or a Mail-type item, counts as a skip.
			if (ctrlItemMail.GetCategory() == 2)
			{
				if (!OnClickMailGet(indexName))
					m_iFailCount++;
			}
			else
			{
				m_iFailCount++;
			}
			yield return null;
		}
		
		m_bLockControls = false;
		
		UpdateControls(false);
	}
}
