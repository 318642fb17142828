/*
 * Runs a guided tutorial for each game stage and records in StageClear (21 flags, 0 or 1) which
 * stages are done. StartTutorial first runs the Basic stage coroutine; once that flag is set it
 * starts a loop coroutine that polls the current panel each frame and picks an uncleared stage for
 * it. While a stage runs, m_tutorialStep picks the step, EnableStep shows it through the tutorial
 * popup, and AddStep/SubStep hide it and clear m_bActive so the running coroutine shows the next
 * step the following frame. Skip marks the stage cleared, saves, and calls StartTutorial again to
 * continue the chain; BaseSkip saves and stops every coroutine instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ILSTutorialManager : ILSSingleton<ILSTutorialManager>
{
	/// <summary>
	/// Static switch shared by all instances: while true, StartTutorial and IsProgress both return
	/// false.
	/// </summary>
	public static bool NotWorking = false;

	/// <summary>
	/// One flag per stage, 0 for not cleared and 1 for cleared. Skip and IsProgress index it by
	/// (int)eTutorialStage, so any stage value used there must be below 21.
	/// </summary>
	public int[] StageClear;

	public eTutorialState m_tutorialState;
	public eTutorialStage m_tutorialStage;
	/// <summary>
	/// Index into the current stage's step enum, reset to 0 by Begin. Skip and BaseSkip set it to
	/// 100, and AddStep ignores calls while it is 100.
	/// </summary>
	public int m_tutorialStep;

	/// <summary>
	/// Holds what the popup's SetEnable returned for the current step. While false, the running
	/// coroutine calls EnableStep again every frame.
	/// </summary>
	bool m_bActive = false;

	/// <summary>
	/// Handles kept so StartTutorial and BaseSkip can stop these coroutines later.
	/// </summary>
	Coroutine m_coBasic;
	Coroutine m_coLoop;

	/// <summary>
	/// Panel recorded when a Basic step was last shown. BeginBasic advances a step when the current
	/// panel differs from this.
	/// </summary>
	eILSPanel eCurPanel = eILSPanel.Home;

	public Camera m_2DCamera;

	void Awake()
	{
		// Every stage starts out uncleared here.
		StageClear = new int[21];
		for (int i = 0; i < 21; i++)
		{
			StageClear[i] = 0;
		}
	}

	public bool StartTutorial()
	{
		// Begin moves the state to progress, so nothing new starts until Skip sets it back to
		// ready.
		if (m_tutorialState != eTutorialState.eStateReady)
			return false;

		if (NotWorking)
			return false;

		// Basic comes first. This is the only branch that returns true.
		if (StageClear[0] == 0)
		{
            m_coBasic = StartCoroutine(BeginBasic());
			return true;
		}
		else
		{
			// Stops any earlier loop so only one panel scanner runs.
			if (m_coLoop != null) StopCoroutine(m_coLoop);
			m_coLoop = StartCoroutine(BeginTutorial());
			return false;
		}
	}

	/// <summary>
	/// Turns the step number into the name of that value in the current stage's enum and passes it
	/// to the popup as a key. For Club, step 2 gives "eStepClub3". For Basic, step 22 gives
	/// "eStep26", because that enum jumps from eStep22 to eStep26.
	/// </summary>
	void EnableStep(int iStep, bool bEnable)
	{
		string szStep = string.Empty;

		switch (m_tutorialStage)
		{
			case eTutorialStage.Basic:				szStep = string.Format("{0}", (eTutorialStepBasic)iStep);						break;
			case eTutorialStage.Club:				szStep = string.Format("{0}", (eTutorialStepClub)iStep);				break;
			case eTutorialStage.Squad:				szStep = string.Format("{0}", (eTutorialStepSquad)iStep);				break;
			case eTutorialStage.SquadTactice:		szStep = string.Format("{0}", (eTutorialStepSquadTactice)iStep);		break;
			case eTutorialStage.SquadSetPiece:		szStep = string.Format("{0}", (eTutorialStepSquadSetPiece)iStep);		break;
			case eTutorialStage.MatchArcade:		szStep = string.Format("{0}", (eTutorialStepMatchArcade)iStep);			break;
			case eTutorialStage.MatchAmatch:		szStep = string.Format("{0}", (eTutorialStepMatchAmatch)iStep);			break;
			case eTutorialStage.MatchWorldRaking:	szStep = string.Format("{0}", (eTutorialStepMatchWorldRaking)iStep);	break;
			case eTutorialStage.MatchDreamLeague:	szStep = string.Format("{0}", (eTutorialStepMatchDreamLeague)iStep);	break;
			case eTutorialStage.MatchTournament:	szStep = string.Format("{0}", (eTutorialStepMatchTournament)iStep);		break;
			case eTutorialStage.MatchChallenge:		szStep = string.Format("{0}", (eTutorialStepMatchChallenge)iStep);		break;
			case eTutorialStage.TransferBuy:		szStep = string.Format("{0}", (eTutorialStepTransferBuy)iStep);			break;
			case eTutorialStage.TransferSell:		szStep = string.Format("{0}", (eTutorialStepTransferSell)iStep);		break;
			case eTutorialStage.TransferSettlement:	szStep = string.Format("{0}", (eTutorialStepTransferSettlemnet)iStep);	break;
			case eTutorialStage.BettingLobby:		szStep = string.Format("{0}", (eTutorialStepBetttingLobby)iStep);		break;
			case eTutorialStage.Player:				szStep = string.Format("{0}", (eTutorialStepPlayer)iStep);				break;
			case eTutorialStage.PlayerSynthesis:	szStep = string.Format("{0}", (eTutorialStepPlayerSynthesis)iStep);		break;
			case eTutorialStage.PlayerEnchance:		szStep = string.Format("{0}", (eTutorialStepPlayerEnchance)iStep);		break;
			case eTutorialStage.PlayerCombine:		szStep = string.Format("{0}", (eTutorialStepPlayerCombine)iStep);		break;
			case eTutorialStage.PlayerExchange:		szStep = string.Format("{0}", (eTutorialStepPlayerExchange)iStep);		break;
			case eTutorialStage.PlayerEXP:			szStep = string.Format("{0}", (eTutorialStepPlayerEXP)iStep);			break;
        }

		// The popup's answer decides whether the coroutines keep retrying this step.
		ILSCtrlPopupTutorial ctrlTutorial = (ILSCtrlPopupTutorial)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTutorial);
		m_bActive = ctrlTutorial.SetEnable(szStep, bEnable);
		ILSDataManager.m_strDebugString = string.Format("{0} : {1}", szStep, m_bActive ? "true" : "false");
    }

	/// <summary>
	/// Each member's value is its step index and its name is the popup key. eStepEnd is index 39
	/// and eEnd is 40, which GetCount returns as the Basic step count.
	/// </summary>
	enum eTutorialStepBasic
	{
		eStep1,
		eStep2,
		eStep3,
		eStep4,
		eStep5,

		eStep6,
		eStep7,

		eStep8,
		eStep9,
		eStep10,
		eStep11,
		eStep12,
		eStep13,

		eStep14,
		eStep15,

		eStep16,
		eStep17,
		eStep18,
		eStep19,
		eStep20,

		eStep21,
		eStep22,

		eStep26,

		eStep27,
		eStep28,
		eStep29,
		eStep30,

		eStep31,
		eStep32,
		eStep33,
		eStep34,
		eStep35,
		eStep36,
		eStep37,
		eStep38,
		eStep39,
		eStep40,
		eStep41,
		eStep42,

		eStepEnd,
		eEnd
	}

	/// <summary>
	/// In each stage enum, eStepSubEnd is the last step shown and eEnd is set to the step count.
	/// For example, BettingLobby has steps 0 to 5 and eEnd = 6.
	/// </summary>
	enum eTutorialStepBetttingLobby
	{
		eStepBettingLobby1,
		eStepBettingLobby2,
		eStepBettingLobby3,
		eStepBettingLobby4,
		eStepBettingLobby5,
		eStepSubEnd,
		eEnd = 6,
	}

	public enum eTutorialStepClub
	{
		eStepClub1,
		eStepClub2,
		eStepClub3,
		eStepClub4,
		eStepClub5,
		eStepClub6,
		eStepSubEnd,
		eEnd = 7,
	}

	enum eTutorialStepMatchAmatch
	{
		eStepMatchAmatch1,
		eStepMatchAmatch2,
		eStepMatchAmatch3,
		eStepSubEnd,
		eEnd = 4,
	}

	enum eTutorialStepMatchArcade
	{
		eStepMatchArcade1,
		eStepMatchArcade2,
		eStepMatchArcade3,
		eStepSubEnd,
		eEnd = 4,
    }

	enum eTutorialStepMatchChallenge
	{
		eStepMatchChallenge1,
		eStepMatchChallenge2,
		eStepMatchChallenge3,
		eStepMatchChallenge4,
		eStepSubEnd,
		eEnd = 5,
    }

	enum eTutorialStepMatchDreamLeague
	{
		eStepMatchDreamLeague1,
		eStepMatchDreamLeague2,
		eStepMatchDreamLeague3,
		eStepMatchDreamLeague4,
		eStepMatchDreamLeague5,
		eStepSubEnd,
		eEnd = 6,
    }

	enum eTutorialStepMatchTournament
	{
		eStepMatchTournament1,
		eStepMatchTournament2,
		eStepMatchTournament3,
		eStepMatchTournament4,
		eStepSubEnd,
		eEnd = 5,
    }

	enum eTutorialStepMatchWorldRaking
	{
		eStepMatchWorldRaking1,
		eStepMatchWorldRaking2,
		eStepMatchWorldRaking3,
		eStepMatchWorldRaking4,
		eStepMatchWorldRaking5,
		eStepSubEnd,
		eEnd = 6,
	}

	enum eTutorialStepPlayer
	{
		eStepPlayer1,
		eStepPlayer2,
		eStepPlayer3,
		eStepPlayer4,
		eStepPlayer5,
		eStepPlayer6,
		eStepPlayer7,
		eStepPlayer8,
		eStepPlayer9,
		eStepPlayer10,
		eStepPlayer11,
		eStepPlayer12,
		eStepSubEnd,
		eEnd = 13,
	}
	
	enum eTutorialStepPlayerCombine
	{
		eStepPlayerCombine1,
		eStepPlayerCombine2,
		eStepPlayerCombine3,
		eStepSubEnd,
		eEnd = 4,
	}
	
	enum eTutorialStepPlayerEXP
	{
		eStepPlayerEXP1,
		eStepSubEnd,
		eEnd = 2,
	}
	
	enum eTutorialStepPlayerEnchance
	{
		eStepPlayerEnchance1,
		eStepPlayerEnchance2,
		eStepPlayerEnchance3,
		eStepSubEnd,
		eEnd = 4,
	}
	
	enum eTutorialStepPlayerExchange
	{
		eStepPlayerExchange1,
		eStepPlayerExchange2,
		eStepPlayerExchange3,
		eStepPlayerExchange4,
		eStepSubEnd,
		eEnd = 5,
	}
	
	enum eTutorialStepPlayerSynthesis
	{
		eStepPlayerSynthesis1,
		eStepPlayerSynthesis2,
		eStepPlayerSynthesis3,
		eStepSubEnd,
		eEnd = 4,
	}
	
	public enum eTutorialStepSquad
	{
		eStepSquad1,
		eStepSquad2,
		eStepSquad3,
		eStepSquad4,
		eStepSquad5,
		eStepSubEnd,
		eEnd = 6,
	}
	
	public enum eTutorialStepSquadSetPiece
	{
		eStepSquadSetPiece1,
		eStepSquadSetPiece2,
		eStepSquadSetPiece3,
		eStepSquadSetPiece4,
		eStepSquadSetPiece5,
		eStepSubEnd,
		eEnd = 6,
	}
	
	public enum eTutorialStepSquadTactice
	{
		eStepSquadTactice1,
		eStepSquadTactice2,
		eStepSubEnd,
		eEnd = 3,
	}
	
	enum eTutorialStepTransferBuy
	{
		eStepTransferBuy1,
		eStepTransferBuy2,
		eStepTransferBuy3,
		eStepTransferBuy4,
		eStepTransferBuy5,
		eStepSubEnd,
		eEnd = 6,
    }

	enum eTutorialStepTransferSell
	{
		eStepTransferSell1,
		eStepTransferSell2,
		eStepTransferSell3,
		eStepSubEnd,
		eEnd = 4,
    }

	enum eTutorialStepTransferSettlemnet
	{
		eStepTransferSettlemnet1,
		eStepTransferSettlemnet2,
		eStepTransferSettlemnet3,
		eStepSubEnd,
		eEnd = 4,
	}

	/// <summary>
	/// Runs the Basic stage. Each frame it either shows the current step, or advances once the
	/// player has moved to another panel, except when the recorded panel is Live. When step 40 is
	/// reached it calls Skip, which clears Basic and, through StartTutorial, starts the panel loop.
	/// </summary>
	public IEnumerator BeginBasic()
	{
		// Basic has already been cleared, so there is nothing to run.
		if (StageClear[0] == 1)
			yield break;

		Begin(eTutorialStage.Basic);

		while (m_tutorialStep < (int)eTutorialStepBasic.eEnd)
        {
			if (m_bActive && eCurPanel != ILSSingleton<ILSPanelManager>.inst.GetCurPanel() && eCurPanel != eILSPanel.Live)
			{
				AddStep();
				eCurPanel = ILSSingleton<ILSPanelManager>.inst.GetCurPanel();
			}
			else if(m_bActive == false)
			{
				EnableStep(m_tutorialStep, true);
				eCurPanel = ILSSingleton<ILSPanelManager>.inst.GetCurPanel();
			}

  			yield return null;
   		}
		Skip();
	}

	/// <summary>
	/// Starts the stage by method name, because Unity's StopCoroutine(string) only stops coroutines
	/// that were started with a string. This is why the string form is used here and in BaseSkip.
	/// </summary>
	public void BeginTutorialExternal(eTutorialStage eStage)
	{
		StopCoroutine("BeginTutorial");
		if (m_coLoop != null) StopCoroutine(m_coLoop);
		StartCoroutine("BeginTutorial", eStage);
	}

	public IEnumerator BeginTutorial(eTutorialStage eStage)
	{
		// Only stages after Basic whose value still fits within StageClear's 21 slots.
		if (eStage > eTutorialStage.Basic &&
			(int)eStage < 21)
		{
			Begin(eStage);
			
			// Steps move forward only through AddStep or SubStep calls from outside; this loop
			// just re-shows the current step until its popup reports it is active.
			while (m_tutorialStep < GetCount(eStage))
			{
				if (m_bActive == false)
				{
					EnableStep(m_tutorialStep, true);
				}	
				yield return null;
			}
			Skip();
		}
	}

	/// <summary>
	/// Each frame, finds the first uncleared stage that matches the current panel; Basic stands for
	/// "no match". Squad and Player panels choose by their current mode. The chosen stage runs
	/// until its count is reached, then Skip clears it.
	/// </summary>
	public IEnumerator BeginTutorial()
	{
		while (true)
		{
			eILSPanel eCurPanel = ILSSingleton<ILSPanelManager>.inst.GetCurPanel();
			eTutorialStage eCurState = eTutorialStage.Basic;

			if (eCurPanel == eILSPanel.ClubManage && StageClear[1] != 1)
				eCurState = eTutorialStage.Club;
			else if (eCurPanel == eILSPanel.Squad)
			{
				ILSPanelSquad panelSquad = (ILSPanelSquad)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Squad);
				if ((int)panelSquad.m_curMode == (int)ILSCtrlSquadTabIndex.eState.Member && StageClear[2] != 1)
					eCurState = eTutorialStage.Squad;
				else if ((int)panelSquad.m_curMode == (int)ILSCtrlSquadTabIndex.eState.Tactics && StageClear[3] != 1)
					eCurState = eTutorialStage.SquadTactice;
				else if ((int)panelSquad.m_curMode == (int)ILSCtrlSquadTabIndex.eState.SetPiece && StageClear[4] != 1)
					eCurState = eTutorialStage.SquadSetPiece;
			}
			else if (eCurPanel == eILSPanel.MatchArcade  && StageClear[5] != 1)
				eCurState = eTutorialStage.MatchArcade;
			else if (eCurPanel == eILSPanel.MatchAMatch  && StageClear[6] != 1)
				eCurState = eTutorialStage.MatchAmatch;
			else if (eCurPanel == eILSPanel.MatchWorldRaking  && StageClear[7] != 1)
				eCurState = eTutorialStage.MatchWorldRaking;
			else if (eCurPanel == eILSPanel.MatchDreamLeague  && StageClear[8] != 1)
				eCurState = eTutorialStage.MatchDreamLeague;
			else if (eCurPanel == eILSPanel.MatchTournament  && StageClear[9] != 1)
				eCurState = eTutorialStage.MatchTournament;
			else if (eCurPanel == eILSPanel.MatchChallenge && StageClear[16] != 1)
				eCurState = eTutorialStage.MatchChallenge;
			else if (eCurPanel == eILSPanel.Player)
			{
				ILSPanelPlayer panelPlayer = (ILSPanelPlayer)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Player);
				if (panelPlayer.m_curMode == 0 && StageClear[10] != 1)
					eCurState = eTutorialStage.Player;
				else if (panelPlayer.m_curMode == ILSPanelPlayer.eMode.Addup && StageClear[11] != 1)
					eCurState = eTutorialStage.PlayerSynthesis;
				else if (panelPlayer.m_curMode == ILSPanelPlayer.eMode.Enhance && StageClear[12] != 1)
					eCurState = eTutorialStage.PlayerEnchance;
				else if (panelPlayer.m_curMode == ILSPanelPlayer.eMode.ExpAdd && StageClear[15] != 1)
					eCurState = eTutorialStage.PlayerEXP;
			}
			else if (eCurPanel == eILSPanel.TransferMarket && StageClear[17] != 1)
				eCurState = eTutorialStage.TransferBuy;
            else if (eCurPanel == eILSPanel.MatchTourLobby && StageClear[20] != 1)
                eCurState = eTutorialStage.BettingLobby;

			// Skip calls StartTutorial, which replaces m_coLoop with a fresh loop coroutine.
			if (eCurState != eTutorialStage.Basic)
			{
				Begin(eCurState);

				while (m_tutorialStep < GetCount(eCurState))
				{
					if (m_bActive == false)
						EnableStep(m_tutorialStep, true);

					yield return null;
				}
				Skip();
			}

			//---------------------------------------------------------------------------
			// 모든 튜토리얼을 진행한 상태인지 검사
			bool bComplete = true;
			// The loop ends only when all 21 flags are set, including stages that no panel in this
			// scan leads to.
			for (int i = 0; i < 21; i++)
			{
				if (StageClear[i] == 0)
				{
					bComplete = false;
					break;
				}
			}

			if (bComplete)
			{
				MarkAllClear();
				yield break;
			}

			yield return null;
		}
	}

	/// <summary>
	/// Returns the eEnd value of the stage's step enum, for example 4 for MatchArcade. Any stage
	/// not listed gives 0, so a step loop comparing against it ends at once.
	/// </summary>
	int GetCount(eTutorialStage eStage)
	{
		int iCount = 0;

		switch (eStage)
		{
			case eTutorialStage.Basic:				iCount = (int)eTutorialStepBasic.eEnd;						break;
			case eTutorialStage.BettingLobby:		iCount = (int)eTutorialStepBetttingLobby.eEnd;				break;
			case eTutorialStage.Club:				iCount = (int)eTutorialStepClub.eEnd;				break;
			case eTutorialStage.MatchAmatch:		iCount = (int)eTutorialStepMatchAmatch.eEnd;		break;
			case eTutorialStage.MatchArcade:		iCount = (int)eTutorialStepMatchArcade.eEnd;		break;
			case eTutorialStage.MatchChallenge:		iCount = (int)eTutorialStepMatchChallenge.eEnd;		break;
			case eTutorialStage.MatchDreamLeague:	iCount = (int)eTutorialStepMatchDreamLeague.eEnd;	break;
			case eTutorialStage.MatchTournament:	iCount = (int)eTutorialStepMatchTournament.eEnd;	break;
			case eTutorialStage.MatchWorldRaking:	iCount = (int)eTutorialStepMatchWorldRaking.eEnd;	break;
			case eTutorialStage.Player:				iCount = (int)eTutorialStepPlayer.eEnd;				break;				
			case eTutorialStage.PlayerCombine:		iCount = (int)eTutorialStepPlayerCombine.eEnd;		break;
			case eTutorialStage.PlayerEXP:			iCount = (int)eTutorialStepPlayerEXP.eEnd;			break;
			case eTutorialStage.PlayerEnchance:		iCount = (int)eTutorialStepPlayerEnchance.eEnd;		break;
			case eTutorialStage.PlayerExchange:		iCount = (int)eTutorialStepPlayerExchange.eEnd;		break;
			case eTutorialStage.PlayerSynthesis:	iCount = (int)eTutorialStepPlayerSynthesis.eEnd;	break;
			case eTutorialStage.Squad:				iCount = (int)eTutorialStepSquad.eEnd;				break;
			case eTutorialStage.SquadSetPiece:		iCount = (int)eTutorialStepSquadSetPiece.eEnd;		break;
			case eTutorialStage.SquadTactice:		iCount = (int)eTutorialStepSquadTactice.eEnd;		break;
			case eTutorialStage.TransferBuy:		iCount = (int)eTutorialStepTransferBuy.eEnd;		break;
			case eTutorialStage.TransferSell:		iCount = (int)eTutorialStepTransferSell.eEnd;		break;
			case eTutorialStage.TransferSettlement:	iCount = (int)eTutorialStepTransferSettlemnet.eEnd;	break;
		}

		return iCount;
	}

	/// <summary>
	/// True while any stage is in progress and eStage's own flag is still 0. It does not compare
	/// eStage with m_tutorialStage.
	/// </summary>
	public bool IsProgress(eTutorialStage eStage)
	{
		if (NotWorking)
			return false;

		if (StageClear[(int)eStage] == 0 && m_tutorialState == eTutorialState.eStateProgress)
			return true;

		return false;
	}

	/// <summary>
	/// Marks a tutorial as running, which blocks StartTutorial, and restarts the step count at 0.
	/// </summary>
	void Begin(eTutorialStage eStage)
	{
		m_tutorialState = eTutorialState.eStateProgress;
		m_tutorialStage = eStage;
		if (m_tutorialStage == eTutorialStage.Basic)
			m_tutorialStep = 0;
		else
			m_tutorialStep = 0;
	}

	/// <summary>
	/// Ends the current stage: hides the popup, turns off the current step, and sets the step to
	/// the 100 sentinel. It then returns to ready, sets the stage's flag and saves. The state must
	/// be ready before StartTutorial is called, or that call returns false and the chain stops.
	/// </summary>
	public void Skip()
	{
		ILSCtrlPopupTutorial ctrlTutorial = (ILSCtrlPopupTutorial)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTutorial);
		ctrlTutorial.gameObject.SetActive(false);

		EnableStep(m_tutorialStep, false);
		m_tutorialStep = 100;
		m_tutorialState = eTutorialState.eStateReady;
		StageClear[(int)m_tutorialStage] = 1;
		ILSSingleton<ILSDataManager>.inst.WritTutorialFile();
		StartTutorial();
	}

	/// <summary>
	/// Same clearing and saving as Skip, but it stops the Basic, loop and string-started coroutines
	/// instead of starting the next tutorial.
	/// </summary>
	public void BaseSkip()
	{
		ILSCtrlPopupTutorial ctrlTutorial = (ILSCtrlPopupTutorial)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTutorial);
		ctrlTutorial.gameObject.SetActive(false);

		EnableStep(m_tutorialStep, false);
		m_tutorialStep = 100;
		m_tutorialState = eTutorialState.eStateReady;
		StageClear[(int)m_tutorialStage] = 1;
		ILSSingleton<ILSDataManager>.inst.WritTutorialFile();
		if (m_coBasic != null) StopCoroutine(m_coBasic);
		if (m_coLoop != null) StopCoroutine(m_coLoop);
		StopCoroutine("BeginTutorial");
	}

	/// <summary>
	/// Runs only once because of the complete state. After it, StartTutorial's ready check always
	/// fails, so no tutorial starts again.
	/// </summary>
	public void MarkAllClear()
	{
		if (m_tutorialState == eTutorialState.eStateComplete)
			return;

		m_tutorialState = eTutorialState.eStateComplete;

		for (int i = 0; i < 21; i++)
			StageClear[i] = 1;

		ILSSingleton<ILSDataManager>.inst.WritTutorialFile();
		ILSSingleton<ILSClubManager>.inst.UpdateMyAlarm(eILSMSGMyClubAlarm.Tutorial);
	}

	/// <summary>
	/// Hides the popup and turns off the current step before incrementing it. Clearing m_bActive
	/// makes the running coroutine show the new step on the next frame.
	/// </summary>
	public void AddStep()
	{
		if (m_tutorialStep == 100)
			return;

		ILSCtrlPopupTutorial ctrlTutorial = (ILSCtrlPopupTutorial)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTutorial);
		ctrlTutorial.gameObject.SetActive(false);

		EnableStep(m_tutorialStep, false);
		m_tutorialStep++;
		m_bActive = false;
		Debug.Log("AddStep");
	}

	/// <summary>
	/// Never goes below step 0; otherwise mirrors AddStep.
	/// </summary>
	public void SubStep()
	{
		if (m_tutorialStep == 0)
			return;

		ILSCtrlPopupTutorial ctrlTutorial = (ILSCtrlPopupTutorial)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupTutorial);
		ctrlTutorial.gameObject.SetActive(false);

		EnableStep(m_tutorialStep, false);
		m_tutorialStep--;
		m_bActive = false;
	}
}
