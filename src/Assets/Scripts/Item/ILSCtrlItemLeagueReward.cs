/*
 * Fills one reward row with a rank label and two reward labels. The three overloads take GP/SP
 * amounts, a card reward, or parallel arrays from challenge reward data.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemLeagueReward : ILSCtrl 
{
	public UILabel m_lblRank		= null;
	public UILabel m_lblReward1		= null;
	public UILabel m_lblReward2		= null;

	public void SetData(string szRank, string szRewardGP, string szRewardSP)
	{
		m_lblRank.text		= szRank;
		// A "0" amount shows "-"; any other amount is followed by the localized GP or SP unit.
		m_lblReward1.text	= ((szRewardGP == "0") ? "-" : szRewardGP + " " + ILSSingleton<ILSDataManager>.inst.GetString("item", "GP"));
		m_lblReward2.text	= ((szRewardSP == "0") ? "-" : szRewardSP + " " + ILSSingleton<ILSDataManager>.inst.GetString("item", "SP"));
	}

	public void SetData(string szRank, string szReward1, int count, string szReward2)
	{
		m_lblRank.text		= szRank;

		// The first reward is built as item name, card word and count with its unit; a count of 3
		// yields something like "Name Card 3EA" in localized text.
		m_lblReward1.text	= ILSSingleton<ILSDataManager>.inst.GetString("item", szReward1) + " " 
			+ ILSSingleton<ILSDataManager>.inst.GetString("item", "card") + string.Format(" {0}{1}", count, ILSSingleton<ILSDataManager>.inst.GetString("item", "EA"))
			;

		// An empty second reward shows "-".
		m_lblReward2.text	= (szReward2 == string.Empty) ? "-" : szReward2 + " " + ILSSingleton<ILSDataManager>.inst.GetString("item", "GP");
	}

	public void SetData_Challenge(sDataChallengeReward data, int index)
	{
		// index selects the same position in three parallel arrays, so it must be valid for all of
		// them.
		m_lblRank.text		= data.szRankName[index];
		m_lblReward1.text	= data.szKeyReward1[index];
		m_lblReward2.text	= data.szKeyReward2[index];
	}
}
