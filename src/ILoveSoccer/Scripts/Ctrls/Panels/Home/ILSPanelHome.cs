using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ILoveSoccer;

public class ILSPanelHome : ILSPanel
{
	public ILSCtrlLevel m_ctrlLevel 							= null;
	public ILSCtrlMenu m_ctrlMenu 								= null;
	public ILSCtrlContextMenu m_ctrlContext 					= null;

	public ILSCtrlDisplayDSLeagueInfo m_ctrlDSLeague			= null;
	public ILSCtrlDisplayWorldRankingInfo m_ctrlRanking			= null;
	public ILSCtrlDisplayInfinityInfo m_ctrlInfinity			= null;
	public ILSCtrlDisplayTournamentInfo m_ctrlTournament		= null;
	public ILSCtrlHomeListItem m_ctrlHomeItemList				= null;


	public Transform m_trmMatchEventEmblem 						= null;


	private bool m_bFirstLogin 									= true;
	private bool m_bRepair										= true;
	private bool m_bOnetime 									= true;

	protected float m_lastUpdate 								= 0;

	private bool m_bReviewAlarm 								= false;

	bool m_bShowADs												= false;

	private bool bFirstUpdate									= false;

	private bool m_bInitEvent = false;

	public ILSPanelHome() : base() {}

    public override void EnableControl(bool bEnable)
    {
    	m_ctrlLevel.gameObject.SetActive(bEnable);
    	m_ctrlMenu.gameObject.SetActive(bEnable);
		m_ctrlHomeItemList.SetUsingItem();
		m_ctrlHomeItemList.SetEventInfo();
    }

	public void SetEventBuffInfoList(CBuffEventInfoList cBuffEventInfoList)
	{
		m_ctrlHomeItemList.SetEventBuffInfo(cBuffEventInfoList);
	}

	public void SetAssosiationBuffInfoList()
	{
		m_ctrlHomeItemList.SetAssosiationBuffInfo();
	}

