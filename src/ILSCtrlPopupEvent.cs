/*
 * Drives an event popup for one event ID. SetPopup fills the titles, descriptions, icons and
 * reward list from the data manager. UpdateControl, the base control's update hook, reads that
 * event's counters from the club manager's event list and enables the reward and exchange buttons.
 * Button handlers send web-server requests for the rank reward, the rank list or an item exchange,
 * and the matching OnReceive/OnSuccess methods show a message or open a follow-up popup. SetPopup
 * must run first, since every later lookup matches server events against the m_iEventID it stores.
 */
using UnityEngine;
using System;
using ILoveSoccer;


public class ILSCtrlPopupEvent : ILSCtrl
{
	public UILabel m_lblTitle;
	public UILabel m_lblContentTitle1;
	public UILabel m_lblContentDesc1;
	public UILabel m_lblContentTitle2;
	public UILabel m_lblContentDesc2;
	public UILabel m_lblContentDesc3;
	public UILabel[] m_lblCount;
	public UISprite[] m_sprIcon;

	public ILSCtrlItemLeagueReward m_pfItem;
	public ILSCtrlList m_ctrlView;
	public UIImageButton m_btnGetReward;
	public UIImageButton[] m_btnExchange;

	/// <summary>
	/// Copied from the matching server event in UpdateControl; if no event matches m_iEventID, they
	/// keep their previous values (zero at start).
	/// </summary>
	int m_iEventID;
	int m_iEventFlag;
	int m_iEventReward;
	int m_iEventUseCount;
	int m_iEventRankCount;

	/// <summary>
	/// Use counts needed per exchange slot, indexed like m_lblCount and m_btnExchange: slot 0 needs
	/// 10 and slot 1 needs 100.
	/// </summary>
	int[] m_iItemNeeded = {10, 100};

	/// <summary>
	/// Its values 0 and 1 line up with the positions in m_iItemNeeded.
	/// </summary>
	enum eEventExchange
	{
		Random = 0,
		GP100,
	}

	void Awake ()
	{
		// The template row is only a source for m_ctrlView.Adding, so it is hidden. The reward
		// button stays disabled until UpdateControl finds qualifying event data.
		m_pfItem.gameObject.SetActive(false);
		m_btnGetReward.isEnabled = false;
	}

	void OnClickExit ()
	{
		transform.gameObject.SetActive(false);
		// Releases the collider claimed by SetCollider in SetPopup, so the two calls stay paired.
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}

