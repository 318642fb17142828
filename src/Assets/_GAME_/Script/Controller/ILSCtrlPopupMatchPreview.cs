/*
 * Fills a pre-match comparison popup for two clubs from the club, player and match-stat lists. In
 * the player and stat lists, slots 0 to 17 belong to club 0 and slots 18 to 35 to club 1. Within
 * each block, slots 0 to 10 are starters and 11 to 17 are substitutes. For each side, starter
 * cards and then bench cards are attached to that side's field. Emblems and condition penalties
 * are shown, per-stat totals over the first 11 stat slots are computed, and the penalty-driven
 * change is passed to each statistic slider. The bottom label picks a tournament round name from
 * the lobby's static selected-team index.
 */
using ILoveSoccer;
using System;
using UnityEngine;

public class ILSCtrlPopupMatchPreview : ILSCtrl
{
	public ILSCtrlEmblem[] m_ctrlEmblem;
	public UILabel[] m_lblTeame;
	public UILabel[] m_lblCondition;
	public ILSCtrlField[] m_ctrlField;
	public ILSCtrlStatisticSlider[] m_ctrlStatistic;
	public UILabel m_lblTeam;

	/// <summary>
	/// Indexed by ILSPanelMatchTourLobby.mSelectedTeam: entries 0 to 7, 8 to 11, 12 to 13, and 14
	/// for the final. Text in square brackets consists of colour tags.
	/// </summary>
	string[] teamName = {
		"[FFB900]16R[-] 1st", "[FFB900]16R[-] 2nd", "[FFB900]16R[-] 3rd", "[FFB900]16R[-] 4th", "[FFB900]16R[-] 5th", "[FFB900]16R[-] 6th", "[FFB900]16R[-] 7th", "[FFB900]16R[-] 8th", 
		"[FFB900]8R[-] 1st", "[FFB900]8R[-] 2nd", "[FFB900]8R[-] 3rd", "[FFB900]8R[-] 4th", 
		"[FFB900]4R[-] 1st", "[FFB900]4R[-] 2nd", 
		"[FFB900]FINAL[-]"
	};

	private void OnClickExit()
	{
		gameObject.SetActive(false);
	}

