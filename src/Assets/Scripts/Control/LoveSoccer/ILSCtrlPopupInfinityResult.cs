/*
 * Fills a season result popup from one new-season record. Opening it clears the matching club
 * alarm. Text is written only when nParam is 0; for any other value the popup is shown with
 * whatever text it already had. Two reward lines are chosen by comparing ranks against the global
 * threshold arrays.
 */
using UnityEngine;

public class ILSCtrlPopupInfinityResult : ILSCtrl
{
	public UILabel m_lblSeason;
	public UILabel m_lblRank;
	public UILabel m_lblResult1;
	public UILabel m_lblResult2;
	public UILabel m_lblContent1;
	public UILabel m_lblContent2;

	void OnClickExit()
	{
		gameObject.SetActive(false);
	}

	public void SetPopup(CChallengeNewSeason cNewSeason, int nParam)
	{
		// The alarm is cleared before anything else, so it is cleared even when nParam is not 0.
		ILSSingleton<ILSClubManager>.inst.UpdateMyAlarm(eILSMSGMyClubAlarm.ChallengeNewSeason);

		gameObject.SetActive(true);

		if(nParam == 0)
		{
			int nYear = System.Convert.ToInt32(cNewSeason.param[(int)eILSMSGChallengeNewSeason.SeasonYear]);
			int nSeason = System.Convert.ToInt32(cNewSeason.param[(int)eILSMSGChallengeNewSeason.SeasonRound]);
			int nGroup = System.Convert.ToInt32(cNewSeason.param[(int)eILSMSGChallengeNewSeason.SeasonAreaID]);
			// The group id is rounded down to a multiple of 10 to look up its name; for example,
			// 37 looks up group string 30.
			string szGroup = ILSSingleton<ILSDataManager>.inst.GetString("group", nGroup/10*10);
			int nWinStreak_Group = System.Convert.ToInt32(cNewSeason.param[(int)eILSMSGChallengeNewSeason.SeasonWin]);
			int nWinStreak_Global = System.Convert.ToInt32(cNewSeason.param[(int)eILSMSGChallengeNewSeason.SeasonWinRank]);
			int nPoint_Group = System.Convert.ToInt32(cNewSeason.param[(int)eILSMSGChallengeNewSeason.SeasonWinTotalRank]);
			int nPoint_Global = System.Convert.ToInt32(cNewSeason.param[(int)eILSMSGChallengeNewSeason.SeasonMaxCount]);
			int nRank_Group = System.Convert.ToInt32(cNewSeason.param[(int)eILSMSGChallengeNewSeason.SeasonMaxCountRank]);
			int nRank_Global = System.Convert.ToInt32(cNewSeason.param[(int)eILSMSGChallengeNewSeason.SeasonMaxCountTotalRank]);

			m_lblSeason.text = string.Format("{0} {1} {2} {3} {4} [FFA800]{5}[-]", nYear, ILSSingleton<ILSDataManager>.inst.GetString("label", "year"),
				                                                                  nSeason, ILSSingleton<ILSDataManager>.inst.GetString("label", "season"),
				                                                                  szGroup, ILSSingleton<ILSDataManager>.inst.GetString ("panel", (int)eILSPanel.MatchChallenge));
			// The large rank label shows the value read from SeasonMaxCountTotalRank.
			m_lblRank.text = string.Format("{0}", nRank_Global);
			// Each line reads "value label / rank text", and the rank text is built by formatting
			// the "finishrank" string with the number.
			m_lblResult1.text = string.Format("{0} {1} / {2}\n{3} {4} / {5}", 
			                                  nPoint_Global, ILSSingleton<ILSDataManager>.inst.GetString("label", "streak"), 
			                                  string.Format(ILSSingleton<ILSDataManager>.inst.GetString("tour", "finishrank"), nRank_Group),
			                                  nWinStreak_Group, ILSSingleton<ILSDataManager>.inst.GetString("label", "wins"),
			                                  string.Format(ILSSingleton<ILSDataManager>.inst.GetString("tour", "finishrank"), nWinStreak_Global));
			m_lblResult2.text = string.Format("{0} {1} / {2}\n{3} {4} / {5}",
			                                  nPoint_Global, ILSSingleton<ILSDataManager>.inst.GetString("label", "streak"), 
			                                  string.Format(ILSSingleton<ILSDataManager>.inst.GetString("tour", "finishrank"), nRank_Global),
			                                  nWinStreak_Group, ILSSingleton<ILSDataManager>.inst.GetString("label", "wins"),
			                                  string.Format(ILSSingleton<ILSDataManager>.inst.GetString("tour", "finishrank"), nPoint_Group));

			int iReward_Group = 0;
			int iReward_Global = 0;
			sDataChallengeReward sReward;

			// The group reward table is keyed by the tens digit of the group id; for example,
			// group 37 uses table 3.
			sReward = ILSSingleton<ILSDataManager>.inst.GetChallengeGroupReward(nGroup / 10);
			// Picks the first of seven group thresholds that is at least the value, so the lowest
			// qualifying tier index wins. Together with the next loop, it chooses the two keys
			// shown in m_lblContent1.
			for(int i = 0; i < 7; i++)
			{
				if(ILSGlobal.m_challengeGroupReward[i] >= nRank_Group)
				{
					iReward_Group = i;
					break;
				}
			}
			for(int i = 0; i < 7; i++)
			{
				if(ILSGlobal.m_challengeGroupReward[i] >= nWinStreak_Global)
				{
					iReward_Global = i;
					break;
				}
			}

			m_lblContent1.text = string.Format("{0} / {1}", sReward.szKeyReward1[iReward_Group], sReward.szKeyReward2[iReward_Global]);

			iReward_Group = 0;
			iReward_Global = 0;
			
			// Overall rewards always come from table 5 and the eight-entry overall threshold
			// array.
			sReward = ILSSingleton<ILSDataManager>.inst.GetChallengeGroupReward(5);
			for(int i = 0; i < 8; i++)
			{
				if(ILSGlobal.m_challengeOverallReward[i] >= nRank_Global)
				{
					iReward_Group = i;
					break;
				}
			}
			for(int i = 0; i < 8; i++)
			{
				if(ILSGlobal.m_challengeOverallReward[i] >= nPoint_Group)
				{
					iReward_Global = i;
					break;
				}
			}
			
			// Index 7 is the last overall tier, and it shows "-" instead of a reward key.
			m_lblContent2.text = string.Format("{0} / {1}", iReward_Group == 7 ? "-" : sReward.szKeyReward1[iReward_Group], 
			                                   		 		iReward_Global == 7 ? "-" : sReward.szKeyReward2[iReward_Global]);
		}
	}
}
