/*
 * Fills the pre-match screen that compares the player's club with ILSLiveTeam.m_OpponentTeam:
 * names, emblems, formation cards, uniforms, condition modifiers and summed stats. OnUpdateCard
 * builds all of this, then starts the AutoStart countdown. AutoStart calls OnClickStart when time
 * runs out, unless OnClickAutoStop stops it first; a uniform change calls OnClickAutoStop too.
 * OnClickStart enables live mode, and StartLive switches to the Live panel after about 0.1
 * seconds. The uniform choice flips through curUniform and is written to
 * ILSLiveManager.m_iUniformSets for the live match.
 */
using UnityEngine;


public class ILSPanelLivePrevious : ILSPanel
{
	/// <summary>
	/// In the two-element arrays, index 0 is the player's club and index 1 the opponent.
	/// </summary>
	public ILSCtrlEmblem[] m_ctrlEmblem;	// 엠블렘.
	public ILSCtrlUniform[] m_ctrlUniform;	// 유니폼.
	public ILSCtrlUniform[] m_ctrlUniformGK;
	public UILabel[] m_lblTeame;			// 이름.
	public UILabel[] m_lblCondition;		// 컨디션.
	public ILSCtrlField[] m_ctrlField;		// 필드 슬롯.
	public ILSCtrlStatisticSlider[] m_ctrlStatistic;		// 스탯.
	public UICenterOnClick[] m_centerClick;
	public UILabel m_lblCoach;
	public UILabel m_lblFormation;

	/// <summary>
	/// Shown for normal matches. For an A-match they are hidden and m_trmAMatchType is shown
	/// instead.
	/// </summary>
	public Transform[] m_trmNoramlType;
	public Transform[] m_trmAMatchType;

	//= Auto Start
	public UILabel m_lblTimer;
	/// <summary>
	/// Its child labels lblLeft and lblRight swap text on each uniform change.
	/// </summary>
	public ILoveSoccer.ILSButtonMessage m_btnUniformChange;

  	protected override void Awake()
    {
        base.Awake();
	}