	public void SetPopup (int eventID, int cool, int exchangeCool)
	{
		m_iEventID = eventID;

		gameObject.SetActive(true);
		ILSSingleton<ILSCtrlManager>.inst.SetCollider(this.gameObject);

		// unit supplies the string key for the item name and is also used to build the icon sprite
		// names.
		sDataItem unit = ILSSingleton<ILSDataManager>.inst.GetItem(m_iEventID);

		m_lblTitle.text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("item", unit.szKeyName));
		m_lblContentTitle1.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "eventTitle1");
		// Appends CalcCoolTime's remaining-time text in parentheses; that text is empty when the
		// deadline is not positive.
		m_lblContentTitle2.text = string.Format("{0}\n({1})", ILSSingleton<ILSDataManager>.inst.GetString("label", "eventTitle2"), CalcCoolTime(exchangeCool));
		m_lblContentDesc1.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "eventDesc1");
		m_lblContentDesc2.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "eventDesc2");
		// The localized template receives "100 GP" as its {0} argument.
		m_lblContentDesc3.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "eventDesc3"), "100 GP");

		m_sprIcon[0].spriteName = string.Format("Icon_Item_{0}", unit.szKeyName);
		m_sprIcon[1].spriteName = string.Format("Icon_Item_{0}", unit.szKeyName);

		// Clearing before BeginAdd means reopening the popup rebuilds the list instead of
		// appending duplicate rows.
		m_ctrlView.DeleteAllItem();
		m_ctrlView.BeginAdd();

		for (int j = 0; j < ILSSingleton<ILSDataManager>.inst.m_mapEventCollect.Count; j++)
		{
			sDataEvent_Reward eventCollect = ILSSingleton<ILSDataManager>.inst.m_mapEventCollect[j];
			// The loop index both names each row and indexes m_mapEventCollect, so rows follow
			// that collection's order.
			GameObject item = m_ctrlView.Adding(m_pfItem.gameObject);

			item.name = string.Format("{0}", j);

			ILSCtrlItemLeagueReward ctrlItem = item.GetComponent<ILSCtrlItemLeagueReward>();
			ctrlItem.SetData(eventCollect.szRank, eventCollect.szKeyBenefit1, eventCollect.iKeyBenefit1, eventCollect.szKeyBenefit2);
		}

		m_ctrlView.EndAdd();
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}

	protected override void UpdateControl ()
	{
		// Linear scan for the server event whose param[0] equals m_iEventID; the first match wins.
		for (int i = 0; i < ILSSingleton<ILSClubManager>.inst.m_listEvent.Count; i++)
		{
			CEvent evt = ILSSingleton<ILSClubManager>.inst.m_listEvent[i];

			int serverEventID = Convert.ToInt32(evt.param[0]);
			
			if (serverEventID == m_iEventID)
			{
				m_iEventFlag = Convert.ToInt32(evt.param[1]);
				m_iEventUseCount = Convert.ToInt32(evt.param[4]);
				m_iEventRankCount = Convert.ToInt32(evt.param[5]);
				m_iEventReward = Convert.ToInt32(evt.param[6]);

				// The reward can be claimed only when param[1] is 2, param[5] is positive and
				// param[6] is 0.
				m_btnGetReward.isEnabled = ((m_iEventFlag == 2) && (m_iEventRankCount > 0) && (m_iEventReward == 0)) ? true : false;

				break;
			}
		}

        // Integer division gives how many exchanges the use count allows. For example, 250 uses
        // gives 25 for slot 0 and 2 for slot 1. Each button is enabled only when its count is at
        // least 1.
        int count0 = m_iEventUseCount / m_iItemNeeded[0];
		m_lblCount[0].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("event", "enableExcahge"), count0);
		m_btnExchange[0].isEnabled = (count0 > 0) ? true : false; 

		int count1 = m_iEventUseCount / m_iItemNeeded[1];
		m_lblCount[1].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("event", "enableExcahge"), count1);
		m_btnExchange[1].isEnabled = (count1 > 0) ? true : false; 
	}

	void OnClickGetReward ()
	{
		// The button is disabled right after the request so it cannot be sent again until
		// UpdateControl re-enables it.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerEventItemRankReward();
		m_btnGetReward.isEnabled = false;
	}

	public void OnReceiveRankReward ()
	{
		ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("receiveMail"));
	}

	void OnClickMyRank ()
	{
		ILSSingleton<ILSWebServer>.inst.RequestWebServerEventItemRankList();
	}

	public void OnReceiveRank (CEventRankerList cEventRankerList)
	{
		// If the manager returns no control, nothing is shown.
		ILSCtrlPopupEventMyRank ctrl = (ILSCtrlPopupEventMyRank)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEventMyRank);
		if (ctrl)
			ctrl.SetPopup(cEventRankerList);
	}

	void OnClickExchange (int index)
	{
		// Counts are read fresh from the club manager rather than from m_iEventUseCount. Both stay
		// 0 if no event matches, which blocks every exchange.
		int useCount = 0;
		int rankCount = 0;

		for (int i = 0; i < ILSSingleton<ILSClubManager>.inst.m_listEvent.Count; i++)
		{
			CEvent evt = ILSSingleton<ILSClubManager>.inst.m_listEvent[i];
			
			int serverEventID = Convert.ToInt32(evt.param[0]);
			
			if (serverEventID == m_iEventID)
			{
				useCount = Convert.ToInt32(evt.param[4]);
				rankCount = Convert.ToInt32(evt.param[5]);

				break;
			}
		}

		Debug.Log(string.Format("EventID:{0}, EventUseCount:{1}, EventRankCount:{2}", m_iEventID, useCount, rankCount));

		// The request is sent only when useCount reaches this slot's threshold. For example, 99
		// uses allows index 0 but not index 1. index must be 0 or 1 to fall inside m_iItemNeeded.
		bool isEnableExchange = (useCount < m_iItemNeeded[index]) ? false : true;
		
		if (isEnableExchange)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerEventItemExchange(index);
		}
	}

	public void OnSuccessEventItemExchange (CReceiveItemList cReceiveItemList)
	{
		// Only the box popup's list overload is called, and it shows the first received item.
		ILSCtrlPopupEventBox ctrl = (ILSCtrlPopupEventBox)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEventBox3D);
		ctrl.SetPopup(cReceiveItemList);
	}

	/// <summary>
	/// Builds the "period: ..." text for a cooldown in seconds, counted from
	/// ILSClubManager.m_fLastUpdateTimeEvent on the Time.time clock.
	/// </summary>
	string CalcCoolTime (int coolTime)
	{
		string remainStr = string.Empty;
		// deadTime is an absolute point on the Time.time clock; if it is not positive, the method
		// returns an empty string.
		float deadTime = coolTime + ILSClubManager.m_fLastUpdateTimeEvent;

		if (deadTime > 0)
		{
			// Clamped at zero so a passed deadline shows zeros instead of negative values.
			float remainTime = Math.Max(0, deadTime - Time.time);
			float temp;
			
			if (remainTime == 0)
			{
				deadTime = 0;
			}

			// Worked example: 93,784 s gives day 1, temp 7,384, hour 2, temp 184, minute 3 and
			// second 4.
			int day = (int)(remainTime / (3600 * 24));
			temp = (int)(remainTime % (3600 * 24));
			int hour = (int)(temp / 3600);
			temp = (int)(temp % 3600);
			int minute = (int)(temp / 60);
			int second = (int)(temp % 60);

			remainStr = ILSSingleton<ILSDataManager>.inst.GetString("label", "period") + ": ";

			// Under an hour shows minutes and seconds. Under a day uses the "hour" template with
			// hours and minutes. Anything longer uses the "day" template with days and hours.
			if (day == 0 && hour == 0)
			{
				remainStr += string.Format("{0}{1} {2}{3}", minute, ILSSingleton<ILSDataManager>.inst.GetString("time", "min"), second, ILSSingleton<ILSDataManager>.inst.GetString("time", "sec")
				);
			}
			else if (day == 0)
			{		
				remainStr += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "hour"), hour, minute);
			}
			else
			{
				remainStr += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "day"), day, hour);
			}
		}

		return remainStr;
	}
}