	public void SetPopup(CClubList cClubList, CPlayerList cPlayerList, CMatchAddStatsList cMatchAddStatsList)
	{
		gameObject.SetActive(true);

		// The popup is reused, so both fields are cleared before new cards are attached.
		m_ctrlField[0].DeleteAllItem();
		m_ctrlField[1].DeleteAllItem();

		CClub[] cClub = new CClub[2];
		cClub[0] = cClubList.cClub[0];
		cClub[1] = cClubList.cClub[1];

		// param[1] of each club is shown as its name.
		m_lblTeame[0].text = cClub[0].param[1];
		m_lblTeame[1].text = cClub[1].param[1];

		for (int c = 0; c < 2; ++c)
		{
			int count = 0;
			for (int i = 0; i < 11; ++i)
			{
				// Offset 18 moves to the second club's block. A slot from 0 to 10 is shown only if
				// its formation is below FORMATION_SUB1.
				CPlayer cPlayer = cPlayerList.cPlayer[i + (c == 0 ? 0 : 18)];
				if (cPlayer == null)
					continue;

				int id = Convert.ToInt32(cPlayer.param[0]);
				eILSFormation eFormation = (eILSFormation)Convert.ToInt32(cPlayer.param[14]);

				if (eFormation < eILSFormation.FORMATION_SUB1)                // 주전
				{
					GameObject objCard = m_ctrlField[c].AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
					// count keeps running into the bench loop, so substitute cards attach after
					// the starters.
					m_ctrlField[c].Attach(objCard, count++);
					ILSCtrlCard ctrlCard = objCard.GetComponent<ILSCtrlCard>();
					ctrlCard.SetRollPosition(ILSSingleton<ILSClubManager>.inst.GetPlayerRollPos(cClub[c], id));
					ctrlCard.SetPlayerData(eDisplayCardType.Slot, cPlayer);
				}
			}
			// 후보까지 추가	
			for (int i = 11; i < 18; ++i)
			{
				CPlayer cPlayer = cPlayerList.cPlayer[i + (c == 0 ? 0 : 18)];
				if (cPlayer == null)
					continue;

				int id = Convert.ToInt32(cPlayer.param[0]);
				eILSFormation eFormation = (eILSFormation)Convert.ToInt32(cPlayer.param[14]);

				// Slots 11 to 17 are shown only when their formation is FORMATION_SUB1 or later.
				if (eFormation >= eILSFormation.FORMATION_SUB1)                              // 후보
				{
					GameObject objCard = m_ctrlField[c].AddItem(ILSSingleton<ILSCardManager>.inst.m_pfCardSlot.gameObject);
					m_ctrlField[c].Attach(objCard, count++);
					ILSCtrlCard ctrlCard = objCard.GetComponent<ILSCtrlCard>();
					ctrlCard.SetRollPosition(ILSSingleton<ILSClubManager>.inst.GetPlayerRollPos(cClub[c], id));
					ctrlCard.SetPlayerData(eDisplayCardType.Slot, cPlayer);
				}
			}
		}

		m_ctrlEmblem[0].SetEmblem(Convert.ToInt32(cClub[0].param[32]));
		m_ctrlEmblem[1].SetEmblem(Convert.ToInt32(cClub[1].param[32]));

		// param[29] is turned into a percent penalty. The labels add "+" only to positive values:
		// 5 gives "+5%", -3 gives "-3%", and 0 gives "0%".
		int home = ILSGlobal.CalcConditionPenalty(Convert.ToInt32(cClub[0].param[29]));
		int away = ILSGlobal.CalcConditionPenalty(Convert.ToInt32(cClub[1].param[29]));
		m_lblCondition[0].text = home <= 0 ? string.Format("{0}%", home) : string.Format("+{0}%", home);
		m_lblCondition[1].text = away <= 0 ? string.Format("{0}%", away) : string.Format("+{0}%", away);

		float[] fHome = new float[(int)eStatDefine.Num];
		for (int i = 0; i < (int)eStatDefine.Num; ++i)
			fHome[i] = 0;
		// Sums only stat slots 0 to 10, whatever their formation. Stat j is read at param index
		// Attack + j.
		for (int i = 0; i < 11; ++i)
		{
			for (int j = 0; j < (int)eStatDefine.Num; ++j)
			{
				float f = Convert.ToSingle(cMatchAddStatsList.cMatchAddStats[i].param[(int)eILSMSGMatchAddStats.Attack + j]);
				fHome[j] += f;
			}
		}

		float[] fAway = new float[(int)eStatDefine.Num];
		for (int i = 0; i < (int)eStatDefine.Num; ++i)
			fAway[i] = 0;
		for (int i = 0; i < 11; ++i)
		{
			for (int j = 0; j < (int)eStatDefine.Num; ++j)
			{
				float f = Convert.ToSingle(cMatchAddStatsList.cMatchAddStats[18 + i].param[(int)eILSMSGMatchAddStats.Attack + j]);
				fAway[j] += f;
			}
		}

		for (int i = 0; i < (int)eStatDefine.Num; ++i)
		{
			// Float division keeps fractional percents. For example, a total of 200 with home at
			// -10 gives 200 × 0.9 − 200 = −20, the change shown next to the base value.
			float f1 = fHome[i] * (1.0f + home / 100.0f) - fHome[i];
			float f2 = fAway[i] * (1.0f + away / 100.0f) - fAway[i];
			m_ctrlStatistic[i].SetStatistic(fHome[i], fAway[i], f1, f2);
		}

        m_lblTeam.text = teamName[ILSPanelMatchTourLobby.mSelectedTeam];
	}
}