	protected override void OnUpdateCard ()
	{
		//= 엠블렘, 이름 셋팅.
		m_lblTeame[0].text = ILSSingleton<ILSClubManager>.inst.GetClubName();
		m_lblTeame[1].text = ILSLiveTeam.m_OpponentTeam.szName;

		// Normal-type objects are shown by default. The emblem step below settles which group
		// stays visible.
		for (int n = 0; n < m_trmNoramlType.Length; n++)
		{
			m_trmNoramlType[n].gameObject.SetActive(true);
		}


		//= 카드 셋팅.
		m_ctrlField[0].DeleteAllItem();
		m_ctrlField[1].DeleteAllItem();

		// Club info for each side, used to look up each player's roll position.
		CClubInfo[] pClubInfo = new CClubInfo[2];		
		pClubInfo[0] = ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo;
		pClubInfo[1] = ILSLiveTeam.m_OpponentTeam.cClubInfo;		
		
		// For each side, field players (formation before GK) are attached first and players at GK
		// or later second. iIndex continues across both passes, so ten outfield players and one
		// keeper fill slots 0–9, then 10. Null entries are skipped.
		for (int n = 0; n < 2; n++)
		{
			//= 출전 선수 순서대로 정렬.
			System.Collections.Generic.List<CPlayer> playerList;
			if (n == 0)
			{
				playerList = new System.Collections.Generic.List<CPlayer>();
				// Own players come from the squad list; the opponent's listPlayer is used as is.
				ILSSingleton<ILSClubManager>.inst.GetSquadPlayerList(ref playerList);
			}
			else
			{
				playerList = ILSLiveTeam.m_OpponentTeam.listPlayer;
			}
			
			int iIndex = 0;
			
			for (int i = 0; i < playerList.Count; ++i)
			{
				CPlayer pPlayer = playerList[i];
				if (pPlayer == null)
				{
					continue;
				}
				
				int iIdx = System.Convert.ToInt32(pPlayer.param[(int)eILSMSGPlayer.ID]);
				eILSFormation iFmtPos = (eILSFormation)System.Convert.ToInt32(pPlayer.param[(int)eILSMSGPlayer.Formation]);
				if (iFmtPos >= eILSFormation.GK)
				{
					continue;
				}
				
				GameObject obj = m_ctrlField[n].AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
				m_ctrlField[n].Attach(obj, iIndex++);
				
				ILSCtrlCard script = obj.GetComponent<ILSCtrlCard>();
				script.SetRollPosition(ILSSingleton<ILSClubManager>.inst.GetPlayerRollPos(pClubInfo[n], iIdx));
				script.SetPlayerData(eDisplayCardType.Slot, pPlayer);
			}

			for (int i = 0; i < playerList.Count; ++i)
			{
				CPlayer pPlayer = playerList[i];
				if (pPlayer == null)
				{
					continue;
				}
				
				int iIdx = System.Convert.ToInt32(pPlayer.param[(int)eILSMSGPlayer.ID]);
				eILSFormation iFmtPos = (eILSFormation)System.Convert.ToInt32(pPlayer.param[(int)eILSMSGPlayer.Formation]);
				if (iFmtPos < eILSFormation.GK)
				{
					continue;
				}
				
				GameObject obj = m_ctrlField[n].AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
				m_ctrlField[n].Attach(obj, iIndex++);
				
				ILSCtrlCard script = obj.GetComponent<ILSCtrlCard>();
				script.SetRollPosition(ILSSingleton<ILSClubManager>.inst.GetPlayerRollPos(pClubInfo[n], iIdx));
				script.SetPlayerData(eDisplayCardType.Slot, pPlayer);
			}
		}

		//= 엠블렘 셋팅.
		m_ctrlEmblem[0].SetEmblem(System.Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.GetTeamEmblem()));
		// A-match opponents get an emblem keyed by club ID. Other matches use the TeamEmblem
		// parameter.
		if (ILSLiveTeam.m_OpponentTeam.eMatchType == eILSMatchType.AMatch)
		{
			m_ctrlEmblem[1].SetEmblemOther(eEmblemPart.BG, string.Format("{0}", ILSLiveTeam.m_OpponentTeam.iClubID), true);
			for (int n = 0; n < m_trmNoramlType.Length; n++)
			{
				m_trmNoramlType[n].gameObject.SetActive(false);
			}

			for (int n = 0; n < m_trmAMatchType.Length; n++)
			{
				m_trmAMatchType[n].gameObject.SetActive(true);
			}
		}
		else
		{
			m_ctrlEmblem[1].SetEmblem(System.Convert.ToInt32(pClubInfo[1].param[(int)eILSMSGClubInfo.TeamEmblem]));
			for (int n = 0; n < m_trmNoramlType.Length; n++)
			{
				m_trmNoramlType[n].gameObject.SetActive(true);
			}

			for (int n = 0; n < m_trmAMatchType.Length; n++)
			{
				m_trmAMatchType[n].gameObject.SetActive(false);
			}
		}

		//= 유니폼 셋팅.
		SetUniformSelected();

		
		///= 스탯 셋팅.
		bool isTitleMatch = (ILSLiveTeam.m_OpponentTeam.eMatchType == eILSMatchType.Friendly) ? true : false;
		// Friendly matches use a fixed condition of 45 for both sides; other matches use the
		// actual condition points.
		int iMyConditionPenalty = (isTitleMatch) ? ILSGlobal.CalcConditionPenalty(45) : ILSGlobal.CalcConditionPenalty(ILSSingleton<ILSClubManager>.inst.GetClubConditionPoint());
		int iOppConditionPenalty = (isTitleMatch) ? ILSGlobal.CalcConditionPenalty(45) : ILSGlobal.CalcConditionPenalty(ILSLiveTeam.m_OpponentTeam.iCondition);
		
		// Positive values get a plus sign, and zero or negatives print as they are: 5 shows "+5%"
		// and -3 shows "-3%".
		m_lblCondition[0].text = (iMyConditionPenalty <= 0) ? string.Format("{0}%", iMyConditionPenalty) : string.Format("+{0}%", iMyConditionPenalty);
		m_lblCondition[1].text = (iOppConditionPenalty <= 0) ? string.Format("{0}%", iOppConditionPenalty) : string.Format("+{0}%", iOppConditionPenalty);
		
