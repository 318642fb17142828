/*
 * Shows the six match-mode buttons, locks some of them by club level or league state, and opens a
 * mode once it is selected and tapped again. OnUpdatePanel resets every button, then sets lock
 * icons, season badges and event emblems from ILSClubManager and the static cool values, and shows
 * the selected button's description. OnClickSelectMatch relies on the lock flags written there:
 * the first tap on a button selects it, and a second tap on the same button enters its panel
 * through ILSPanelManager.SetCurPanel.
 */
using UnityEngine;

public class ILSPanelMatch : ILSPanel 
{
	public Transform[] m_matchBtn; //0 아케이드 1 a매치 2월드 3드림 4 토너먼트 5도전
	public UILabel m_lblContent;
	public UIScrollView m_scrollMenu;
	public Transform m_trmEventArcadeEmblem;
	public Transform m_trmEventAMatchEmblem;
	
	/// <summary>
	/// Index of the selected button, or -1 before any selection.
	/// </summary>
	private int curSelected = -1;
	/// <summary>
	/// One lock flag per eMatchIndex value, sized 6 to match Num.
	/// </summary>
	private bool[] m_bLock;
	
	/// <summary>
	/// A non-zero value shows the arcade event emblem; amatchCool does the same for the A-match
	/// emblem.
	/// </summary>
	public static int arcadeCool = 0;
	public static int amatchCool = 0;
	
	/// <summary>
	/// The order must match m_matchBtn and m_bLock, and Num is the count.
	/// </summary>
	private enum eMatchIndex
	{
		Arcade, AMatch, World, Dream, Tour, Challenge, Num
	}
	
	protected override void Awake()
	{
		base.Awake();
		m_bLock = new bool[6];
	}
	
	protected override void OnUpdatePanel()
	{
		if (m_bInit)
		{
			m_bInit = false;
		}
		
		for (int i = 0 ; i < (int)eMatchIndex.Num ; i++)
		{
			//일단 모두 초기화
			m_matchBtn[i].gameObject.SetActive(true);
			// Each button needs child objects named sprLock, sprGuidLine and newSeason, because
			// Transform.Find returns null otherwise.
			m_matchBtn[i].Find("sprLock").gameObject.SetActive(false);
			m_matchBtn[i].Find("sprGuidLine").gameObject.SetActive(i == curSelected ? true : false);
			m_bLock[i] = false;
		}
		
		//필요 조건 체크 하여 메인 구성
		m_bLock[(int)eMatchIndex.World] = ILSSingleton<ILSClubManager>.inst.GetClubLevel() >= 5 ? false : true;
		if (m_bLock[(int)eMatchIndex.World])
		{
			m_matchBtn[(int)eMatchIndex.World].Find("sprLock").gameObject.SetActive(true);
		}
		
		// GetHashCode on an enum gives its underlying value, which is the same index as the int
		// cast.
		m_bLock[eMatchIndex.Dream.GetHashCode()] = ILSSingleton<ILSClubManager>.inst.IsDreamLeagueNotYet() ? true : false;
		if (m_bLock[eMatchIndex.Dream.GetHashCode()])
		{
			m_matchBtn[eMatchIndex.Dream.GetHashCode()].Find("sprLock").gameObject.SetActive(true);
		}
		
		// Challenge opens at level 20, and its lock label reads "Lv.20 OPEN".
		m_bLock[eMatchIndex.Challenge.GetHashCode()] = ILSSingleton<ILSClubManager>.inst.GetClubLevel() >= 20 ? false : true;
		if (m_bLock[eMatchIndex.Challenge.GetHashCode()])
		{
			GameObject goLock = m_matchBtn[eMatchIndex.Challenge.GetHashCode()].Find("sprLock").gameObject;
			if (goLock)
			{
				goLock.SetActive(true);
				goLock.transform.GetChild(0).gameObject.GetComponent<UILabel>().text =
					string.Format("Lv.{0} OPEN", 20);
			}
		}
		
		// The description key is desc plus the selected index plus one: desc0 before any
		// selection, desc2 for A-match.
		m_lblContent.text = ILSSingleton<ILSDataManager>.inst.GetString("match", string.Format("desc{0}", curSelected + 1));
		
		// 튜토리얼 상황일땐 스크롤 못해
		m_scrollMenu.enabled = ILSSingleton<ILSTutorialManager>.inst.IsProgress(eTutorialStage.Basic) ? false : true;
		
		///////이벤트///////
		//도전 = is ILSClubManager
		m_matchBtn[eMatchIndex.Challenge.GetHashCode()].Find("newSeason").gameObject.SetActive
			(ILSSingleton<ILSClubManager>.inst.IsChallengeLock() ? true : false);
		
		//월드리그 = is ILSClubManager
		m_matchBtn[eMatchIndex.World.GetHashCode()].Find("newSeason").gameObject.SetActive(ILSSingleton<ILSClubManager>.inst.IsWorldRankingLock() ? true : false);
		
		//드림리그 = is ILSClubManager
		m_matchBtn[eMatchIndex.Dream.GetHashCode()].Find("newSeason").gameObject.SetActive(ILSSingleton<ILSClubManager>.inst.IsDreamLeagueLock() ? true : false);
		
		// 아케이드 
		m_trmEventArcadeEmblem.gameObject.SetActive(arcadeCool == 0 ? false : true);
		
		// a매치
		m_trmEventAMatchEmblem.gameObject.SetActive(amatchCool == 0 ? false : true);
	}
	
