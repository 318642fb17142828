/*
 * Match result popup with two pages and a chain of server requests. SetPopup hides the Live panel,
 * resets the pages, buttons and reply flags, starts SendResult and builds page 1 from the local
 * match state. SendResult saves the match file and sends four requests one after another, each
 * waiting for the flag that its OnSetMatch* callback sets. Page 2 reads the club info, player list
 * and exp values stored by those callbacks, and only then replaces the club manager's data.
 * OnClickConfirm deletes the match file. On a win it reports arcade missions and waits for the
 * reward list before switching to the LiveReward panel; otherwise it ends live mode. Score and
 * stat arrays use index 1 for the player's own team and index 0 for the opponent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 오프라인 경기 결과 CtrlPopup.
/// <para>CtrlPopupLiveResult</para>
/// </summary>
public class ILSCtrlPopupLiveResult : ILSCtrl 
{
	public UISprite m_sprWinner;
	public UILabel m_lblScore;
	public ILSCtrlEmblem[] m_ctrlEmblem;
	public UILabel[] m_lblTeamName;
	public ILSCtrlStatisticSlider[] m_resulBar;
	public Transform[] m_trmPage;
	public ILSCtrlField m_ctrlField;

	public UILabel m_lblClubLevel;
	public UILabel m_lblClubExp;
	public ILSCtrlAbiltySlider m_ctrlSliderClub;

	/// <summary>
	/// One flag per page, so each page's content is built only once per SetPopup.
	/// </summary>
	private bool[] m_bSetPage;
	private int curPage = 0;
	
	public GameObject[] m_btnButtons;
	public Transform[] m_buttonRoot;
	
	private CClubInfo m_newClubInfo;
	private CPlayerList m_newPlayerList;
	private CMatchExp m_cMatchExp;
	
	private bool bSuccessMatchResult;
	private bool bSuccessRewardListResult;
	private bool bSuccessClubExpResult;
	private bool bSuccessPlayerExpResult;
	/// <summary>
	/// Set by OnSetMatchResult and passed to the club exp, player exp and reward list requests.
	/// </summary>
	private int nMatchResultTime = 0;
	
	/// <summary>
	/// These record arrays are rebuilt only when type is 0; for any other type they keep whatever
	/// they held before.
	/// </summary>
	public int	nRecordCount;
	public int[] listRecordPlayerID;
	public int[] listRecordGoal;
	public int[] listRecordAssist;
	
	private void Awake()
	{
		// Sized to match m_trmPage, which is indexed by the same page number.
		m_bSetPage = new bool[m_trmPage.Length];
	}

	public void SetPopup(int type)
	{
		gameObject.SetActive(true);
		
		for(int i=0; i<m_buttonRoot.Length; i++)
		{		
			// Only the button root whose index equals type is shown; for example, type 1 shows
			// root 1.
			m_buttonRoot[i].gameObject.SetActive(type == i? true : false);
		}
		
		ILSPanelManager panel = ILSSingleton<ILSPanelManager>.inst;
		panel.GetPanel(eILSPanel.Live).gameObject.SetActive(false);
		
		m_sprWinner.gameObject.SetActive(false);
		for( int i=0; i<m_trmPage.Length; i++)
		{			
			m_trmPage[i].gameObject.SetActive(false);
			m_bSetPage[i] = false;
		}
		for( int i=0; i<m_btnButtons.Length; i++)
		{				
			m_btnButtons[i].gameObject.SetActive(false);
		}
		
		bSuccessMatchResult = false;
		bSuccessRewardListResult = false;
		bSuccessClubExpResult = false;
		bSuccessPlayerExpResult = false;
		
		nMatchResultTime = 0;
		// Page 1 is built right after the coroutine starts, because it needs only local match
		// state and no server reply.
		StartCoroutine(SendResult(type));
		
		SetPage1();
	}

	IEnumerator SendResult(int type)
	{	
		if(type == 0)
		{
			nRecordCount = 0;
			// The first pass counts own-team (team 0) players who played, and the second pass
			// fills arrays of exactly that size in the same order.
			for(int i=0; i<ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel.Count; i++)
			{
				ILSLivePlayer cPlayer = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[i] as ILSLivePlayer;
				if(cPlayer.m_bIsPlayed && cPlayer.m_iTeam == 0)
				{
					nRecordCount++;
				}
			}
			
			listRecordPlayerID = new int[nRecordCount];
			listRecordGoal = new int[nRecordCount];
			listRecordAssist = new int[nRecordCount];
			
			int nCheckCount = 0;
			for(int i=0; i<ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel.Count; i++)
			{
				ILSLivePlayer cPlayer = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[i];


				if(cPlayer.m_bIsPlayed && cPlayer.m_iTeam == 0)
				{
					listRecordPlayerID[nCheckCount] = cPlayer.m_iPlayerID;
					listRecordGoal[nCheckCount] = cPlayer.m_iGoals;
					listRecordAssist[nCheckCount] = cPlayer.m_iAssists;
					nCheckCount++;
				}
			}
		}
		
		// The match file is written before any request is sent.
		ILSSingleton<ILSDataManager>.inst.WriteCurrentMatchFile(nRecordCount, ref listRecordPlayerID, ref listRecordGoal, ref listRecordAssist, ref ILSLiveState.m_State);
		
		// 이 방식을 사용하더라도 수정하지 말것_20121218
		ILSSingleton<ILSWebServer>.inst.RequestWebServerMatchResult(
				ILSLiveTeam.m_OpponentTeam.eMatchType, ILSLiveTeam.m_OpponentTeam.iClubID
				,  ILSLiveState.m_State.iScore[1], ILSLiveState.m_State.iScore[0]
				, nRecordCount, listRecordPlayerID, listRecordGoal, listRecordAssist);
		
		while(!bSuccessMatchResult) yield return null;
		// Each request goes out only after the previous reply's flag is set; the loops check once
		// per frame and keep waiting for as long as a reply is missing.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerMatchResultClubExp(
				ILSLiveTeam.m_OpponentTeam.eMatchType, ILSLiveTeam.m_OpponentTeam.iClubID
				, ILSLiveState.m_State.iScore[1], ILSLiveState.m_State.iScore[0], nMatchResultTime);
		
		while(!bSuccessClubExpResult) yield return null;
		ILSSingleton<ILSWebServer>.inst.RequestWebServerMatchResultPlayerExp(
				ILSLiveTeam.m_OpponentTeam.eMatchType, ILSLiveTeam.m_OpponentTeam.iClubID
				, ILSLiveState.m_State.iScore[1], ILSLiveState.m_State.iScore[0], nMatchResultTime);
		
		while(!bSuccessPlayerExpResult) yield return null;
		ILSSingleton<ILSWebServer>.inst.RequestWebServerMatchResultRewardList(
				ILSLiveTeam.m_OpponentTeam.eMatchType, ILSLiveTeam.m_OpponentTeam.iClubID
				, ILSLiveState.m_State.iScore[1], ILSLiveState.m_State.iScore[0], nMatchResultTime);
		
		while(!bSuccessRewardListResult) yield return null;
	
		// Button 1 opens page 2 (see OnClickNext); it is shown only after all four replies, so
		// page 2 never reads missing data.
		m_btnButtons[(int)1].gameObject.SetActive(true);		
	}
	
	public void OnSetMatchResult(int nParam)
	{
		nMatchResultTime = nParam;
		bSuccessMatchResult = true;
	}
	
	public void OnSetMatchRewardList()
	{
		bSuccessRewardListResult = true;	
	}
	
	public void OnSetMatchClubExp(CClubInfo newClubInfo, CMatchExp cMatchExp)
	{		
		// 패킷 받자마자 값 덮어씌우지 말 것
		// newClubInfo 원본 보존
		
		m_newClubInfo = newClubInfo;
		
		// m_cMatchExp is created here, so this reply must come before the player exp reply, which
		// writes into it; SendResult's order ensures this.
		m_cMatchExp = cMatchExp;
		bSuccessClubExpResult = true;
	}
	
	public void OnSetMatchPlayerExp(CPlayerList newPlayerList, CMatchExp cMatchExp)
	{		
		// 패킷 받자마자 값 덮어씌우지 말 것
		// m_newPlayerList 원본 보존
		
		m_newPlayerList = newPlayerList;
		// Only param[1] (player exp) is copied, so param[0] from the club exp reply is kept.
		m_cMatchExp.param[1] = cMatchExp.param[1];
		bSuccessPlayerExpResult = true;
	}
	
	private void SetPage1()
	{
		// The page is shown on every call, but its content is filled only the first time.
		m_trmPage[0].gameObject.SetActive(true);

		if(m_bSetPage[0])
		{
			return;
		}
		m_bSetPage[0] = true;

		m_ctrlEmblem[0].SetEmblem(ILSSingleton<ILSClubManager>.inst.GetTeamEmblem());
		if(ILSLiveTeam.m_OpponentTeam.eMatchType == eILSMatchType.AMatch)
		{
			// AMatch opponents get their emblem from their club id as a string; other opponents
			// use their emblem value.
			m_ctrlEmblem[1].SetEmblemOther(eEmblemPart.BG, string.Format("{0}", ILSLiveTeam.m_OpponentTeam.iClubID), true);
		}
		else
		{
			m_ctrlEmblem[1].SetEmblem(ILSLiveTeam.m_OpponentTeam.iEmblem);
		}

		m_lblTeamName[0].text = ILSSingleton<ILSClubManager>.inst.GetClubName();
		m_lblTeamName[1].text = ILSLiveTeam.m_OpponentTeam.szName;

		// The own score comes first, for example "2:1" for a 2–1 win.
		m_lblScore.text = string.Format("{0}:{1}", ILSLiveState.m_State.iScore[1], ILSLiveState.m_State.iScore[0]);			

		//          나/ 상대
		m_resulBar[0].SetReaultStatistic(ILSLiveState.m_State.iShootCount[1], ILSLiveState.m_State.iShootCount[0], false);
		m_resulBar[1].SetReaultStatistic(ILSLiveState.m_State.iShootOnTarget[1], ILSLiveState.m_State.iShootOnTarget[0], false);
		// Own possession is shown plus one; IsMissionClear adds the same one.
		m_resulBar[2].SetReaultStatistic(ILSLiveState.m_State.iPossetion[1]+1, ILSLiveState.m_State.iPossetion[0], true);
		m_resulBar[3].SetReaultStatistic(ILSLiveState.m_State.iPassRate[1], ILSLiveState.m_State.iPassRate[0], true);
		m_resulBar[4].SetReaultStatistic(ILSLiveState.m_State.iTacklesRate[1], ILSLiveState.m_State.iTacklesRate[0], false);
		m_resulBar[5].SetReaultStatistic(ILSLiveState.m_State.iIntercepting[1], ILSLiveState.m_State.iIntercepting[0], false);
		m_resulBar[6].SetReaultStatistic(ILSLiveState.m_State.iFoulCount[1], ILSLiveState.m_State.iFoulCount[0], false);
		m_resulBar[7].SetReaultStatistic(ILSLiveState.m_State.iCornerKicks[1], ILSLiveState.m_State.iCornerKicks[0], false);
		m_resulBar[8].SetReaultStatistic(ILSLiveState.m_State.iFreeKicks[1], ILSLiveState.m_State.iFreeKicks[0], false);
		m_resulBar[9].SetReaultStatistic(ILSLiveState.m_State.iPenaltyKicks[1], ILSLiveState.m_State.iPenaltyKicks[0], false);


		// The pass and tackle bars get their labels rewritten as rate plus counts, mirrored for
		// the opponent; for example, 8 of 10 passes at 80 reads "80% (8/10)".
		m_resulBar[3].m_lblStats[0].text = string.Format("{2}% ({0}/{1})", ILSLiveState.m_State.iPassSuccess[1], ILSLiveState.m_State.iPassAll[1], ILSLiveState.m_State.iPassRate[1]);
		m_resulBar[3].m_lblStats[1].text = string.Format("({0}/{1}) {2}%", ILSLiveState.m_State.iPassSuccess[0], ILSLiveState.m_State.iPassAll[0], ILSLiveState.m_State.iPassRate[0]);
		m_resulBar[4].m_lblStats[0].text = string.Format("{2}% ({0}/{1})", ILSLiveState.m_State.iTacklesSuccess[1], ILSLiveState.m_State.iTacklesAll[1], ILSLiveState.m_State.iTacklesRate[1]);
		m_resulBar[4].m_lblStats[1].text = string.Format("({0}/{1}) {2}%", ILSLiveState.m_State.iTacklesSuccess[0], ILSLiveState.m_State.iTacklesAll[0], ILSLiveState.m_State.iTacklesRate[0]);

		// A draw takes the defeat branch, so no winner sprite is shown and the Defeat BGM plays.
		if(ILSLiveState.m_State.iScore[1] > ILSLiveState.m_State.iScore[0])
		{
			m_sprWinner.gameObject.SetActive(true);
			
			ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.UpdateBGM(ILoveSoccer.eILSBGM.Victory);
		}
		else
		{
			ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.UpdateBGM(ILoveSoccer.eILSBGM.Defeat);
		}

		if(ILSSingleton<ILSLiveManager>.inst.IsAutoEnable())
		{
			StartCoroutine(BeginAutoProcess()); 
		}
	}

	/// <summary>
	/// In auto mode: wait 3 seconds, wait for the club exp, player exp and reward replies, press
	/// Next, wait 3 more seconds, then press Confirm. Turning auto off during either timed wait
	/// stops the sequence.
	/// </summary>
	IEnumerator BeginAutoProcess()
	{
		float fTime = 0f;
		
		while(fTime < 3.0f)
		{	
			if(!ILSSingleton<ILSLiveManager>.inst.IsAutoEnable())
			{
				yield break;
			}
			fTime += Time.deltaTime;
			yield return null;
		}
		while(!bSuccessClubExpResult || !bSuccessPlayerExpResult || !bSuccessRewardListResult)
		yield return null;
		
		OnClickNext();
		fTime = 0f;
		while(fTime < 3.0f)
		{	
			if(!ILSSingleton<ILSLiveManager>.inst.IsAutoEnable())
			{
				yield break;
			}
			fTime += Time.deltaTime;
			yield return null;
		}
		
		OnClickConfirm();
	}
	
	private void SetPage2()
	{
		m_trmPage[1].gameObject.SetActive(true);
		
		// Button visibility matches OnClickNext: buttons 0 and 2 are shown and button 1 is hidden.
		m_btnButtons[(int)0].gameObject.SetActive(true);		
		m_btnButtons[(int)1].gameObject.SetActive(false);
		m_btnButtons[(int)2].gameObject.SetActive(true);

		if(m_bSetPage[1])
		{
			return;
		}
		m_bSetPage[1] = true;
		
		// The previous values must be read from the club manager before ReplaceMyClub at the end
		// of this method.
		int iClubLevelPre = ILSSingleton<ILSClubManager>.inst.GetClubLevel();
		int iClubExpPre = ILSSingleton<ILSClubManager>.inst.GetClubLevelExp();
		int iClubLevel = System.Convert.ToInt32(m_newClubInfo.param[8]);
		int iClubExp = System.Convert.ToInt32(m_newClubInfo.param[9]);
		// When the new exp equals the old exp, the club is treated as max level: the gain is 0 and
		// "MAX" is shown.
		bool bMaxLevel = (iClubExp - iClubExpPre == 0) ? true : false;
		
		// param[0] of the match exp reply is the club exp gained.
		int iLackOfExp = bMaxLevel ? 0 : System.Convert.ToInt32(m_cMatchExp.param[0]);
		
		bool bIsLevelUp = (iClubLevelPre < iClubLevel) ? true : false;
		
		int iNextExp = 0;
		if( !bIsLevelUp )
		{   
			iNextExp = ILSSingleton<ILSDataManager>.inst.GetClubLevel(iClubLevelPre).iEXP;			
			m_ctrlSliderClub.SetValue(iClubExpPre, iLackOfExp, iNextExp, true);
		}
		else
		{			
			int iNextExpPre = ILSSingleton<ILSDataManager>.inst.GetClubLevel(iClubLevelPre).iEXP;
			iNextExp = ILSSingleton<ILSDataManager>.inst.GetClubLevel(iClubLevel).iEXP;
			
			// On level-up the slider restarts from 0 with the gain minus the part that filled the
			// old level. For example, an old need of 100 with 80 held and 50 gained uses 20,
			// leaving 30.
			int iAddExp = iNextExpPre - iClubExpPre;
			int tmpLackExp = iLackOfExp - iAddExp;
			m_ctrlSliderClub.SetValue(0, tmpLackExp, iNextExp, true);
			
			// The level-up popup is filled here, while the club manager still returns the old
			// level.
			ILSCtrlPopupLevelup msgLevelup = (ILSCtrlPopupLevelup)(object)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLevelup);
			if(msgLevelup)
			{
				msgLevelup.SetPopup(m_newClubInfo);
			}
		}
		
		// Level
		m_lblClubLevel.text = string.Format("[030303]Lv.[-]{0}", iClubLevel);
		
		// 보유
		if(bMaxLevel)
		{
			m_lblClubExp.text = "MAX";
		}
		else
		{
			m_lblClubExp.text = string.Format("[00ff00]{0}[-]/{1} [00ff00]{2}EXP[-]", iClubExp, iNextExp, iLackOfExp);
		}

		m_ctrlField.DeleteAllItem();
		CClubInfo cMyClubInfo = ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo;
		
		for (int i = 0; i < ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.listMyPlayer.Count; i++)
		{
			CPlayer cPlayer = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.listMyPlayer[i];
			int iPlayerID = System.Convert.ToInt32(cPlayer.param[0]);
			// param[14] is the slot position; values of 999 or more are skipped and get no card.
			eILSFormation eSlotPos = (eILSFormation)System.Convert.ToInt32(cPlayer.param[14]);
			
			// 아바타 제외
			CPlayer cMyPlayer_Packet = null;
			// Finds the same player in the server's new list by comparing the id in param[0].
			for(int j=0; j<m_newPlayerList.nCount; j++)
			{
				int iPlayerID2 = System.Convert.ToInt32(m_newPlayerList.cPlayer[j].param[0]);
				if(iPlayerID2 == iPlayerID)
				{
					cMyPlayer_Packet = m_newPlayerList.cPlayer[j];
                    break;                    
				}
			}
							
			if((int)eSlotPos < 999)
			{
				GameObject uiCard = (GameObject)m_ctrlField.AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
				m_ctrlField.Attach(uiCard, i);
				
				ILSCtrlCard ctrlCard = uiCard.GetComponent<ILSCtrlCard>();
				ctrlCard.SetRollPosition(ILSSingleton<ILSClubManager>.inst.GetMyPlayerRollPos(iPlayerID));					
				ctrlCard.SetPlayerData(eDisplayCardType.Slot, cPlayer);
				
				ILSCtrlAbiltySlider ctrlSlider = uiCard.transform.parent.parent.Find("Ctrl_SliderExp").gameObject.GetComponent<ILSCtrlAbiltySlider>();
				
				// Level
				int iLevel = System.Convert.ToInt32(cPlayer.param[4]);
				int iTrainingPre = System.Convert.ToInt32(cPlayer.param[10]);
				int iTraining = System.Convert.ToInt32(cMyPlayer_Packet.param[10]);
				// Training (param[10]) counts as raised only if the new value is greater than the
				// old one.
				bool bIsUpTraining = (iTrainingPre >= iTraining)? false : true;
				
				ctrlSlider.m_lblContent3.gameObject.SetActive(bIsUpTraining);
				
				ctrlCard.m_lblLevel.text = string.Format("{0}", iTraining);
				
				sPlayerData ePlayerData = new sPlayerData();
				// The loop index i selects whose final point data is read.
				ILSLiveMarshalling.Interface_GetPRDataFinal(i, ref ePlayerData);
				ctrlSlider.m_lblContent1.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("match", "point"), ePlayerData.playerPoint);
				
				int iExpPre = System.Convert.ToInt32(cPlayer.param[11]);
				int iExp = System.Convert.ToInt32(cMyPlayer_Packet.param[11]);
				
				// Unchanged player exp sets this flag, which makes the gain 0 and the label "MAX".
				bool bIsUpExp = (iExp - iExpPre == 0) ? true : false;
				
				int iLackOfExp2 = bIsUpExp ? 0 : System.Convert.ToInt32(m_cMatchExp.param[1]);
				
				int iNextExp2 = 0;
				if( !bIsUpTraining )
				{
					// At training 150 or above the next-level need is 0; below that it is looked
					// up for training + 1 at this player level.
					if(iTrainingPre < 150)
					{
						iNextExp2 = ILSSingleton<ILSDataManager>.inst.GetPlayerLevel(iTrainingPre+1, iLevel);
					}
					else
					{
						iNextExp2 = 0;
					}
					ctrlSlider.SetValue(iExpPre, iLackOfExp2, iNextExp2, true);
				}
				else
				{
					int iNextExpPre2 = 0;
					if(iTrainingPre < 150)
					{
						iNextExpPre2 = ILSSingleton<ILSDataManager>.inst.GetPlayerLevel(iTrainingPre+1, iLevel);
					}
					else
					{
						iNextExpPre2 = 0;
					}
					
					if( iTraining < 150 )
					{
						iNextExp2 = ILSSingleton<ILSDataManager>.inst.GetPlayerLevel(iTraining+1, iLevel);
					}
					else
					{
						iNextExp2 = 0;
					}
					
					// This uses the same carry-over as the club slider: the gain minus what was
					// needed to finish the old training level.
					int iAddExp = iNextExpPre2 - iExpPre;
					int tmpLackExp = iLackOfExp2 - iAddExp;
					ctrlSlider.SetValue(0, tmpLackExp, iNextExp2, true);
				}
				
				if(bIsUpExp)
				{
					ctrlSlider.m_lblContent2.text = string.Format("MAX");
				}
				else
				{
					ctrlSlider.m_lblContent2.text = string.Format("[00ff00]{0}[-]/{1} [00ff00]{2}EXP[-]", iExp, iNextExp2, iLackOfExp2);
				}
			
			}
		}
		
		// The club manager's data is replaced only after everything above has read the old values.
		ILSSingleton<ILSClubManager>.inst.ReplaceMyClub(m_newClubInfo);
		ILSSingleton<ILSClubManager>.inst.UpdateMyPlayerList(m_newPlayerList);
		
		if(ILSSingleton<ILSClubManager>.inst.IsEnableBuff(eILSBuffEventID.ClubEXP) )
		{
			ILSCtrlPopupBuffDisplay msg = (ILSCtrlPopupBuffDisplay)(object)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupBuffDisplay);
		    msg.SetPopupEventBuff(eILSBuffEventID.ClubEXP, 0f);
		}
		
		if(ILSSingleton<ILSClubManager>.inst.IsEnableBuff(eILSBuffEventID.PlayerEXP) )
		{
			ILSCtrlPopupBuffDisplay msg = (ILSCtrlPopupBuffDisplay)(object)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupBuffDisplay);
		    msg.SetPopupEventBuff(eILSBuffEventID.PlayerEXP, 0.1f);
		}
		
		// A nonzero return shows the association buff popup with that value.
		int nClubEXPMag = ILSSingleton<ILSClubManager>.inst.IsEnableAssosiationBuff_EXP();

		if(nClubEXPMag != 0)
		{
			ILSCtrlPopupBuffDisplay msg = (ILSCtrlPopupBuffDisplay)(object)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupBuffDisplay);
		    msg.SetPopupAssosiationBuff(10002, nClubEXPMag, 0.3f);
		}
	}
	
	private void OnClickPrev()
	{
		// Reverses OnClickNext; SetPage1 only re-shows page 1, because its flag is already set.
		m_trmPage[1].gameObject.SetActive(false);
		
		m_btnButtons[(int)0].gameObject.SetActive(false);
		m_btnButtons[(int)1].gameObject.SetActive(true);
		m_btnButtons[(int)2].gameObject.SetActive(false);
		
		SetPage1();
	}
	
	private void OnClickNext()
	{
		m_trmPage[0].gameObject.SetActive(false);
		
		m_btnButtons[(int)0].gameObject.SetActive(true);		
		m_btnButtons[(int)1].gameObject.SetActive(false);
		m_btnButtons[(int)2].gameObject.SetActive(true);

		SetPage2();
	}
	
	private void OnClickScorer()
	{
	    ILSCtrlPopupScorer ctrl = (ILSCtrlPopupScorer)(object)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupScorer);
		
		if(ctrl)
		{
			ctrl.SetPopup();
		}
	}
	
	bool IsMissionClear(sDataArcadeMission data)
	{
		// A mission is cleared only if every threshold is met by own-team stats, with possession
		// plus one as on page 1.
		if(	data.iScore <= ILSLiveState.m_State.iScore[1] 
			&& data.iPossetion <= ILSLiveState.m_State.iPossetion[1]+1
			&& data.iShooting <= ILSLiveState.m_State.iShootCount[1]
			&& data.iPassSuccessRate <= ILSLiveState.m_State.iPassRate[1])
		{
			return true;
		}
		return false;
	}
	
	
	void OnClickConfirm()
	{
		sDataArcadeMission cInfo = new sDataArcadeMission();
		
		ILSSingleton<ILSDataManager>.inst.DeleteCurrentMatchFile();
		
		// The result counts as a win only when the own score is strictly higher; draws take the
		// loss path.
		int winner = ( ILSLiveState.m_State.iScore[1] > ILSLiveState.m_State.iScore[0] )? 1 : 0;
		
		if(winner > 0)
		{	
			eILSMatchType type = ILSLiveTeam.m_OpponentTeam.eMatchType;
			switch(type)
			{
			case eILSMatchType.Arcade:
				
				//미션
				int[] result = new int[5];

				// For an arcade event only mission key 10 is checked, into result[0]; if that key
				// is missing, break leaves the switch without a clear request, but the reward
				// steps below still run.
				if(ILSLiveManager.m_bArcadeEvent)
				{
					cInfo.iID = 0;
					bool bExist = ILSSingleton<ILSDataManager>.inst.m_mapArcadeMission.TryGetValue(10, out cInfo);	
					if(!bExist)
					{
						break;
					}
					for(int i=0; i<5; i++)
					{
						result[i] = 0;
					}
					result[0] = IsMissionClear(cInfo) ? 1 : 0;
				}
				else
				{
					// Otherwise the first five missions in the dictionary's enumeration order are
					// checked, one per result slot.
					System.Collections.Generic.Dictionary<int,sDataArcadeMission>.Enumerator Info = ILSSingleton<ILSDataManager>.inst.m_mapArcadeMission.GetEnumerator();
					
					for(int i=0; i<5; i++)
					{
						Info.MoveNext();
						sDataArcadeMission cTmpInfo = Info.Current.Value;
						result[i] = IsMissionClear(cTmpInfo) ? 1 : 0;
					}
				}
				ILSSingleton<ILSWebServer>.inst.RequestWebServerArcadeMissionClear(ILSLiveTeam.m_OpponentTeam.iClubID, result);
				
				break;
			}

			// If the match result reply never arrived, the reward list is requested here with a
			// time of 0.
			if(!bSuccessMatchResult)
			{
				ILSSingleton<ILSWebServer>.inst.RequestWebServerMatchResultRewardList(
					ILSLiveTeam.m_OpponentTeam.eMatchType, ILSLiveTeam.m_OpponentTeam.iClubID
					, ILSLiveState.m_State.iScore[1], ILSLiveState.m_State.iScore[0], 0);
			}
		    // Waits for the reward list before switching to the LiveReward panel.
		    StartCoroutine(BeginRequestReward());
		}
		else
		{
			// On the loss path the back button is pressed only when the current panel is not Home.
			if(ILSSingleton<ILSPanelManager>.inst.GetCurPanel() != eILSPanel.Home)
			{
				ILSCtrlBackButton msg = (ILSCtrlBackButton)(object)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.BackButton);
				msg.OnClickBack();
			}
			ILSSingleton<ILSLiveManager>.inst.EndLiveMode();
			gameObject.SetActive(false);
		}
	}
	
	public IEnumerator BeginRequestReward()
	{
	    while(!bSuccessRewardListResult)
	    {
	        yield return null;
	    }
	
	    ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.LiveReward);
		ILSSingleton<ILSLiveManager>.inst.EndLiveMode();
		gameObject.SetActive(false);	
	}
		
}