		float[] sumMyStat = new float[(int)eStatDefine.Num];
		for (int n = 0; n < (int)eStatDefine.Num; n++)
		{
			sumMyStat[n] = 0f;
		}
		
		// Own totals are summed from entries 0–10 of m_OpponentTeam.cAddStatsList.cMatchAddStats,
		// reading stat n at param[2 + n].
		for (int i = 0; i < 11; i++)
		{
			for (int n = 0; n < (int)eStatDefine.Num; n++)
			{
				float myStat = System.Convert.ToSingle(ILSLiveTeam.m_OpponentTeam.cAddStatsList.cMatchAddStats[i].param[2 + n]);
				sumMyStat[n] += myStat;
			}
		}
		
		
		float[] sumOppStat = new float[(int)eStatDefine.Num];
		for (int n = 0; n < (int)eStatDefine.Num; n++)
		{
			sumOppStat[n] = 0f;
		}
		
		// Arcade, A-match and AI Challenge opponents sum the stats of their first 11 listPlayer
		// entries, starting at Attack. Other opponents sum cMatchAddStats entries 18–28.
		if (ILSLiveTeam.m_OpponentTeam.eMatchType == eILSMatchType.Arcade || ILSLiveTeam.m_OpponentTeam.eMatchType == eILSMatchType.AMatch
			|| (ILSLiveTeam.m_OpponentTeam.eMatchType == eILSMatchType.Challenge && ILSLiveTeam.m_OpponentTeam.isAI))
		{
			for (int i = 0; i < 11; i++)
			{
				for (int n = 0; n < (int)eStatDefine.Num; n++)
				{
					float oppStat = System.Convert.ToSingle(ILSLiveTeam.m_OpponentTeam.listPlayer[i].param[(int)eILSMSGPlayer.Attack + n]);
					sumOppStat[n] += oppStat;
				}
			}
		}
		else
		{
			for (int i = 0; i < 11; i++)
			{
				for (int n = 0; n < (int)eStatDefine.Num; n++)
				{
					float oppStat = System.Convert.ToSingle(ILSLiveTeam.m_OpponentTeam.cAddStatsList.cMatchAddStats[18 + i].param[2 + n]);
					sumOppStat[n] += oppStat;
				}
			}
		}
		
		for (int n = 0; n < (int)eStatDefine.Num; n++)
		{
			// Bonus is the sum scaled by the condition percentage, minus the sum. A total of 500
			// with -10 gives 450 - 500 = -50.
			float fBonusMyStat = sumMyStat[n] * (1f + iMyConditionPenalty / 100f) - sumMyStat[n];
			float fBonusOppStat = sumOppStat[n] * (1f + iOppConditionPenalty / 100f) - sumOppStat[n];
			
			m_ctrlStatistic[n].SetStatistic(sumMyStat[n], sumOppStat[n], fBonusMyStat, fBonusOppStat);
		}


		// 감독 이름과 전술 셋팅.
		if (ILSLiveTeam.m_OpponentTeam.eMatchType == eILSMatchType.AMatch)
		{
			m_lblCoach.text = ILSSingleton<ILSDataManager>.inst.GetString("coach", ILSLiveTeam.m_OpponentTeam.iClubID);
			
			sDataAMatch_Coach coach = ILSSingleton<ILSDataManager>.inst.GetAMatch_Coach(ILSLiveTeam.m_OpponentTeam.iClubID);
			m_lblFormation.text = ILSLiveManager.m_szFmtName[coach.iFMT];
		}

