/*
 * Fills one ranking row from one of three ranker types. Each SetData overload reads its fields
 * from its own param positions to set the level, nation, club name, emblem, rank and score. Each
 * one highlights the player's own club with a red rank and a visible check mark. Only the
 * world-ranking overload sets the trophies and the goal and lost labels.
 */
using System;
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemRankFriend : ILSCtrl
{
	public ILSCtrlEmblem		m_ctrlEmblem;
	public UILabel				m_lblClubName;
	public UILabel				m_lblRank;
	public UILabel				m_lblScore;
	public UILabel				m_lblGoal;
	public UILabel				m_lblLost;
	public UILabel				m_lblLevel;
	public UILabel				m_lblNation;

	public UISprite				m_sprCheckMark;

	public Transform[]			m_trmTropy;
	
	public void SetData(CWorldRankingRanker data) 
	{
		// The world ranking reads the club id from param[0], the club type from param[11], the
		// score from param[5] and the emblem from param[4].
		int iClubID = System.Convert.ToInt32(data.param[0]);
		int iClubType = System.Convert.ToInt32(data.param[11]);
		int iScore = System.Convert.ToInt32(data.param[5]);
		int nEmblemID = System.Convert.ToInt32(data.param[4]);

		m_lblLevel.text = string.Format("[030303]Lv.[-]{0}", data.param[3]);

		// The nation code is parsed out of param[2] and resolved to a display name.
		string szNation = ILSGlobal.ParseClubNation(data.param[2]);
        m_lblNation.text = ILSSingleton<ILSDataManager>.inst.GetNationCode(szNation).szName;						
		m_lblClubName.text	= data.param[1];
		m_szItemName		= m_lblClubName.text;

		m_ctrlEmblem.SetEmblem(System.Convert.ToInt32(data.param[4]));

		int iRank			= System.Convert.ToInt32(data.param[12]);		
		
		// Rank 0 is shown as "-", and any other value is shown as the raw param text.
		m_lblRank.text			= iRank == 0 ? "-" : data.param[12];
		// Red marks the player's own club and white marks every other club.
		m_lblRank.color			= ILSSingleton<ILSClubManager>.inst.GetMyClubID() != iClubID ? new Color(1.0f, 1.0f, 1.0f) : new Color(1.0f, 0.0f, 0.0f);

		// All three trophies are hidden first so that a reused row doesn't keep an earlier one.
		// Ranks 1 to 3 then show m_trmTropy[rank - 1], so the array needs at least three entries.
		for (int i = 0; i < 3; ++i)
		{
			m_trmTropy[i].gameObject.SetActive(false);
		}

		if (iRank <= 3 && iRank > 0)
		{
			m_trmTropy[iRank - 1].gameObject.SetActive(true);
		}
		
		// The score is shown with a P suffix, for example "1200P".
		m_lblScore.text = string.Format("{0}P", iScore);
        m_lblGoal.text = string.Format("{0}", data.param[9]);
        m_lblLost.text = string.Format("{0}", data.param[10]);
		
		// The check mark is fully visible only for the player's own club.
		m_sprCheckMark.alpha	= ILSSingleton<ILSClubManager>.inst.GetMyClubID() != iClubID ? 0 : 1;
	}

	/// <summary>
	/// The event ranker takes its rank text from param[0] without the "-" substitution. It leaves
	/// the trophies and the goal and lost labels untouched.
	/// </summary>
	public void SetData(CEventRanker data)
	{
		int iClubID = System.Convert.ToInt32(data.param[2]);
		int iPoint	= System.Convert.ToInt32(data.param[1]);

		m_lblLevel.text		= string.Format("[030303]Lv.[-]{0}", data.param[5]);

		string szNation = ILSGlobal.ParseClubNation(data.param[4]);
		m_lblNation.text = ILSSingleton<ILSDataManager>.inst.GetNationCode(szNation).szName;						
		m_lblClubName.text	= data.param[3];
		m_szItemName		= m_lblClubName.text;

		m_ctrlEmblem.SetEmblem(System.Convert.ToInt32(data.param[6]));

		m_lblRank.text		= data.param[0];
		m_lblRank.color		= ILSSingleton<ILSClubManager>.inst.GetMyClubID() != iClubID ? new Color(1.0f, 1.0f, 1.0f) : new Color(1.0f, 0.0f, 0.0f);

		m_lblScore.text		= string.Format("{0}P", iPoint);

		m_sprCheckMark.alpha	= ILSSingleton<ILSClubManager>.inst.GetMyClubID() != iClubID ? 0 : 1;
	}
	
	/// <summary>
	/// The challenge ranker reads its rank from param[6], its score from param[7] and its emblem
	/// from param[8]. The score is followed by the winShot label.
	/// </summary>
	public void SetData(CChallengeRanker data)
	{
		int iClubID = System.Convert.ToInt32(data.param[2]);
		int iScore	= System.Convert.ToInt32(data.param[7]);

		m_lblLevel.text		= string.Format("[030303]Lv.[-]{0}", data.param[5]);

		string szNation = ILSGlobal.ParseClubNation(data.param[4]);
		m_lblNation.text = ILSSingleton<ILSDataManager>.inst.GetNationCode(szNation).szName;						
		m_lblClubName.text	= data.param[3];
		m_szItemName		= m_lblClubName.text;

		m_ctrlEmblem.SetEmblem(System.Convert.ToInt32(data.param[8]));

		m_lblRank.text		= data.param[6];
		m_lblRank.color		= ILSSingleton<ILSClubManager>.inst.GetMyClubID() != iClubID ? new Color(1.0f, 1.0f, 1.0f) : new Color(1.0f, 0.0f, 0.0f);

		m_lblScore.text		= string.Format("{0}{1}", iScore, ILSSingleton<ILSDataManager>.inst.GetString("label", "winShot"));

		m_sprCheckMark.alpha	= ILSSingleton<ILSClubManager>.inst.GetMyClubID() != iClubID ? 0 : 1;
	}
}
