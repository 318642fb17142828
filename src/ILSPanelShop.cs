/*
 * Drives a shop screen: the server's shop list arrives through SetList, and OnSetList builds or
 * reuses one list item per entry. OnClickTab then shows only the items of the chosen category.
 * OnClickPurchase records the chosen item index in m_nSelectedIndex, and OnSuccessBuy reads it
 * back when the server answers to pick the reward popup or message. Ad limits, buy cooldowns and
 * the event timer are pushed in by SetADsInfoList, SetBuyCool and SetEventCool, and are read when
 * items are drawn or bought.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ILoveSoccer;

public class ILSPanelShop : ILSPanel
{
	public ILSCtrlItemShop m_pfItem;

	public ILSCtrlList m_ctrlView;
	
	public UIScrollView m_scrollMenu;

	public UISlider[] m_sliderVIP;
	public UILabel[] m_lblVIPLevel;
	public UILabel[] m_lblVIPLevelExp;

	public List<Transform> m_trmEventBanner;
	public UILabel m_lblEventCooltime;

	public Transform[] m_BottomMenu;

	public UILabel m_lblHonorPoint;

	protected CShopList m_cShopList;
	protected int m_iCurCategory;
	protected int m_iShopVIPLevel;
	protected CShopBuyCoolList m_cShopBuyCoolList;
	protected bool m_bIsGuide = false;

	private float m_fADCooltime;
	private int m_nADPlayCount;
	private int m_nADPlayLimitCount;

	bool bEventProgress = false;

	private int m_nSelectedIndex;

	private Coroutine m_coEventCool;

	/// <summary>
	/// Event banners and bottom menus start hidden; SetEventCool and OnClickTab turn them on later.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		for (int i = 0; i < m_trmEventBanner.Count; i++)
		{
			m_trmEventBanner[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < m_BottomMenu.Length; i++)
		{
			m_BottomMenu[i].gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// Reads a URL from the "url" string table, choosing the live key or the dev key by the build
	/// flag, and opens it.
	/// </summary>
	void OnClickWelvatixShopRecharge()
	{
		ILSSingleton<ILSAndroidManager>.inst.OpenWebSite(ILSSingleton<ILSDataManager>.inst.GetString("url",
		(ILSSingleton<ILSDataManager>.inst.Build_IsLiveServer) ? "welvatixShopCashLnik" : "welvatixShopCashDev"));
	}

	void OnClickWelvatixShopExchange()
	{
		ILSCtrlPopupWelvatixShopExchange popupWelvatixShopExchange = (ILSCtrlPopupWelvatixShopExchange)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWelvatixShopExchange);
		popupWelvatixShopExchange.SetPopupWelvatixShopExchange();
	}

	
	/// <summary>
	/// Clearing the guide flag makes the next opening of the panel fall back to tab 0 instead of a
	/// guided category.
	/// </summary>
	void OnDisable()
	{
		m_bIsGuide = false;
	}

	/// <summary>
	/// On the first update after init, the panel requests a fresh shop list and picks either the
	/// guided category or tab 0. The VIP bar is refreshed on every update.
	/// </summary>
	protected override void OnUpdatePanel()
	{
		if(m_bInit)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerShopList();

			if(m_bIsGuide)
			{
				this.OnClickTab(m_iCurCategory);
				// Toggle indices are one-based here, so category 2 selects toggle 3.
				ILSPanel.SetToggle(1, m_iCurCategory+1);
			}
			else
			{
				this.OnClickTab(0);
				ILSPanel.InitToggle();
			}

			m_bInit = false;
		}

		int shopVIP = (int)System.Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[23]);
		SetShopVIP(shopVIP);

		#region Tutorials
		m_scrollMenu.enabled = !ILSSingleton<ILSTutorialManager>.inst.IsProgress(eTutorialStage.Basic);
		#endregion Tutorials
	}

	/// <summary>
	/// Must be called before the panel becomes current, so that OnUpdatePanel sees m_bIsGuide and
	/// opens the given category.
	/// </summary>
	public void SetGuideEnter(int iCategory)
	{
		m_bIsGuide = true;
		m_iCurCategory = iCategory;

		ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Shop);
	}

	/// <summary>
	/// Finds the first VIP entry above level 0 whose required GP is at least nShopVIP. The level
	/// shown is one below that entry unless the GP matches exactly. For example, with levels
	/// needing 100 and 300 and nShopVIP=150, the level is 1, the label reads "(150/300)" and the
	/// slider is (150-100)/(300-100)=0.25. At 300 the level is 2 and the slider is 1.
	/// </summary>
	public void SetShopVIP(int nShopVIP)
	{
		// Defaults are used when no entry is reached: level 20 minus one, with the level-20
		// requirement as the target.
		int iLevel = 20;
		int iNeedGPOld = 0;
		int iNeedGP = ILSSingleton<ILSDataManager>.inst.GetShopVIP(20).iNeedGP;
        float fValue = 1.0f;
		bool bEqualFlag = false;

		List<sDataVIP> dataVIPList = new List<sDataVIP>();
		dataVIPList = ILSSingleton<ILSDataManager>.inst.GetShopVIPList();
		for (int i = 0; i < dataVIPList.Count; i++)
		{
			sDataVIP sVIP = dataVIPList[i];
			if (sVIP.iLevel == 0)
				continue;

			if (nShopVIP <= sVIP.iNeedGP)
			{
				if (nShopVIP == sVIP.iNeedGP)
					bEqualFlag = true;
				
				iLevel = sVIP.iLevel;
				iNeedGP = sVIP.iNeedGP;
				break;
			}

			iNeedGPOld = sVIP.iNeedGP;
		}
		
		m_iShopVIPLevel = iLevel;
		
		if(bEqualFlag == false)
			m_iShopVIPLevel = iLevel - 1;

		// Any value at or past the level-20 requirement pins the level at 20, whatever the loop
		// found.
		if(nShopVIP >= ILSSingleton<ILSDataManager>.inst.GetShopVIP(20).iNeedGP)
			m_iShopVIPLevel = 20;

		m_lblVIPLevel[1].text = string.Format("VIP [030303]Lv.[-]{0}", m_iShopVIPLevel);
		m_lblVIPLevelExp[1].text = string.Format("({0}/{1})", nShopVIP, iNeedGP);

		// The slider covers only the span between the previous level's requirement and the next
		// one's, and it is capped at 1.
		fValue = (float)(nShopVIP - iNeedGPOld) / (float)(iNeedGP - iNeedGPOld);
        if (fValue > 1.0f)
            fValue = 1.0f;

        m_sliderVIP[1].value = fValue;
	}

	/// <summary>
	/// Unity cannot start a coroutine on an inactive GameObject, so the list is dropped while the
	/// panel is hidden.
	/// </summary>
	public override void SetList(object list)
	{
		if(!this.gameObject.active)
			return;
		
		StartCoroutine(OnSetList((CShopList)list));
	}

	/// <summary>
	/// Only the first advertisement entry is read. A non-zero cooltime or a reached play limit
	/// later blocks item 11000 in OnClickPurchase.
	/// </summary>
	public void SetADsInfoList(CAdvertisementList cADsList)
	{
		m_fADCooltime = 0.0f;
		m_nADPlayCount = 0;
		m_nADPlayLimitCount = 0;

		m_fADCooltime = System.Convert.ToInt32(cADsList.cAdvertisement[0].param[1]);
		m_nADPlayCount = System.Convert.ToInt32(cADsList.cAdvertisement[0].param[2]);
		m_nADPlayLimitCount = System.Convert.ToInt32(cADsList.cAdvertisement[0].param[3]);
	}

	public void SetBuyCool(CShopBuyCoolList cShopBuyCoolList)
	{
		m_cShopBuyCoolList = cShopBuyCoolList;
	}

	/// <summary>
	/// A running countdown is stopped before a new one starts, so only one coroutine writes the
	/// label.
	/// </summary>
	public void SetEventCool(int remainSec)
	{
		if (remainSec > 0)
		{
			bEventProgress = true;
			for (int i = 0; i < m_trmEventBanner.Count; i++)
			{
				m_trmEventBanner[i].gameObject.SetActive(true);
			}

			if (m_coEventCool != null)
				StopCoroutine(m_coEventCool);
			m_coEventCool = StartCoroutine(StartEventCoolTime(remainSec));
		}
		else
		{
			bEventProgress = false;
			for (int i = 0; i < m_trmEventBanner.Count; i++)
			{
				m_trmEventBanner[i].gameObject.SetActive(false);
			}
			if (m_coEventCool != null)
			{
				StopCoroutine(m_coEventCool);
				m_coEventCool = null;
			}
		}
	}

	/// <summary>
	/// Counts down against Time.time and rebuilds the label every frame. For example, 90061 seconds
	/// splits into 1 day, 1 hour, 1 min and 1 sec and uses the day format. 125 seconds gives "2 min
	/// 5 sec" with the localized units.
	/// </summary>
	public IEnumerator StartEventCoolTime(int remainSec)
	{
		float cool = remainSec + Time.time;
		while (remainSec > 0 && cool > Time.time)
		{
			float remain = Math.Max(0, cool - Time.time);
			int day = (int)(remain / 86400.0f);
			remain = (int)(remain % 86400.0f);
			int hour = (int)(remain / 3600.0f);
			remain = (int)(remain % 3600.0f);
			int min = (int)(remain / 60.0f);
			int sec = (int)(remain % 60.0f);

			m_lblEventCooltime.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "period") + ": ";
			if (day == 0 && hour == 0)
			{
				m_lblEventCooltime.text += string.Format("{0}{1} {2}{3}", min,
				ILSSingleton<ILSDataManager>.inst.GetString("time", "min"),
				sec, ILSSingleton<ILSDataManager>.inst.GetString("time", "sec"));
			}
			else if (day == 0)
			{
				m_lblEventCooltime.text += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "hour"),
				hour, min);
			}
			else
			{
				m_lblEventCooltime.text += string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "day"),
				day, hour);
			}

			bEventProgress = true;
			yield return null;
		}

		// When time runs out, the banners hide and bEventProgress turns false. Items drawn later
		// in OnSetList then hide their GPEvent marker.
		for (int i = 0; i < m_trmEventBanner.Count; i++)
		{
			m_trmEventBanner[i].gameObject.SetActive(false);
		}

		bEventProgress = false;
		yield break;
	}
	
	/// <summary>
	/// Items missing from the item data (iID 0) are skipped. Existing list items are found by item
	/// index and reused, so a refresh does not duplicate them.
	/// </summary>
	public IEnumerator OnSetList(CShopList cShopList)
	{
		m_cShopList = cShopList;
		for(int i=0; i<m_cShopList.nCount; ++i)
		{
			int	iItemidx	= System.Convert.ToInt32(m_cShopList.cShop[i].param[0]);
			string	szName		= m_cShopList.cShop[i].param[3];

			int iSalesLimitCount = System.Convert.ToInt32(m_cShopList.cShop[i].param[6]);
			int iSalesCurrCount = System.Convert.ToInt32(m_cShopList.cShop[i].param[7]);
			// The item counts as buyable when its limit is 0 or still above the sold count. For
			// example, limit 3 with 3 sold gives false.
			bool bSalesLimitFlag = iSalesLimitCount == 0 || iSalesLimitCount > iSalesCurrCount ? true : false;


			sDataItem	sItem		= ILSSingleton<ILSDataManager>.inst.GetItem(iItemidx);
			if(sItem.iID == 0)
				continue;

			GameObject kObject	= m_ctrlView.GetListItem(iItemidx);
			if(kObject == null)
			{
				kObject				= m_ctrlView.AddItem(m_pfItem.gameObject);
				// The object name stores the item index; OnClickTab parses it for the VIP tab.
				kObject.name		= string.Format("{0}", iItemidx);
			}

			bool bIsCool = false;
			float fCool = 0.0f;
			if(sItem.iID == 11000) // 광고 지원 SP 포인트
			{
				bIsCool = true;
				fCool = m_fADCooltime;
			}

			// A matching buy-cooldown entry overrides the ad cooltime, and the last match in the
			// list wins. SetBuyCool must have run before this loop reads the list.
			for(int j=0; j<m_cShopBuyCoolList.nCount; ++j)
			{
				CShopBuyCool cShopBuyCool		= m_cShopBuyCoolList.cShopBuyCool[j];
				int	iShopItemIdx			= System.Convert.ToInt32(cShopBuyCool.param[0]);
				int	iRemainCool				= System.Convert.ToInt32(cShopBuyCool.param[1]);

				if(sItem.iID == iShopItemIdx)
				{
					bIsCool = true;
					fCool = iRemainCool;
				}
			}

			ILSCtrlItemShop	kItemShop	= kObject.GetComponent<ILSCtrlItemShop>();
			kItemShop.SetData(bIsCool, fCool, sItem, szName, bSalesLimitFlag);

			// SetEvent
			Transform EventObject = kItemShop.m_trmAttach.GetChild(0).Find("GPEvent");
			if (EventObject != null)
			{
				EventObject.gameObject.SetActive(bEventProgress ? true : false);
			}
		}

		// The current tab is reapplied so that new items follow the selected category.
		this.OnClickTab(m_iCurCategory);
		yield break;
	}

	/// <summary>
	/// Shows only the items of the tab's category. Tab 2 also requires the item's name minus 50000
	/// to be at or below the VIP level; for example, "50003" needs level 3.
	/// </summary>
	void OnClickTab(int tabIdx)
	{
		for(int i=0; i<m_ctrlView.GetChildCount(); ++i)
		{
			Transform t 				= m_ctrlView.GetChild(i);
			ILSCtrlItemShop kItemShop 	= t.gameObject.GetComponent<ILSCtrlItemShop>();
			int iCategory				= kItemShop.GetCategory();

			if(tabIdx != 2)
			{
				kItemShop.gameObject.SetActive(iCategory == tabIdx ? true : false);
			}
			else
			{
				int iShopVIP = System.Convert.ToInt32(kItemShop.gameObject.name) - 50000;			
				kItemShop.gameObject.SetActive(iCategory == tabIdx && iShopVIP <= m_iShopVIPLevel ? true : false);
			}
		}

		// The grid is arranged after the visibility changes so that hidden items leave no gaps.
		m_ctrlView.RefreshAllItem();

		m_iCurCategory = tabIdx;
		ILoveSoccer.ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);

		// 리뉴얼
		m_BottomMenu[1].gameObject.SetActive(tabIdx < 6 ? true : false);
		m_BottomMenu[2].gameObject.SetActive(tabIdx == 6 ? true : false);
	}

	/// <summary>
	/// Looks up the clicked item in the last shop list. Unknown indices do nothing, but the
	/// tutorial step after the loop runs in every case.
	/// </summary>
	void OnClickPurchase(int idx)
	{
		for(int i=0; i<m_cShopList.nCount; ++i)
		{	
			int iItemidx = System.Convert.ToInt32(m_cShopList.cShop[i].param[0]);
			int iSalesLimitCount = System.Convert.ToInt32(m_cShopList.cShop[i].param[6]);
			int iSalesCurrCount = System.Convert.ToInt32(m_cShopList.cShop[i].param[7]);
			bool bSalesLimitFlag = iSalesLimitCount == 0 || iSalesLimitCount > iSalesCurrCount ? true : false;
			
			if(iItemidx == idx)
			{
				string	szName		= m_cShopList.cShop[i].param[3];

				int iPurchaseCount = 1; // 구매 갯수

				// Saved so that OnSuccessBuy knows which item the server reply belongs to.
				m_nSelectedIndex = iItemidx;
				if(iItemidx == 11000) // 광고 지원 소모
				{
					// A non-zero cooltime blocks playing an ad. A limit of 0 places no cap on play
					// count.
					if(m_fADCooltime != 0.0f)
					{
						ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("adsNotReady"));
						break;
					}					
					if(m_nADPlayLimitCount > 0 && m_nADPlayCount >= m_nADPlayLimitCount)
					{
						ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("adsLimited"));
						break;
					}
				
					ILSSingleton<ILSAdsManager>.inst.GoAds(0);
				}
				else if(iItemidx == 10004) // 선수카드 상자
				{
					ILSSingleton<ILSWebServer>.inst.RequestWebServerBuyPlayerCard(idx, iPurchaseCount);
				}
				else if(iItemidx == 10005) // 장비 상자
				{
					ILSSingleton<ILSWebServer>.inst.RequestWebServerBuyEquipment(idx, iPurchaseCount);
				}
				else
				{
					ILSCtrlPopupShopDesc popup 		= (ILSCtrlPopupShopDesc)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupShopDesc);
					if(popup)
					{
						popup.SetPopup(idx, szName, iPurchaseCount, bSalesLimitFlag, bEventProgress);
					}
				}
				break;
			}
		}

		#region Tutorials
		ILSSingleton<ILSTutorialManager>.inst.AddStep();
		#endregion Tutorials
	}

	/// <summary>
	/// Shows the items granted by an ad reward in the event box popup.
	/// </summary>
	public void OnSuccessAdsReward(CReceiveItemList cReceiveItemList)
	{
		ILSCtrlPopupEventBox popup = (ILSCtrlPopupEventBox)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEventBox3D);
		popup.SetPopup(cReceiveItemList);
	}
	
	/// <summary>
	/// Chooses the reply handling by the selected item's key type, and casts kObject to the type
	/// that reply carries. Box purchases and item 40011 request a new shop list so that counts and
	/// limits update. The two box cases also force the loading screen closed.
	/// </summary>
	public void OnSuccessBuy(int iResult, object kObject=null)
	{
		sDataItem sItem = ILSSingleton<ILSDataManager>.inst.GetItem(m_nSelectedIndex);

		if(sItem.iID == 0)
			return;
		
		if(sItem.szKeyType == "card") // 선수카드 상자
		{
			CPlayerList cPlayerList = (CPlayerList)kObject;
			
			ILSCtrlPopupCardGet popup 		= (ILSCtrlPopupCardGet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupCardGet);
			popup.SetPopup(cPlayerList);
			if(sItem.iID == 10004) // 선수카드 상자
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerShopList();

				ILSCtrlLoading loading = (ILSCtrlLoading)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.Loading);
				loading.LoadingCloseForce();
			}
		}
		else if(sItem.szKeyType == "equip") // 장비 상자
		{
			CCabinetList cCabinetList = (CCabinetList)kObject;
			
			ILSCtrlPopupEquipGet popup 		= (ILSCtrlPopupEquipGet)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEquipGet);
			popup.SetPopup(cCabinetList);
			if(sItem.iID == 10005) // 장비 상자
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerShopList();
	
				ILSCtrlLoading loading = (ILSCtrlLoading)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.Loading);
				loading.LoadingCloseForce();
			}
		}
		else if(sItem.szKeyType == "SP") // SP 재화
		{			
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(
			ILSSingleton<ILSDataManager>.inst.GetClientMessage("purchase"),
			ILSSingleton<ILSDataManager>.inst.GetString("item", sItem.szKeyName)));
		}
		else if(sItem.szKeyType == "GP") // GP 재화
		{			
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(
			ILSSingleton<ILSDataManager>.inst.GetClientMessage("purchase"),
			ILSSingleton<ILSDataManager>.inst.GetString("item", sItem.szKeyName)));
		}
		else if(sItem.szKeyType == "TrophyExchange")
		{
			// 발생 보상을 보여줌.
			CReceiveItemList receiveItemList = (CReceiveItemList)kObject;
			ILSCtrlPopupEventBox popup = (ILSCtrlPopupEventBox)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupEventBox3D);
			popup.SetPopup(receiveItemList);
		}
		else // 일반 구매
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(
			ILSSingleton<ILSDataManager>.inst.GetClientMessage("purchase"),
			ILSSingleton<ILSDataManager>.inst.GetString("item", sItem.szKeyName)));

			if(sItem.iID == 40011)
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerShopList();
			}
		}
	}

	/// <summary>
	/// Refreshes every frame while on tab 6; the n0 format adds group separators, so 12345 reads
	/// "12,345".
	/// </summary>
	protected override void Update()
	{
		base.Update();
		if(m_iCurCategory == 6) // 구단 탭 일 때
		{
			m_lblHonorPoint.text = string.Format("{1} : {0:n0} HP", ILSSingleton<ILSClubManager>.inst.GetHP(), ILSSingleton<ILSDataManager>.inst.GetString("item", "honerPoint"));
		}
	}

	/// <summary>
	/// Opens the VIP popup with the level last computed by SetShopVIP.
	/// </summary>
	void OnClickVIP()
	{
		ILSCtrlPopupVIP popup = (ILSCtrlPopupVIP)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupVIP);
		popup.SetPopup(m_iShopVIPLevel);	
	}
}