		StartCoroutine("AutoStart");
	}

	private void OnClickStart()
	{
		ILSSingleton<ILSLiveManager>.inst.SetEnableLive(true);
		
		// Hides the countdown; the coroutine keeps running until the panel changes or it is
		// stopped.
		m_lblTimer.gameObject.SetActive(false);

		StartCoroutine("StartLive");
	}

	private System.Collections.IEnumerator StartLive()
	{
		// Waits about 0.1 seconds of frames before switching to the Live panel.
		float time = 0;
		while (time < 0.1f)
		{
			time += Time.deltaTime;
			yield return null;
		}

		ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Live);
		yield break;
	}

	private void OnClickAutoStop()
	{
		m_lblTimer.gameObject.SetActive(false);
		StopCoroutine("AutoStart");
	}

	private System.Collections.IEnumerator AutoStart()
	{
		m_lblTimer.gameObject.SetActive(true);
		
		float time = 0;
		int preRemain = 0;
		// Waits 3 seconds when auto mode is enabled, otherwise 8.
		int waitTime = (ILSSingleton<ILSLiveManager>.inst.IsAutoEnable()) ? 3 : 8;
		while (time < waitTime)
		{
			time += Time.deltaTime;

			// Whole seconds left. With an 8-second wait at time 2.4, remain is 8 - 2 = 6. At 0 the
			// label is hidden instead of updated.
			int remain = waitTime - (int)time;
			if(remain == 0)
			{
				m_lblTimer.gameObject.SetActive(false);
			}
			else
			{
				m_lblTimer.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "autoStart"), remain);
			}

			// Each new number pops the label to 1.5 scale, and it shrinks by 3 per second back to
			// 1, about a sixth of a second.
			if (preRemain != remain)
			{
				preRemain = remain;
				m_lblTimer.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			}
			else
			{
				float scale = Mathf.Max(1f, m_lblTimer.transform.localScale.x - Time.deltaTime * 3f);
				m_lblTimer.transform.localScale = new Vector3(scale, scale, scale);
			}

			yield return null;
		}

		OnClickStart();

		yield break;
	}

	/// <summary>
	/// Either 0 or 1. The own side takes uniform set curUniform and the opponent takes the other
	/// one.
	/// </summary>
	private int curUniform = 0;

	private void OnClickUniformChange()
	{
		// Changing uniforms cancels the auto-start countdown.
		OnClickAutoStop();

		UILabel left = m_btnUniformChange.transform.Find("lblLeft").gameObject.GetComponent<UILabel>();
		UILabel right = m_btnUniformChange.transform.Find("lblRight").gameObject.GetComponent<UILabel>();
		string tempStr = left.text;
		left.text = right.text;
		right.text = tempStr;

		curUniform = 1 - curUniform;

		SetUniformSelected();
	}

	/// <summary>
	/// Goalkeeper sets don't depend on curUniform. Slots 0–3 hold own, opponent, own GK and
	/// opponent GK.
	/// </summary>
	private void SetUniformSelected()
	{
		int myUniformSet = System.Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.GetTeamUniform());
		int oppUniformSet = System.Convert.ToInt32(ILSLiveTeam.m_OpponentTeam.cClubInfo.param[(int)eILSMSGClubInfo.TeamUniform]);

		int myUniformIndex = ILSSingleton<ILSUniformManager>.inst.GetUniformSet((eUniformSets)curUniform, myUniformSet);
		int oppUniformIndex = ILSSingleton<ILSUniformManager>.inst.GetUniformSet((eUniformSets)(1 - curUniform), oppUniformSet);
		
		int myUniformGKIndex = ILSSingleton<ILSUniformManager>.inst.GetUniformSet(eUniformSets.GK, myUniformSet);
		int oppUniformGKIndex = ILSSingleton<ILSUniformManager>.inst.GetUniformSet(eUniformSets.GK, oppUniformSet);

		ILSLiveManager.m_iUniformSets[0] = myUniformIndex;
		ILSLiveManager.m_iUniformSets[1] = oppUniformIndex;
		ILSLiveManager.m_iUniformSets[2] = myUniformGKIndex;
		ILSLiveManager.m_iUniformSets[3] = oppUniformGKIndex;

		m_ctrlUniform[0].SetUniform(ILSLiveManager.m_iUniformSets[0]);
		m_ctrlUniform[1].SetUniform(ILSLiveManager.m_iUniformSets[1]);
		m_ctrlUniformGK[0].SetUniform(ILSLiveManager.m_iUniformSets[2]);
		m_ctrlUniformGK[1].SetUniform(ILSLiveManager.m_iUniformSets[3]);
	}
}
