/*
 * Drives a lobby panel that lists opponent nations with their stage, star grade and an event
 * countdown, shows a ranking list, and starts a match against the chosen nation. SetAMatchList
 * stores the team info list that OnSetList, OnClickSelectNation, OnPopupOK and SetOpponentTeam all
 * read, so it must run before any of them. Choosing a nation records its ID and its array index,
 * and shows the matching map child. Starting goes through confirm popups that check match and
 * condition points, and may offer to spend items, before the opponent team info is requested.
 * SetOpponentTeam then builds the opponent club info and starts the live match coroutine.
 */
using UnityEngine;
using System.Text;

using ILoveSoccer;

public class ILSPanelMatchAMatch : ILSPanel
{
	/// <summary>
	/// Each child is named by a nation ID; only the child of the selected nation is shown at a
	/// time.
	/// </summary>
	public Transform		trmMapRoot;
	public ILSCtrlList		m_listNation;
	public GameObject		m_prefNation;
	
	public ILSCtrlList		m_ctrlView;
	public Transform		m_pfItem;
	
	public UILabel			m_lblMyLevel;
	public UILabel			m_lblRewardGP;
	
	// Private
	CATeamInfoList	m_cATeamInfoList;
	/// <summary>
	/// Holds the selected nation ID, not a list position; ID 99 is treated as the event entry
	/// throughout.
	/// </summary>
	int				m_iSelectedINationID	= 0;
	/// <summary>
	/// Position of the selected nation in m_cATeamInfoList.cATeamInfo, kept in step with
	/// m_iSelectedINationID by OnClickSelectNation.
	/// </summary>
	int				m_iSelectedIndex		= 0;

	// Awake this instance.
	protected override void Awake()
	{
		// Hides every map child before any selection exists, so no map shows until a nation is
		// picked.
		for ( int i = 0; i < trmMapRoot.childCount; i++ )
		{
			trmMapRoot.GetChild(i).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Cleared after the first SetAMatchList call, so later refreshes do not rearrange the nation
	/// grid.
	/// </summary>
	bool m_bInitPos = true;

	// Raises the enable event.
	protected override void OnEnable()
	{
		base.OnEnable();

		m_lblRewardGP.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "amatchWin"), 5);
		// Asks for fresh team info each time the panel becomes active.
		ILSSingleton<ILSWebServer>.inst.RequestWebServerATeamInfo();
	}
	
