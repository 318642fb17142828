/*
 * Runs the in-match HUD. Each frame while ILSLiveState reports an enabled state, it pushes the
 * match state to the score control, shows a one-off effect banner when the play mode changes,
 * records scorers and assisters on goals, and slides a statistics panel in and out. OnEnable
 * resets this per-panel state and decides whether quick view (double game speed) is allowed.
 * PlayAnim, BeginAnimCheck and _stopAnim share oldPlayIndex so that only one effect shows at a
 * time. The button handlers toggle quick view, open the squad popup (which slows the game through
 * BeginGameStop), switch camera, and end the match through LiveExit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ILSPanelLive : ILSPanel
{
	public ILSCtrlScore m_ctrlScore;
	public ILSCtrlPopupLiveSquad m_ctrlSquad;
	/// <summary>
	/// Indexed by eLiveEffect value. OnEnable and BeginAnimCheck index it directly, so it needs at
	/// least eLiveEffect.Num entries, in enum order.
	/// </summary>
	public GameObject[] m_Effects;
	public Transform m_trmStatistics;
	/// <summary>
	/// Indexed by camera mode value. OnEnable checks the entry that matches
	/// ILSLiveManager.m_curCameraType and unchecks the rest.
	/// </summary>
	public UIToggle[] m_btnCamera;

	public UIToggle m_btnQuickView;
	public UIToggle m_btnSquad;
	public UIToggle m_btnOption;

	/// <summary>
	/// eLiveStatisics value currently on the statistics panel, or -1 when nothing is shown.
	/// </summary>
	private int curStaticsIndex = -1;
	/// <summary>
	/// Seconds the statistics panel has been shown. Update hides the panel once this passes 5.
	/// </summary>
	private float m_passedTime;
	/// <summary>
	/// True while a statistic is on screen. While it is set, no other statistic can start.
	/// </summary>
	private bool m_bNowPlaying;
	/// <summary>
	/// Seconds that pass with no statistic showing. After 20, the pass-rate statistic is shown as a
	/// fallback.
	/// </summary>
	private float tempCount;

	private enum eLiveEffect
	{
		Goal = 0,
		Foul,
		FirstHalf,
		SecondHalf,
		OffSide,
		PenaltyKick,
		HalfTime,

		Num
	}

	private enum eLiveStatisics
	{
		ShootCount = 0,
		ShootOnTarget,
		FoulCount,
		PassRate,
		Possession,

		Num
	}

	/// <summary>
	/// Effect currently playing, or -1. PlayAnim ignores a request for the same effect, so a play
	/// mode that stays true for many frames starts its banner only once.
	/// </summary>
	private int oldPlayIndex = -1;
	private bool m_bIsEnableQuickView;

	public ILSCtrlGoalPlayer m_ctrlGaolPlayer;

	public ILSCtrlGoalPlayer m_ctrlAssistPlayer;

	/// <summary>
	/// One entry per goal and per credited assist, in the order they happen. It is cleared each
	/// time the panel is enabled.
	/// </summary>
	public List<ILSScorerSave> m_listScorer;

	protected override void OnEnable()
	{
		m_ctrlSquad.gameObject.SetActive(false);

		m_ctrlGaolPlayer.gameObject.SetActive(false);

		m_ctrlAssistPlayer.gameObject.SetActive(false);

        // The list is reused across enables rather than reallocated.
        if (m_listScorer == null)
        {
            m_listScorer = new List<ILSScorerSave>();
        }
        else
        {
            m_listScorer.Clear();
        }

		m_btnQuickView.value = false;
		m_btnSquad.value = false;
		m_btnOption.value = false;

		// Every effect is hidden and put back at its local origin, so a reused panel starts with
		// no banner showing.
		for (int n = 0; n < (int)eLiveEffect.Num; n++)
		{
			m_Effects[n].SetActive(false);
			m_Effects[n].transform.localPosition = Vector3.zero;
			m_Effects[n].transform.localRotation = Quaternion.Euler(Vector3.zero);
		}

		m_trmStatistics.localPosition = Vector3.zero;
		// Stopping both tweens keeps the statistics panel at the origin it was just given.
		iTweenEvent.GetEvent(m_trmStatistics.gameObject, "Show").Stop();
		iTweenEvent.GetEvent(m_trmStatistics.gameObject, "Hide").Stop();

		oldPlayIndex = -1;
		m_passedTime = 0f;
		m_bNowPlaying = false;
		curStaticsIndex = -1;
		tempCount = 0;

		int isAiMatchTutorialDone = Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[(int)eILSMSGClubInfo.QuickViewItem]);
		// Time left equals cooldown plus last club update time minus now. For example, a cooldown
		// of 300, last update at 100 and now at 250 gives 150, which is positive. Quick view is
		// then allowed when the item flag is nonzero.
		float timeBonus = Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[(int)eILSMSGClubInfo.QuickViewCool]) + ILSClubManager.m_fLastUpdateTimeClub - Time.time;
		if ((isAiMatchTutorialDone != 0 && timeBonus > 0) || ILSSingleton<ILSTutorialManager>.inst.IsProgress(eTutorialStage.Basic))
		{
			// Keeps the previous choice: speed 2 when quick view was on, otherwise 1.
			ILSLiveManager.m_fGameSpeed = ILSLiveManager.m_curUseQuickview ? 2f : 1f;
			m_btnQuickView.value = ILSLiveManager.m_curUseQuickview;
			m_bIsEnableQuickView = true;
		}
		else
		{
			// Clears the shared flag, so OnClickQuickView and BeginGameStop treat quick view as
			// off.
			ILSLiveManager.m_curUseQuickview = false;
			m_btnQuickView.value = false;
			m_bIsEnableQuickView = false;
		}
		
		OnClickCamera((int)ILSLiveManager.m_curCameraType);
		
		for (int n = 0; n < m_btnCamera.Length; n++)
		{
			m_btnCamera[n].value = ((int)ILSLiveManager.m_curCameraType == n) ? true : false;
		}

        Debug.Log("ILSPanelLive Enable !!!!!!!!!!!!!!");
	}

	protected override void Update()
	{
		if (ILSLiveState.m_bEnableState)
		{
			// The score control is refreshed every frame while the state is enabled.
			m_ctrlScore.SetData(ILSLiveState.m_State);

			if (ILSLiveState.m_bEndMatch)
			{
				// This runs on every frame in which m_bEndMatch is set.
				LiveExit(false);
			}

			if (ILSLiveState.IsValidCurPlayMode(ePlayState.Corners, true))
			{
				ILSLiveManager.SetDebugSpeed(0.5f);
			}

			if (ILSLiveState.IsValidCurPlayMode(ePlayState.Goal, true))
			{
				PlayAnim(eLiveEffect.Goal);

                // Scorer bookkeeping runs only while the goal-player control is not active in the
                // hierarchy.
                if (!m_ctrlGaolPlayer.gameObject.activeInHierarchy)
				{
					if (m_bNowPlaying)
					{
						// Ten is above the 5-second limit, so the timer block lower in this same
						// Update hides any statistic that is showing.
						m_passedTime = 10f;
					}

                    // mainPlayerIndex maps through allPlayerIndex into allPlayerModel. The
                    // incremented goal total is stored as m_count, so a player's second goal saves
                    // a count of 2.
                    int playerIndex = ILSLiveState.m_State.mainPlayerIndex;
					int allPlayerIndex = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerIndex[playerIndex];
					ILSLivePlayer currentPlayer = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[allPlayerIndex];
					currentPlayer.m_iGoals++;

					m_ctrlGaolPlayer.SetGoalPlayer(true, currentPlayer, ILSLiveState.m_State.iMin);
                    ILSScorerSave aScorer = new ILSScorerSave();
                    aScorer.m_isGoaler = true;
                    aScorer.m_player = currentPlayer;
                    aScorer.m_min = ILSLiveState.m_State.iMin;
                    aScorer.m_count = currentPlayer.m_iGoals;
                    m_listScorer.Add(aScorer);

					// An assist is credited only on home-team goals that carry an assist index.
					// The assister must also differ from the scorer and be on the same team.
					if (currentPlayer.m_iTeam == (int)eILSTeam.Home
						&& ILSLiveState.m_State.assistPlayerIndex != -1)
					{
						playerIndex = ILSLiveState.m_State.assistPlayerIndex;
						allPlayerIndex = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerIndex[playerIndex];
						ILSLivePlayer assistPlayer = ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[allPlayerIndex];
						if (playerIndex != ILSLiveState.m_State.mainPlayerIndex
							&& assistPlayer.m_iTeam == currentPlayer.m_iTeam)
						{
							assistPlayer.m_iAssists++;

							m_ctrlAssistPlayer.SetGoalPlayer(false, assistPlayer, ILSLiveState.m_State.iMin);
							ILSScorerSave aScorer2 = new ILSScorerSave();
							aScorer2.m_isGoaler = false;
							aScorer2.m_player = assistPlayer;
							aScorer2.m_min = ILSLiveState.m_State.iMin;
							aScorer2.m_count = assistPlayer.m_iAssists;
							m_listScorer.Add(aScorer2);
						}
					}
				}
			}
			else if (ILSLiveState.IsValidCurPlayMode(ePlayState.BeforeKickOff, true))
			{
				// The FirstHalf banner plays before kick-off, and the SecondHalf banner plays in
				// the HalfTime mode.
				PlayAnim(eLiveEffect.FirstHalf);
			}
			else if (ILSLiveState.IsValidCurPlayMode(ePlayState.HalfTime, true))
			{
				PlayAnim(eLiveEffect.SecondHalf);
			}
			else if (ILSLiveState.IsValidCurPlayMode(ePlayState.HalfTimeScene, true))
			{
				PlayAnim(eLiveEffect.HalfTime);
			}
			else if (ILSLiveState.IsValidCurPlayMode(ePlayState.PenaltyKick, true))
			{
				PlayAnim(eLiveEffect.PenaltyKick);
				ILSLiveManager.SetDebugSpeed(0.5f);
			}
			else if (ILSLiveState.IsValidCurPlayMode(ePlayState.Offside, true))
			{
				PlayAnim(eLiveEffect.OffSide);
			}
			else if (ILSLiveState.IsValidCurPlayMode(ePlayState.Whistle, true)
					|| ILSLiveState.IsValidCurPlayMode(ePlayState.Injury, true)
					|| ILSLiveState.IsValidCurPlayMode(ePlayState.Card_Yellow, true)
					|| ILSLiveState.IsValidCurPlayMode(ePlayState.Card_Red, true)
					|| ILSLiveState.m_State.eFoulType == eNotiFoulKind.OFFSIDE)
			{
				// Of the whistle, injury, card and offside states, only tackle and collision fouls
				// show the Foul banner and halve the speed.
				if (ILSLiveState.m_State.eFoulType == eNotiFoulKind.TACKLE
						|| ILSLiveState.m_State.eFoulType == eNotiFoulKind.COLLISION)
				{
					PlayAnim(eLiveEffect.Foul);
					ILSLiveManager.SetDebugSpeed(0.5f);
				}
			}

			// Statistics appear only after minute 15 and while no goal popup is up. The first
			// matching play mode picks the statistic, and only when none is already showing.
			if (ILSLiveState.m_State.iMin > 15 && !m_ctrlGaolPlayer.gameObject.active)
			{
				if (ILSLiveState.IsValidCurPlayMode(ePlayState.PlayIng, false))
				{
					if (!m_bNowPlaying)
					{
						m_bNowPlaying = true;
						curStaticsIndex = (int)eLiveStatisics.Possession;
						if (gameObject.active)
							iTweenEvent.GetEvent(m_trmStatistics.gameObject, "Show").Play();
						m_trmStatistics.Find("lblTitle").gameObject.GetComponent<UILabel>().text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", "possession"));
						// Across all statistics, the home label reads index 1 and the away label
						// reads index 0.
						m_trmStatistics.Find("lblHome").gameObject.GetComponent<UILabel>().text = string.Format("{0}%", ILSLiveState.m_State.iPossetion[1] + 1);
						m_trmStatistics.Find("lblAway").gameObject.GetComponent<UILabel>().text = string.Format("{0}%", ILSLiveState.m_State.iPossetion[0]);
					}
				}
				else if (ILSLiveState.IsValidCurPlayMode(ePlayState.GoalKick, false))
				{
					if (!m_bNowPlaying)
					{
						m_bNowPlaying = true;
						curStaticsIndex = (int)eLiveStatisics.ShootCount;
						if (gameObject.active)
							iTweenEvent.GetEvent(m_trmStatistics.gameObject, "Show").Play();
						m_trmStatistics.Find("lblTitle").gameObject.GetComponent<UILabel>().text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", "shooting"));
						m_trmStatistics.Find("lblHome").gameObject.GetComponent<UILabel>().text = string.Format("{0}", ILSLiveState.m_State.iShootCount[1]);
						m_trmStatistics.Find("lblAway").gameObject.GetComponent<UILabel>().text = string.Format("{0}", ILSLiveState.m_State.iShootCount[0]);
					}
				}
				else if (ILSLiveState.IsValidCurPlayMode(ePlayState.GK_Catch, false))
				{
					if (!m_bNowPlaying)
					{
						m_bNowPlaying = true;
						curStaticsIndex = (int)eLiveStatisics.ShootOnTarget;
						if (gameObject.active)
							iTweenEvent.GetEvent(m_trmStatistics.gameObject, "Show").Play();
						m_trmStatistics.Find("lblTitle").gameObject.GetComponent<UILabel>().text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", "shootot"));
						m_trmStatistics.Find("lblHome").gameObject.GetComponent<UILabel>().text = string.Format("{0}", ILSLiveState.m_State.iShootOnTarget[1]);
						m_trmStatistics.Find("lblAway").gameObject.GetComponent<UILabel>().text = string.Format("{0}", ILSLiveState.m_State.iShootOnTarget[0]);
					}
				}
				else if (ILSLiveState.IsValidCurPlayMode(ePlayState.Injury, false)
						|| ILSLiveState.IsValidCurPlayMode(ePlayState.Offside, false)
						|| ILSLiveState.IsValidCurPlayMode(ePlayState.Card_Yellow, false)
						|| ILSLiveState.IsValidCurPlayMode(ePlayState.Card_Red, false)

						|| ILSLiveState.IsValidCurPlayMode(ePlayState.PenaltyKick, false)
						|| ILSLiveState.IsValidCurPlayMode(ePlayState.PenaltyKick, false)
						|| ILSLiveState.IsValidCurPlayMode(ePlayState.IndirectFreeKick, false)
						|| ILSLiveState.IsValidCurPlayMode(ePlayState.FreeKick, false))
				{
					if (!m_bNowPlaying)
					{
						m_bNowPlaying = true;
						curStaticsIndex = (int)eLiveStatisics.FoulCount;
						iTweenEvent.GetEvent(m_trmStatistics.gameObject, "Show").Play();
						m_trmStatistics.Find("lblTitle").gameObject.GetComponent<UILabel>().text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", "foul"));
						m_trmStatistics.Find("lblHome").gameObject.GetComponent<UILabel>().text = string.Format("{0}", ILSLiveState.m_State.iFoulCount[1]);
						m_trmStatistics.Find("lblAway").gameObject.GetComponent<UILabel>().text = string.Format("{0}", ILSLiveState.m_State.iFoulCount[0]);
					}
				}
				else if (tempCount > 20f && !m_bNowPlaying)
				{
					m_bNowPlaying = true;
					curStaticsIndex = (int)eLiveStatisics.PassRate;
					if (gameObject.active)
						iTweenEvent.GetEvent(m_trmStatistics.gameObject, "Show").Play();
					m_trmStatistics.Find("lblTitle").gameObject.GetComponent<UILabel>().text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("label", "passRate"));
					m_trmStatistics.Find("lblHome").gameObject.GetComponent<UILabel>().text = string.Format("{0}%", ILSLiveState.m_State.iPassRate[1]);
					m_trmStatistics.Find("lblAway").gameObject.GetComponent<UILabel>().text = string.Format("{0}%", ILSLiveState.m_State.iPassRate[0]);
				}
			}

			if (m_bNowPlaying)
			{
				m_passedTime += Time.deltaTime;
				// After 5 seconds the panel is hidden and a new statistic becomes possible.
				if (m_passedTime > 5.0f)
				{
					if (gameObject.active)
						iTweenEvent.GetEvent(m_trmStatistics.gameObject, "Hide").Play();
					m_passedTime = 0;
					m_bNowPlaying = false;

					curStaticsIndex = -1;
				}

				// Reset on every frame a statistic shows, so the 20-second fallback counts from
				// the moment the last one was hidden.
				tempCount = 0;
			}
			else
			{
				tempCount += Time.deltaTime;
			}
		}
		else
		{
			// With the state disabled, the panel snaps back and its timer is cleared.
			m_trmStatistics.localPosition = Vector3.zero;
			m_passedTime = 0;
			m_bNowPlaying = false;
		}
	}

	private void PlayAnim(eLiveEffect eType)
	{
		if (oldPlayIndex == (int)eType)
		{
			return;
		}

		// Unity cannot start a coroutine on an inactive GameObject, so the request is dropped.
		if(!gameObject.active) return;

		// The running banner is stopped and hidden before switching, so two effects never overlap.
		StopCoroutine("BeginAnimCheck");

		_stopAnim();

		oldPlayIndex = (int)eType;

		StartCoroutine("BeginAnimCheck");
	}

	public IEnumerator BeginAnimCheck()
	{
		// Shows the effect for 5 seconds and plays its "Pos" tween once after 2 seconds. It then
		// hides the effect and clears oldPlayIndex so the same effect can play again.
		m_Effects[oldPlayIndex].SetActive(true);

		float effectTime = 0;
		bool bPlay = false;
		while (effectTime < 5f)
		{
			effectTime += Time.deltaTime;

			if (effectTime > 2f && !bPlay)
			{
				if(gameObject.active)
					iTweenEvent.GetEvent(m_Effects[oldPlayIndex].gameObject, "Pos").Play();
				bPlay = true;
			}

			yield return null;
		}

		_stopAnim();

		oldPlayIndex = -1;

		yield break;
	}

	private void _stopAnim()
	{
		// Does nothing when no effect is playing.
		if (oldPlayIndex < 0)
		{
			return;
		}

		iTweenEvent.GetEvent(m_Effects[oldPlayIndex], "Pos").Stop();
		m_Effects[oldPlayIndex].SetActive(false);

		// Resets the transform so the next show starts from the origin the "Pos" tween moved it
		// from.
		m_Effects[oldPlayIndex].transform.localPosition = Vector3.zero;
		m_Effects[oldPlayIndex].transform.localRotation = Quaternion.Euler(Vector3.zero);
	}

	public void MatchGiveup()
	{
		OnClickGiveup();
	}

	private void OnClickQuickView()
	{
		// When quick view isn't allowed, a client message is shown and the toggle is forced back
		// off.
		if (!m_bIsEnableQuickView)
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(76));

			ILSLiveManager.m_curUseQuickview = false;
			m_btnQuickView.isChecked = false;
		}
		else
		{
			// Flips quick view and sets the speed to match: 2 when on, 1 when off.
			ILSLiveManager.m_curUseQuickview = !ILSLiveManager.m_curUseQuickview;
			ILSLiveManager.m_fGameSpeed = (ILSLiveManager.m_curUseQuickview ? 2f : 1f);
		}
	}

	private void OnClickGiveup()
	{
		// Giving up is refused during the basic tutorial. Otherwise a confirm popup carries the
		// Giveup handle that OnPopupOK checks.
		if (ILSSingleton<ILSTutorialManager>.inst.IsProgress(eTutorialStage.Basic))
		{
			ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage("impossible"));
			return;
		}

		ILSSingleton<ILSCtrlManager>.inst.ActivePopup((int)ePopupHandle.Giveup, gameObject, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("giveup"));
	}

	private void OnClickSquad()
	{
		// Acts as a toggle. It closes the popup if open; otherwise it opens it and restarts the
		// slowdown coroutine.
		if (m_ctrlSquad.gameObject.active)
		{
			m_ctrlSquad.OnClickExit();
		}
		else
		{
			m_ctrlSquad.SetPopup();
		
			StopCoroutine("BeginGameStop");
			StartCoroutine("BeginGameStop");
		}
	}

	private void OnPopupOK(int handle)
	{
		if (handle == (int)ePopupHandle.Giveup)
		{
			LiveExit(true);
		}
	}
	
	public void LiveExit(bool bIsGiveup)
	{
		// Closes the squad popup and rebuilds the formation list. It then renumbers each player
		// model's m_iIndex to its position in allPlayerModel.
		m_ctrlSquad.OnClickExit();
		m_ctrlSquad.m_bCopyTempSquad = false;
		ILSSingleton<ILSCardManager>.inst.MakeFMTList();
		for (int n = 0; n < ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel.Count; n++)
		{
			ILSSingleton<ILSLiveManager>.inst.m_cLiveInfo.allPlayerModel[n].m_iIndex = n;
		}

		if (bIsGiveup)
		{
			// Giving up notifies the server, goes back, ends live mode and deactivates this panel.
			// A normal end shows the result popup instead.
			ILSSingleton<ILSWebServer>.inst.RequestWebServerMatchGiveup(ILSLiveTeam.m_OpponentTeam.eMatchType, ILSLiveTeam.m_OpponentTeam.iClubID);
						
			ILSCtrlBackButton ctrlBack = (ILSCtrlBackButton)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.BackButton);
			ctrlBack.OnClickBack();
			
			ILSSingleton<ILSLiveManager>.inst.EndLiveMode();
			
			gameObject.SetActive(false);
		}
		else
		{
			ILSCtrlPopupLiveResult pResult = (ILSCtrlPopupLiveResult)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLiveResult);
			pResult.SetPopup((int)ePopupLiveResult.Result);

			if (ILSLiveManager.m_bVibrationAlram)
			{
				Handheld.Vibrate();
			}
		}
	}

	public IEnumerator BeginGameStop()
	{
		// The restore speed comes from the quick view flag when the coroutine starts, not from the
		// current speed.
		float originalSpeed = (ILSLiveManager.m_curUseQuickview ? 2f : 1f);		

		while (m_ctrlSquad.gameObject.active)
		{
			// Lowers the speed by 0.1 per frame down to 0.2. From 1.0 that takes 8 frames, and
			// from 2.0 it takes 18.
			ILSLiveManager.m_fGameSpeed = Math.Max(0.2f, ILSLiveManager.m_fGameSpeed - 0.1f);
			yield return null;
		}
		
		// Once the popup closes, the toggle is unchecked and the speed is restored.
		m_btnSquad.isChecked = false;
		ILSLiveManager.m_fGameSpeed = originalSpeed;
		
		yield break;
	}

	private void OnClickCamera(int index)
	{
		// The button index is used directly as the eLiveCamMode value.
		ILSSingleton<ILSLiveManager>.inst.m_LiveRoot.SetCurCamera((eLiveCamMode)index);
	}

	private void OnClickOption()
	{
		ILSCtrlPopupLiveOption ctrl = (ILSCtrlPopupLiveOption)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupLiveOption);
		if (ctrl)
		{
			ctrl.SetPopup(transform);
		}
	}

	private void OnExitOption()
	{
		// Unchecks the option toggle so it matches the closed popup.
		m_btnOption.isChecked = false;
	}
}
