/*
 * Fills one row of a dream league standings list from a CDreamLeagueClub, whose param array holds
 * string fields read by position. SetData first copies the emblem, rank, name, level, nation and
 * win/draw/lose/goal columns, then derives a score from the counts. It then picks a match-state
 * label and button visibility from param[12], marks the player's own club, and lights one of three
 * arrows or a trophy from ILSGlobal.GetDreamLeagueState. All arrows, trophies and the win sprite
 * are switched off before one is turned on, so a reused row does not keep markers from earlier
 * data.
 */
using UnityEngine;
using ILoveSoccer;


public class ILSCtrlItemDSLeagueClub : ILSCtrl 
{
	public ILSCtrlEmblem m_ctrlEmblem 	= null;

	public UILabel m_lblRank			= null;
	public UILabel m_lblClubName 		= null;
	public UILabel m_lblLevel			= null;
	public UILabel m_lblNation 			= null;
	
	public UILabel m_lblWin 			= null;
	public UILabel m_lblDraw			= null;
	public UILabel m_lblLose			= null;
	public UILabel m_lblGoals 			= null;
	public UILabel m_lblLost			= null;
	public UILabel m_lblScore			= null;

	public UILabel m_lblMatchState		= null;

	public UISprite m_sprCheckMark		= null;

	public ILSButtonMessage m_btnMatch	= null;	

	public Transform[] m_trmArraw		= null;
	public Transform[] m_trmTropy		= null;
	public UISprite m_sprWin			= null;

	public void SetData(int nLeagueID, int nGroupID, CDreamLeagueClub cDreamLeagueClub)
	{
		m_ctrlEmblem.SetEmblem(System.Convert.ToInt32(cDreamLeagueClub.param[6]));

		int nClubID = System.Convert.ToInt32(cDreamLeagueClub.param[0]);
		int nTeamID = System.Convert.ToInt32(cDreamLeagueClub.param[2]);
		int nRank	= System.Convert.ToInt32(cDreamLeagueClub.param[1]);
		// A rank of 10 is shown as "-"; every other rank shows the param[1] text as it is.
		m_lblRank.text		= (nRank == 10) ? "-" : cDreamLeagueClub.param[1];
		m_lblClubName.text	= cDreamLeagueClub.param[3];

		m_lblLevel.text = string.Format("[030303]Lv.[-]{0}", cDreamLeagueClub.param[5]);
		string szNation = ILSGlobal.ParseClubNation(cDreamLeagueClub.param[4]);		
		m_lblNation.text = ILSSingleton<ILSDataManager>.inst.GetNationCode(szNation).szName;

		m_lblWin.text	= cDreamLeagueClub.param[7];
		m_lblDraw.text	= cDreamLeagueClub.param[8];
		m_lblLose.text	= cDreamLeagueClub.param[9];
		m_lblGoals.text	= cDreamLeagueClub.param[10];
		m_lblLost.text	= cDreamLeagueClub.param[11];
		// The score is read back from the label texts just set, weighted 3/2/1: 4 wins, 2 draws
		// and 1 loss give 12 + 4 + 1 = 17. Text that is not an integer makes Convert.ToInt32
		// throw.
		m_lblScore.text	= string.Format("{0}", System.Convert.ToInt32(m_lblWin.text)*3 + System.Convert.ToInt32(m_lblDraw.text)*2 + System.Convert.ToInt32(m_lblLose.text));

		// Hidden first, because only match state 2 turns it back on.
		m_sprWin.gameObject.SetActive(false);
		
		bool bEnableButton = false;
		
		// States 0 to 4 each set the label. Any other value leaves m_lblMatchState with its
		// previous text and keeps the match button hidden. Only state 1 enables the button.
		int	nMatchState = System.Convert.ToInt32(cDreamLeagueClub.param[12]);
		if (nMatchState == 0)
		{
			m_lblMatchState.text = string.Empty;
			bEnableButton = false;
			
		}
		else if (nMatchState == 1)
		{
			m_lblMatchState.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "challenge");
			bEnableButton = true;
		}
		else if (nMatchState == 2)
		{
			m_lblMatchState.text = string.Format("[{1}]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "Win"), "f13d3d");
			bEnableButton = false;
			m_sprWin.gameObject.SetActive(true);
		}
		else if (nMatchState == 3)
		{
			m_lblMatchState.text = string.Format("[{1}]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "Draw"), "b7b7b7");
			bEnableButton = false;
		}
		else if (nMatchState == 4)
		{
			m_lblMatchState.text = string.Format("[{1}]{0}[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "Lose"), "00c0ff");
			bEnableButton = false;
		}

		// The comparison uses the team ID from param[2], not the club ID from param[0].
		if (ILSSingleton<ILSClubManager>.inst.GetMyClubID() == nTeamID)
			m_sprCheckMark.alpha = 1;
		else
			m_sprCheckMark.alpha = 0;

		// The match button carries the team ID as its parameter for whatever handles the press.
		m_btnMatch.parameter = nTeamID;
		m_btnMatch.gameObject.SetActive(bEnableButton);

		// Both loops expect m_trmArraw and m_trmTropy to hold at least three entries.
		for (int i=0; i<3; ++i)
			m_trmArraw[i].gameObject.SetActive(false);
		for (int i=0; i<3; ++i)
			m_trmTropy[i].gameObject.SetActive(false);

		// A result of 1 shows the first arrow, 0 the middle one and -1 the third; any other value
		// shows nothing. In league 7, ranks 1 to 3 with a result of 0 show a trophy instead,
		// indexed rank - 1, so rank 1 uses m_trmTropy[0].
		int nUpDown = ILSGlobal.GetDreamLeagueState(nLeagueID, nGroupID, nRank);
		if (nUpDown == 1)
		{
			m_trmArraw[0].gameObject.SetActive(true);
		}
		else if (nUpDown == 0)
		{
			if (nLeagueID == 7 && nRank <= 3)
			{
				m_trmTropy[nRank-1].gameObject.SetActive(true);
			}
			else
			{
				m_trmArraw[1].gameObject.SetActive(true);
			}
		}
		else if (nUpDown == -1)
		{
			m_trmArraw[2].gameObject.SetActive(true);
		}
	}
}