	private void OnClickSelectMatch(int index)
	{
		// A second tap on the already selected button tries to enter its mode.
		if (curSelected == index)
		{
			if (index == (int)eMatchIndex.Arcade)
			{
				if (m_bLock[index]) return;

				ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchArcade);
				

			}
			else if (index == (int)eMatchIndex.AMatch)
			{
				if (m_bLock[index]) return;
				ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchAMatch);
			}
			else if (index == (int)eMatchIndex.Challenge)
			{
				// For Challenge, World and Dream, a level lock shows the required level and a
				// season lock shows the newSeason badge instead of entering. Only otherwise does
				// the panel switch.
				if (m_bLock[index])
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("limitLv"), 20));
				}
				else if (ILSSingleton<ILSClubManager>.inst.IsChallengeLock())
				{
					m_matchBtn[index].Find("newSeason").gameObject.SetActive(true);
				}
				else
				{
					ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchChallenge);
				}
			}
			else if (index == (int)eMatchIndex.World)
			{
				if (m_bLock[index])
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("limitLv"), 5));
				}
				else if (ILSSingleton<ILSClubManager>.inst.IsWorldRankingLock())
				{
					m_matchBtn[index].Find("newSeason").gameObject.SetActive(true);
				}
				else
				{
					ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchWorldRaking);
				}
			}
			else if (index == (int)eMatchIndex.Dream)
			{
				if (m_bLock[index])
				{
					ILSSingleton<ILSCtrlManager>.inst.ActiveMessage(ILSSingleton<ILSDataManager>.inst.GetClientMessage(64));
				}
				else if (ILSSingleton<ILSClubManager>.inst.IsDreamLeagueLock())
				{
					m_matchBtn[index].Find("newSeason").gameObject.SetActive(true);
				}
				else
				{
					ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchDreamLeague);
				}
			}
			else if (index == (int)eMatchIndex.Tour)
			{
				// Tour enters only when it is not locked and shows no message otherwise.
				if (!m_bLock[index])
				{
					ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.MatchTournament);
				}
			}
		}
		else
		{
			// A first tap selects the button, moves the guide line to it and shows this mode's
			// description.
			curSelected = index;
			
			for (int i = 0 ; i < (int)eMatchIndex.Num ; i++)
			{
				m_matchBtn[i].Find("sprGuidLine").gameObject.SetActive(i == curSelected ? true : false);
			}
			
			m_lblContent.gameObject.SetActive(false);
			m_lblContent.text = ILSSingleton<ILSDataManager>.inst.GetString("match", string.Format("desc{0}", curSelected + 1));
			m_lblContent.gameObject.SetActive(true);
			
		}
	}
	
	
}
