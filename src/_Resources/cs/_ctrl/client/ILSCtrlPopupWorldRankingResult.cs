/*
 * Shows the player's result from the last world-ranking season and marks that alarm as handled.
 * When nParam is 0, SetPopup reads season, sub-season, score and rank from the parameters, fills
 * the labels, and looks up the GP and SP rewards for that rank.
 */
using UnityEngine;
using System;

public class ILSCtrlPopupWorldRankingResult : ILSCtrl
{
	public UILabel m_lblSeason;
	public UILabel m_lblRank;
	public UILabel m_lblResult;	
	public UILabel m_lblTitle1;
	public UILabel m_lblContent1;
	public UILabel m_lblTitle2;
	public UILabel m_lblContent2;
	
	// button evnet
	void OnClickExit() //!< 나간다
	{
		gameObject.SetActive(false);

	}

    public void SetPopup( CWorldRankingNewSeason cNewSeason, int nParam  )
	{
        ILSSingleton<ILSClubManager>.inst.UpdateMyAlarm( eILSMSGMyClubAlarm.WorldRankingNewSeason );
		gameObject.SetActive(true);		
		
		// For any other nParam, the popup opens without changing its labels.
		if(  nParam == 0 )
		{
			int iSeason = Convert.ToInt32(cNewSeason.param[0]);
			int iSubSeason = Convert.ToInt32(cNewSeason.param[1]);
			int iScore = Convert.ToInt32(cNewSeason.param[2]);
			int iRank = Convert.ToInt32(cNewSeason.param[3]);
			
			m_lblSeason.text = string.Format("{0} {1} {2} {3} [FFA800]{4}[-]"
				, iSeason	
				, ILSSingleton<ILSDataManager>.inst.GetString( "label", "year" )
				, iSubSeason	
				, ILSSingleton<ILSDataManager>.inst.GetString( "label", "season" )
				, ILSSingleton<ILSDataManager>.inst.GetString( "panel", ((int)eILSPanel.MatchWorldRaking )) );	
			m_lblRank.text = string.Format("{0}", iRank);
            m_lblResult.text = string.Format("{1} / {0}P", iScore, string.Format( ILSSingleton<ILSDataManager>.inst.GetString( "tour", "finishrank" ), iRank ) );		
			
			// Checks the 13 thresholds in order, and the first one at or below the rank wins.
			// Threshold i reads reward row 12 - i, so the reward table is read back to front.
			for(int i=0; i<13; ++i )
			{	
				if(ILSGlobal.m_worldrankingReward[i] <= iRank )
				{				
					sDataWorldRanking cItem = ILSSingleton<ILSDataManager>.inst.m_listWorldRanking[12-i];
					
                    // A reward of "0" is shown as "-".
                    m_lblContent1.text = cItem.szKeyRewardGP == "0" ? "-" : cItem.szKeyRewardGP + " " + ILSSingleton<ILSDataManager>.inst.GetString( "item", "GP");
                    m_lblContent2.text = cItem.szKeyRewardSP == "0" ? "-" : cItem.szKeyRewardSP + " " + ILSSingleton<ILSDataManager>.inst.GetString( "item", "SP" );
					break;
				}
			}			
		}		
	}
	
} //!< end of class