	/// <summary>
	/// Reads m_cATeamInfoList, so SetAMatchList must assign it first. With bEvent true it handles
	/// only the event entry (ID 99), and only while the timer is nonzero; with bEvent false it
	/// handles every other entry.
	/// </summary>
	private void OnSetList( CATeamInfoList cATeamInfoList, CATeamRankerList cATeamRankerList, int iEventTimer, bool bEvent )
	{
		for ( int i = 0; i < m_cATeamInfoList.nCount; i++ )
		{
			CATeamInfo cATeamInfo = m_cATeamInfoList.cATeamInfo[i];

			int iNationID = System.Convert.ToInt32 (cATeamInfo.param [0]);

			if ( bEvent )
			{
				if ( iNationID != 99 || iEventTimer == 0 )
				{
					continue;
				}
			}
			else
			{
				if ( iNationID == 99 )
				{
					continue;
				}
			}

			int iLevel = System.Convert.ToInt32 (cATeamInfo.param [1]);

			sDataAMatch_Coach stAMatch_Coach = ILSSingleton<ILSDataManager> .inst.GetAMatch_Coach (iNationID);

			// Items are found by their name, the nation ID. Flag, name and stars are set only when
			// the item is first created, while the stage and timer labels are rewritten on every
			// refresh.
			GameObject goItem = m_listNation.GetListItem( string.Format ("{0}", iNationID) );
			if ( goItem == null )
			{
				goItem = m_listNation.AddItem( m_prefNation );
				goItem.name = string.Format ("{0}", iNationID);

				ILSButtonMessage cButtonMessage = goItem.GetComponent<ILSButtonMessage> ();
				cButtonMessage.parameter = iNationID;

				ILSCheckboxOption cCheckbox	= goItem.GetComponent<ILSCheckboxOption>();
				cCheckbox.m_iID = iNationID;

				Transform trm = goItem.transform.Find ("sprFlag");
				UISprite ctrl = trm.gameObject.GetComponent<UISprite> ();
				ctrl.spriteName = string.Format ("{0}", iNationID);
				if ( iNationID == 99 )
				{
					ctrl.spriteName = string.Format ("aigames");
				}

				trm = goItem.transform.Find ("lblNation");
				UILabel lblNation = trm.gameObject.GetComponent<UILabel> ();
				lblNation.text = ILSSingleton<ILSDataManager> .inst.GetString ("nation", iNationID);

				if ( iNationID == 99 )
				{
					lblNation.text = ILSSingleton<ILSDataManager> .inst.GetString ("label", "event");
				}
				
				trm = goItem.transform.Find ("lblGrade");
				UILabel lblGrade = trm.gameObject.GetComponent<UILabel> ();
				lblGrade.text = string.Empty;
				// Writes one star per grade point; a grade of 0 leaves the label empty.
				for ( int star = 0; star < stAMatch_Coach.iGrade; star++ )
				{
					lblGrade.text += "★";
				}
			}

			Transform trmCtrl = goItem.transform.Find ("lblLevel");
			UILabel ctrlLevel = trmCtrl.gameObject.GetComponent<UILabel> ();
			ctrlLevel.text = string.Format ("[d0e700]STAGE.[-]{0}", iLevel);

			// For the event entry the grade label is reused to show the remaining time instead of
			// stars.
			if ( iNationID == 99 )
			{
				Transform trm = goItem.transform.Find ("lblGrade");
				UILabel lblGrade = trm.gameObject.GetComponent<UILabel> ();

				int timer = iEventTimer;
				
				// Splits the seconds into days, hours, minutes and seconds. For 93784: 1 day,
				// remainder 7384, then 2 hours, remainder 184, then 3 min and 4 sec, so the day
				// format gets 1 and 2.
				int iDay = (int)(timer / 86400);
				timer %= 86400;
				
				int iHour = (int)(timer / 3600);
				timer %= 3600;
				
				int iMin = (int)(timer / 60);
				int iSec = (int)(timer % 60);
				
				lblGrade.text = string.Empty;
				// Only the two largest nonzero units are shown. For 3725 the result is 0 days, 1
				// hour and 2 minutes, so the hour format gets 1 and 2.
				if ( iDay == 0 && iHour == 0 )
				{
					lblGrade.text += string.Format ("{0}{1} {2}{3}", iMin, ILSSingleton<ILSDataManager>.inst.GetString("time", "min"), iSec, ILSSingleton<ILSDataManager>.inst.GetString("time", "sec"));
				}
				else if ( iDay == 0 )
				{
					lblGrade.text += string.Format (ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "hour"), iHour, iMin);
				}
				else
				{
					lblGrade.text += string.Format (ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "day"), iDay, iHour);
				}
			}
		}
	}

	public void SetAMatchList( CATeamInfoList cATeamInfoList, CATeamRankerList cATeamRankerList, int iEventTimer )
	{
		m_cATeamInfoList = cATeamInfoList;

		// Get event national.
		GameObject goEvent = m_listNation.GetListItem (string.Format ("{0}", 99));
		if ( goEvent != null && iEventTimer == 0 )
		{
			m_listNation.DeleteAllItem ();

			// Resets the selection to ID 0, so the event can no longer stay selected.
			OnClickSelectNation (0);

			ILSLiveTeam.m_OpponentTeam.isAMatchEvent = false;			
			ILSGridController.ArrangeGrid (m_listNation.m_grid, true);
		}

		// Set Regular item list.
		OnSetList (cATeamInfoList, cATeamRankerList, iEventTimer, true);
		OnSetList (cATeamInfoList, cATeamRankerList, iEventTimer, false);

		// Restores the previous selection after a rebuild and reapplies its check mark and map.
		GameObject goSelected = m_listNation.GetListItem (m_iSelectedINationID);

		if ( goSelected )
		{
			m_listNation.m_checkbox.kSelected = goSelected;
			m_listNation.m_checkbox.kSelected.GetComponent<ILSCheckboxOption>().OnActivateCheckMark();

			OnClickSelectNation (m_iSelectedINationID);
		}

		// Arrange item list..
		if ( m_bInitPos )
		{
			ILSGridController.ArrangeGrid(m_listNation.m_grid, true);

			m_bInitPos = false;
		}

		m_ctrlView.DeleteAllItem();

		m_ctrlView.BeginAdd();

		// Every entry except the last becomes a ranking row. The last entry only fills
		// m_lblMyLevel. With nCount 0 the loop does nothing and the view stays empty.
		for ( int i = 0; i < cATeamRankerList.nCount; i++ )
		{
			CATeamRanker cATeam = cATeamRankerList.cATeamRanker[i];

			//cATeam.param[0] ; teamID
			//cATeam.param[1] ; clubname
			//cATeam.param[2] ; Nation
			//cATeam.param[3] ; level
			//cATeam.param[4] ; ranking
			//cATeam.param[5] ; win
			//cATeam.param[6] ; emblem
			
			if ( i < cATeamRankerList.nCount - 1 )
			{
				GameObject goItem = m_ctrlView.Adding(m_pfItem.gameObject);
				goItem.name = cATeam.param[0];
				
				int iRank = System.Convert.ToInt32 (cATeam.param[4]);
				
				UILabel lblClubName = (UILabel)goItem.transform.Find("lblClubName").gameObject.GetComponent<UILabel>();
				lblClubName.text = cATeam.param[1];
				
				UILabel lblRank = (UILabel)goItem.transform.Find("lblRank").gameObject.GetComponent<UILabel>();
				lblRank.text = cATeam.param[4];

				UILabel lblLevel = (UILabel)goItem.transform.Find("lblTobLevel").gameObject.GetComponent<UILabel>();
				lblLevel.text = string.Format ("{0} Win", cATeam.param[5]);
				
				UILabel lblNation = (UILabel)goItem.transform.Find("lblNationCode").gameObject.GetComponent<UILabel>();
				string szNation = ILSGlobal.ParseClubNation (cATeam.param[2]);
				lblNation.text = ILSSingleton<ILSDataManager> .inst.GetNationCode (szNation).szName;
				
				ILSCtrlItemRankFriend cCtrlItem = goItem.GetComponent<ILSCtrlItemRankFriend> ();
				cCtrlItem.m_ctrlEmblem.SetEmblem (System.Convert.ToInt32 (cATeam.param[6]));
				// Entries ranked 1 to 3 keep full emblem size; the others are scaled to 0.8.
				if ( iRank < 4 )
				{
					cCtrlItem.m_ctrlEmblem.transform.localScale = Vector3.one;
				}
				else
				{
					cCtrlItem.m_ctrlEmblem.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
				}
			}
			else if ( cATeamRankerList.nCount - 1 == i )
			{
				m_lblMyLevel.text = string.Format ("{0} Win", cATeam.param[5]);
			}
		}
		
		m_ctrlView.EndAdd();
		
		ILSGridController.ArrangeGrid(m_ctrlView.m_grid, true);
	}

	public void SetOpponentTeam( CMatchAddStatsList cAddStatsList )
	{
		// Uses the index stored by OnClickSelectNation, so the opponent is built from the nation
		// selected last.
		CATeamInfo cATeamInfo = m_cATeamInfoList.cATeamInfo[m_iSelectedIndex];
		
		int iNationID = System.Convert.ToInt32 (cATeamInfo.param [0]);
		int iLevel = System.Convert.ToInt32 (cATeamInfo.param [1]);
		
		CClubInfo cOpponentClubInfo = new CClubInfo();
		
		cOpponentClubInfo.param[0]	= string.Format ("{0}", iNationID);
		cOpponentClubInfo.param[8]	= string.Format ("{0}", iLevel);
		cOpponentClubInfo.param[1]	= ILSSingleton<ILSDataManager> .inst.GetString("nation", iNationID);
		// Unity's integer Random.Range excludes its upper bound, so these values fall in 5–8, 9–10
		// and 7–8.
		cOpponentClubInfo.param[37]	= string.Format ("{0}", (int)Random.Range(5, 9));
		cOpponentClubInfo.param[38]	= string.Format ("{0}", (int)Random.Range(9, 11));
		cOpponentClubInfo.param[39]	= string.Format ("{0}", (int)Random.Range(7, 9));

		// Int
		sDataAMatch_Coach stAMatch_Coach = ILSSingleton<ILSDataManager> .inst.GetAMatch_Coach (iNationID);
		cOpponentClubInfo.param[35]	= string.Format ("{0}", stAMatch_Coach.iTacticsAtt);
		cOpponentClubInfo.param[36]	= string.Format ("{0}", stAMatch_Coach.iTacticsDef);
		
		// Uniform
		cOpponentClubInfo.param[33]	= string.Format ("{0}", stAMatch_Coach.iUniformSet);
		
		// Psycho point
		cOpponentClubInfo.param[29]	= string.Format ("{0}", 45);
		
		StartCoroutine (ILSSingleton<ILSLiveManager> .inst.BeginLiveMode (eILSMatchType.AMatch, cAddStatsList, cOpponentClubInfo, null));
	}
	
	void OnClickStart()
	{
		// Popup handle 0 comes back to OnPopupOK and starts the point checks there.
		ILSSingleton<ILSCtrlManager> .inst.ActivePopup (0, gameObject, ePopupType.Confirm, 
			string.Format (ILSSingleton<ILSDataManager>.inst.GetPopupMessage ("startMatch"), 10, 10));
	}
	
	/// <summary>
	/// Handle 0 checks match points first, then condition points, each against 10. Handles 1 and 2
	/// request using the matching item. Handle 3 and a handle 0 with enough points both request the
	/// opponent team info.
	/// </summary>
	void OnPopupOK( int handle )
	{
		bool bNext = false;
		
		if ( handle == 0 )
		{
			if ( ILSSingleton<ILSClubManager> .inst.GetClubMatchPoint () < 10 )
			{
				string szItemString = string.Format ("[30b7e3]{0}[-]", ILSSingleton<ILSDataManager> .inst.GetString ("item", "40005"));
				
				if ( ILSSingleton<ILSClubManager> .inst.GetClubMatchPointCount () > 0 )
				{
					ILSSingleton<ILSCtrlManager> .inst.ActivePopup (1, gameObject, ePopupType.Confirm, 
						string.Format (ILSSingleton<ILSDataManager>.inst.GetPopupMessage ("usingItem"), szItemString));
				}
				else
				{
					// Handle 103 is not handled in OnPopupOK, so confirming this popup does not
					// start a match from this panel.
					ILSSingleton<ILSCtrlManager> .inst.ActivePopup (103, null, ePopupType.Confirm, 
						ILSSingleton<ILSDataManager>.inst.GetPopupMessage ("notEnoughMP"));
				}
			}
			else if ( ILSSingleton<ILSClubManager> .inst.GetClubConditionPoint () < 10 )
			{
				string szItemString = string.Format ("[b3e330]{0}[-]", ILSSingleton<ILSDataManager> .inst.GetString ("item", "40006"));
				
				if ( ILSSingleton<ILSClubManager> .inst.GetClubConditionPointCount () > 0 )
				{
					ILSSingleton<ILSCtrlManager> .inst.ActivePopup (2, gameObject, ePopupType.Confirm, 
						string.Format (ILSSingleton<ILSDataManager>.inst.GetPopupMessage ("usingItem"), szItemString));
				}
				else
				{
					// Handle 3 lets the match go ahead even though condition points are below 10.
					ILSSingleton<ILSCtrlManager> .inst.ActivePopup (3, gameObject, ePopupType.Confirm, 
						ILSSingleton<ILSDataManager>.inst.GetPopupMessage ("notEnoughCP"));
				}
			}
			else
			{
				bNext	= true;
			}
		}
		else if ( handle == 1 )
		{
			ILSSingleton<ILSWebServer> .inst.RequestWebServerUsingMatchPoints ();
		}
		else if ( handle == 2 )
		{
			ILSSingleton<ILSWebServer> .inst.RequestWebServerUsingConditions ();
		}
		else if ( handle == 3 )
		{
			bNext	= true;
		}
		
		if ( bNext )
		{
			CATeamInfo cATeamInfo = m_cATeamInfoList.cATeamInfo[m_iSelectedIndex];
			int iNationID = System.Convert.ToInt32 (cATeamInfo.param [0]);

			ILSSingleton<ILSWebServer> .inst.RequestWebServerATeamMatchTeamInfo (iNationID);
		}
	}
	
	void OnPopupCancel( int handle )
	{
		// Declining the condition item leads to the handle 3 popup, which still lets the player
		// start the match.
		if ( handle == 2 )
		{
			ILSSingleton<ILSCtrlManager> .inst.ActivePopup (3, gameObject, ePopupType.Confirm, 
				ILSSingleton<ILSDataManager>.inst.GetPopupMessage ("notEnoughCP"));
		}
	}

	/// <summary>
	/// The parameter is a nation ID, taken from the button parameter set in OnSetList, not a list
	/// index.
	/// </summary>
	void OnClickSelectNation( int index )
	{
		m_iSelectedINationID = index;

		for ( int i = 0; i < trmMapRoot.childCount; i++ )
		{
			trmMapRoot.GetChild(i).gameObject.SetActive(false);
		}

		trmMapRoot.Find (string.Format ("{0}", index)).gameObject.SetActive (true);

		ILSLiveTeam.m_OpponentTeam.isAMatchEvent = (m_iSelectedINationID == 99) ? true : false;

		// Finds the array position of the selected nation. If no entry matches, m_iSelectedIndex
		// keeps its previous value.
		for ( int i = 0; i < m_cATeamInfoList.cATeamInfo.Length; i++ )
		{
			CATeamInfo cCATeamInfo = m_cATeamInfoList.cATeamInfo [i];
			int iNationID = System.Convert.ToInt32 (cCATeamInfo.param [0]);

			if ( iNationID == m_iSelectedINationID )
			{
				m_iSelectedIndex = i;
				break;
			}
		}
	}
}