	///< /////////////////////////////////////////////////////////////////////////////////
	///< override
	///< /////////////////////////////////////////////////////////////////////////////////
	protected override void OnUpdatePanel()
	{
		if(m_bInit != false)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerHomeInfo();
			ILSSingleton<ILSWebServer>.inst.RequestWebServerBuffEventList();
			ILSSingleton<ILSWebServer>.inst.RequestWebServerEventMatchCool();

			if(System.Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[10]) != 0)
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerAssociationBuildingInfo();
			}
			ILSSingleton<ILSWebServer>.inst.RequestWebServerMyClubAlarm();
			m_lastUpdate 						= 0;
			m_bInit 							= false;

			StartCoroutine(ILSSingleton<ILSDataManager>.inst.StartTourNotice());
		}

		if(ILSSingleton<ILSDataManager>.inst.IsExistMatchFile())
		{
			ILSSingleton<ILSCtrlManager>.inst.ActivePopup(10, gameObject, ePopupType.Warning, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("matchRecovery"), ILSSingleton<ILSDataManager>.inst.GetString("msg", "confirm"));
		}

		if(m_bRepair == true)
		{
			#if UNITY_ANDROID
			ILSSingleton<ILSAndroidManager>.inst.BuyGPRepair();
			#endif
			m_bRepair = false;

		}

		bFirstUpdate = true;
	}

	public IEnumerator BeginPopupCheck()
	{
		if(ILSSingleton<ILSTutorialManager>.inst.StartTutorial() == false 
			&& ILSSingleton<ILSTutorialManager>.inst.IsProgress(eTutorialStage.Basic) == false)
		{
			var ctrlDailyCheck		 		= (ILSCtrlPopupDailyCheck)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDailyCheck);
			while(ILSSingleton<ILSClubManager>.inst.IsDailyReward() || ctrlDailyCheck.gameObject.activeInHierarchy)
			{
				if(ctrlDailyCheck.gameObject.activeInHierarchy == false)
				{
					int iCnt = ILSSingleton<ILSClubManager>.inst.GetDailyCount();
					ctrlDailyCheck.SetPopup(false, iCnt);
				}
				yield return null;
			}


			var ctrlDreamLeague 	 		= (ILSCtrlPopupDSLeagueResult)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupDSLeagueResult);
			while((cDreamLeagueNewSeason != null && iDreamLeagueNewSeasonType == 0) || ctrlDreamLeague.gameObject.activeInHierarchy)
			{
				if(ctrlDreamLeague.gameObject.activeInHierarchy == false)
				{
					ctrlDreamLeague.SetPopup(cDreamLeagueNewSeason, 0);
					cDreamLeagueNewSeason 		= null;
				}
				yield return null;
			}

			var ctrlWorldRankingR 	 		= (ILSCtrlPopupWorldRankingResult)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLeagueResult);
			while((cWorldRankingNewSeason != null && iWorldRankingNewSeasonType == 0) || ctrlWorldRankingR.gameObject.activeInHierarchy)
			{
				if(ctrlWorldRankingR.gameObject.activeInHierarchy == false)
				{
					ctrlWorldRankingR.SetPopup(cWorldRankingNewSeason, 0);
					cWorldRankingNewSeason 	= null;
				}
				yield return null;
			}

			var ctrlChallenge 	 		= (ILSCtrlPopupInfinityResult)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupInfinityResult);
			while((cChallengeNewSeason != null && iChallengeNewSeasonType == 0) || ctrlChallenge.gameObject.activeInHierarchy)
			{
				if(ctrlChallenge.gameObject.activeInHierarchy == false)
				{
					ctrlChallenge.SetPopup(cChallengeNewSeason, 0);
					cChallengeNewSeason			= null;
				}
				yield return null;
			}


			if(m_bFirstLogin == true)
			{
				var ctrl = (ILSCtrlWebView)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupWebView);
				if(ctrl)
				{
					ctrl.OpenWebView(eWebViewType.Event, 1);
				}

				yield return new WaitUntil(delegate
				{
					return !ctrl.gameObject.activeSelf;
				});
			}

			while(m_bReviewAlarm == true || ILSSingleton<ILSCtrlManager>.inst.IsActivePopup())
			{
				if(ILSSingleton<ILSCtrlManager>.inst.IsActivePopup() == false)
				{
					ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("review"));
					m_bReviewAlarm = false;
				}
				yield return null;
			}


			m_bFirstLogin = false;
		}

		///< Emblem, Uniform New
		if(ILSSingleton<ILSEmblemManager>.inst.CheckCurrentRelease() == true)
			m_ctrlHomeItemList.AddNotices("newEmblem", 0);

		if(ILSSingleton<ILSUniformManager>.inst.CheckCurrentRelease() == true)
			m_ctrlHomeItemList.AddNotices("newUniform", 0);

		yield return StartCoroutine(ILSSingleton<ILSIllustratedManager>.inst.CheckCurrentEnable());
		if(ILSSingleton<ILSIllustratedManager>.inst.m_bEnable == true)
			m_ctrlHomeItemList.AddNotices("newRegister", 3);
		else
			m_ctrlHomeItemList.RemoveNotices("newRegister");


		if(m_bOnetime == true)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerLastSeasonRankInfo(ILSSingleton<ILSClubManager>.inst.GetMyClubID());
			m_bOnetime = false;
		}

		for(int i = 1; i <= 3; ++i)
		{
			int	iCool = ILSSingleton<ILSClubManager>.inst.GetClubSocialCool((eILSClubSocial)i);
			int iSucc = ILSSingleton<ILSClubManager>.inst.GetClubSocialSuccess((eILSClubSocial)i);

			if(iCool == 0 && iSucc == 1) {
				m_ctrlHomeItemList.AddNotices("compUpgrade", 0);
				break;
			}

		}



		while(true)
		{
			m_lastUpdate += Time.deltaTime;
			if(m_lastUpdate > 15.0f)
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerMyClubAlarm();
				m_lastUpdate = 0;
			}
			yield return null;
		}

	}

	public void SetMatchInfo(CHomeDreamLeagueInfo cHomeDreamLeagueInfo, CHomeWorldRankingInfo cHomeRankingInfo, CHomeChallengeInfo cHomeChallengeInfo, CHomeTournamentInfoList cHomeTournamentInfoList)
	{
		m_ctrlDSLeague.SetData(cHomeDreamLeagueInfo);
		m_ctrlRanking.SetData(cHomeRankingInfo);
		m_ctrlInfinity.SetData(cHomeChallengeInfo);
		m_ctrlTournament.SetData(cHomeTournamentInfoList);
	}

	public void UpdateAlarm()
	{
		var newEmblem 						= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[1];
		var	newUniform						= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[3];
		var	newFreeStore					= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[4];
		var	newRewarding					= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[5];
		var	newAD							= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[7];
		var	newWorldRanking					= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[8];
		var	newDreamLeague					= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[9];
		var	newChallenge					= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[10];
		var	newReviewAlarm					= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[11];

		var	newNotice						= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[2];
		var	newPopup						= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[6];

		m_ctrlContext.m_sprNewAlarm[0].gameObject.SetActive(System.Convert.ToInt32(newEmblem) == 1 || System.Convert.ToInt32(newNotice) == 1 ? true : false);
		m_ctrlContext.m_sprNewAlarm[1].gameObject.SetActive(System.Convert.ToInt32(newUniform) == 1 ? true : false);
		m_ctrlContext.m_sprNewAlarm[2].gameObject.SetActive(System.Convert.ToInt32(newFreeStore) == 1 ? true : false);
		m_ctrlContext.m_sprNewAlarm[3].gameObject.SetActive(System.Convert.ToInt32(newAD) == 1 ? true : false);

		int New = System.Convert.ToInt32(newRewarding);
		if(m_bShowADs == true) New = 1;

		m_ctrlContext.m_sprNewAlarm[4].gameObject.SetActive(New == 1 ? true : false);
		m_ctrlContext.m_sprNewAlarm[5].gameObject.SetActive(System.Convert.ToInt32(newPopup) == 1 ? true : false);

		if(System.Convert.ToInt32(newWorldRanking) == 1)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerWorldRankingNewSeasonAlarm();
		}
		if(System.Convert.ToInt32(newDreamLeague) == 1)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerDreamLeagueNewSeasonAlarm();
		}
		if(System.Convert.ToInt32(newChallenge) == 1)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerChallengeNewSeasonAlarm();
		}
		m_bReviewAlarm 						= System.Convert.ToInt32(newReviewAlarm) == 1 ? true : false;

		if(m_bInitEvent == false)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerEventInfo();
			ILSSingleton<ILSWebServer>.inst.RequestWebServerBingoInfo();
			m_bInitEvent = true;
		}

		var	tutorial						= ILSSingleton<ILSClubManager>.inst.m_cMyAlram.param[0];
		if(System.Convert.ToInt32(tutorial) == 0)
		{
			ILSSingleton<ILSTutorialManager>.inst.MarkAllClear();
		}


		if(bFirstUpdate == true)
		{
			StopCoroutine("BeginPopupCheck");
			StartCoroutine("BeginPopupCheck");

			bFirstUpdate = false;
		}
	}

	public void UpdateEventMatchCool(CEventMatchCool info)
	{
		var	arcadeEvent					= System.Convert.ToInt32(info.param[0]);
		var	matchEvent					= System.Convert.ToInt32(info.param[1]);

		ILSPanelMatch.arcadeCool 		= arcadeEvent;
		ILSPanelMatch.amatchCool 		= matchEvent;

		m_trmMatchEventEmblem.gameObject.SetActive((arcadeEvent == 0 && matchEvent == 0) ? false : true);
	}

	void OnPopupOK(int handle)
	{
		if(handle == 0)
		{
			ILSSingleton<ILSWebServer>.inst.RequestWebServerReviewAlarm();

			ILSGlobal.GoMarket();
			m_bReviewAlarm = false;
		}
		else if(handle == 10)
		{
			ILSSingleton<ILSDataManager>.inst.LoadCurrentMatchFile();
			ILSSingleton<ILSDataManager>.inst.DeleteCurrentMatchFile();
		}
	}

	void OnPopupCancel(int handle)
	{
		if(handle == 0)
		{
			ILSSingleton<ILSClubManager>.inst.UpdateMyAlarm(eILSMSGMyClubAlarm.Review);
			m_bReviewAlarm = false;
		}
	}

	void OnClickOpenCafe()
	{
		ILSGlobal.GoCummunity();
	}

	void OnClickGPGS()
	{
	}

	void OnClickKakaoInvite()
	{
		var panelFriend				= (ILSPanelFriend)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Friend);
		if(panelFriend)
			panelFriend.SetGuideEnter(3);

	}

	void OnClickBGM()
	{
		ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.OnShuffleBGM(eILSBGM.RANDOM);
	}


	public static CWorldRankingNewSeason cWorldRankingNewSeason = null;
	public static int iWorldRankingNewSeasonType = 0;

	public static CDreamLeagueNewSeason cDreamLeagueNewSeason	= null;
	public static int iDreamLeagueNewSeasonType = 0;

	public static CChallengeNewSeason cChallengeNewSeason 	= null;
	public static int iChallengeNewSeasonType = 0;
	


	public void OnClickMatchInfo(int idx)
	{
		if(idx == 0)
		{
			if(ILSSingleton<ILSClubManager>.inst.IsDreamLeagueNotYet())
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(64));
				return;
			}

			ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchDreamLeague);
		}
		else if(idx == 1)
		{
			var	BLock						= ILSSingleton<ILSClubManager>.inst.GetClubLevel() < 5 ? true : false;
			if(BLock)
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("limitLv"), 5));
				return;
			}

			ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchWorldRaking);
		}
		else if(idx == 2)
		{
			var	BLock						= ILSSingleton<ILSClubManager>.inst.GetClubLevel() < 20 ? true : false;
			if(BLock)
			{
				ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("limitLv"), 20));
				return;
			}

			ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchChallenge);
		}
		else if(idx == 3)
		{
			ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchTournament);
		}

	}

	public void OnAdsList(CAdvertisementList cADsList)
	{
		m_bShowADs 							= true;

		float time 							= 0;
		int	 parTime						= 0;
		int	priter							= 0;

		time								= System.Convert.ToInt32(cADsList.cAdvertisement[0].param[1]);
		parTime 							= System.Convert.ToInt32(cADsList.cAdvertisement[0].param[2]);
		priter 								= System.Convert.ToInt32(cADsList.cAdvertisement[0].param[3]);
		if(time != 0)
		{
			m_bShowADs 						= false;
		}
		if(priter > 0 && parTime >= priter)
		{
			m_bShowADs 						= false;
		}
	}
}
