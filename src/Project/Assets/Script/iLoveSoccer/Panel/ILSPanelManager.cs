/*
 * Switches between the game's panels and runs per-frame UI duties. SetCurPanel only records the
 * wanted panel. Update compares it with the last applied one and, on a change, deactivates the
 * panels, activates the new one, starts its fade-in and updates controls and music. Each frame it
 * also flags the current panel for refresh when club info is dirty, handles Escape and raises
 * panel alpha. m_pnlList is indexed by casting eILSPanel to int, so its order must follow that
 * enum.
 */
using UnityEngine;
using System.Collections;

public class ILSPanelManager : ILSSingleton<ILSPanelManager>
{
	public ILSPanel[] m_pnlList;
	
	private eILSPanel m_eCurPanel;
	private eILSPanel m_ePrevPanel = eILSPanel.None;
	public Transform test;


	#region Panel Manager
    /// <summary>
    /// Starts with every child panel off and Login requested, so the first Update activates Login.
    /// </summary>
    void Awake()
    {
    	for(int i = 0; i < transform.childCount; i ++)
    	{
			transform.GetChild(i).gameObject.SetActive(false);
   	 	}
    	
    	SetCurPanel(eILSPanel.Login);
    	ILSGlobal.SetRatioResolution();
    }
    
	public void SetCurPanel(eILSPanel eScene)
	{
		m_eCurPanel = eScene;
	}

	public eILSPanel GetCurPanel()
	{
		return m_eCurPanel;
	}
	
	public bool IsVaildPanel(eILSPanel eScene)
	{
		return m_eCurPanel == eScene ? true : false;
	}
	
	public ILSPanel GetPanel(eILSPanel ePanel)
	{
		return m_pnlList[(int)ePanel];
	}
	
	/// <summary>
	/// Returns null when the panel's GameObject is inactive.
	/// </summary>
	public ILSPanel GetEnablePanel(eILSPanel ePanel)
	{
		return m_pnlList[(int)ePanel].gameObject.active == true ? m_pnlList[(int)ePanel] : null;
	}
	#endregion
	
	#region Update Panel
	public void ReserveUpdateCard()
	{
		m_pnlList[(int)m_eCurPanel].bUpdateCard = true;
	}
	
	protected void ReserveUpdatePanel()
	{
		m_pnlList[(int)m_eCurPanel].bUpdatePanel = true;
		ILSSingleton<ILSCtrlManager>.inst.UpdateVisible();
	}
	
	void Update()
	{
		if (ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.GetDirty())
		{
			ReserveUpdatePanel();
		}
		
		// Escape uses the back button when it is shown; otherwise, only in the Live panel, the
		// match is given up.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (ILSSingleton<ILSCtrlManager>.inst.IsEnableBack())
			{
				ILSCtrlBackButton ctrlBack = (ILSCtrlBackButton)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.BackButton);
				
				if(ctrlBack && ctrlBack.gameObject.active == true)
				{
					ctrlBack.OnClickBack();
				}
				else
				{
					if (m_eCurPanel == eILSPanel.Live)
					{
						ILSPanelLive panel =(ILSPanelLive)GetEnablePanel(m_eCurPanel);
						if (panel) panel.MatchGiveup();	
					}
				}
			}
		}
		
		UIPanel[] panels = m_pnlList[(int)m_eCurPanel].gameObject.GetComponentsInChildren<UIPanel>();
		
		for (int i = 0 ; i < panels.Length ; i ++)
		{
			// Fade-in raises alpha by 1.5 per second up to 1, so starting from 0.5 it takes about
			// a third of a second.
			if(panels[i].alpha < 1.0f)
			{
				panels[i].alpha = System.Math.Min(1.0f, panels[i].alpha + Time.deltaTime * 1.5f);
			}
		}
		
		if (m_ePrevPanel == m_eCurPanel) return;
		
		// 불필요한것을 모두 끄자
		for (int i = 0 ; i < 28 ; i ++)
		{
			// Only the first 28 entries are turned off, and empty entries are skipped.
			if(m_pnlList[i]) m_pnlList[i].gameObject.SetActive(false);
		}
		
		m_pnlList[(int)m_eCurPanel].gameObject.SetActive(true);
		m_pnlList[(int)m_eCurPanel].EnableControl(true);
		
		// Panels after the first enum value fade in from 0.5, except when coming from Live.
		if ((int)m_eCurPanel > 0) 
		{
			panels = m_pnlList[(int)m_eCurPanel].gameObject.GetComponentsInChildren<UIPanel>();
			
			for (int i = 0 ; i < panels.Length ; i ++)
			{
				if (m_ePrevPanel != eILSPanel.Live)
				{
					panels[i].alpha = 0.5f;
				}
			}
		}
		
		ILSSingleton<ILSCtrlManager>.inst.UpdateCtrl(m_eCurPanel);
		
		ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.UpdateBGM(GetPanel(m_eCurPanel).m_BGM);
		
		m_ePrevPanel = m_eCurPanel;
	}
	#endregion
	
	private void OnClickHelp(int idx)
	{
		ILSSingleton<ILSTutorialManager>.inst.BeginTutorialExternal((eTutorialStage)idx);
	}
	
	public static bool m_IsEcoMode = false;
	
	/// <summary>
	/// 연습으로 바로가는 길.
	/// </summary>
	public void MovePanel_Setpieces()
	{
		StartCoroutine( Panel_Setpieces() );
	}
	
	public IEnumerator Panel_Setpieces()
	{
		// The Squad panel becomes active only in a later Update, so the loop polls each frame
		// until GetEnablePanel returns it.
		ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Squad);
		
		while (true)
		{
			ILSPanelSquad panel = (ILSPanelSquad)ILSSingleton<ILSPanelManager>.inst.GetEnablePanel(eILSPanel.Squad);
			
			if (panel != null)
			{
				panel.OnClickSetPieces();
				
				yield break;
			}
			
			yield return null;
		}
	}
}
