/*
 * Shows the player's dream league season result: the season, final rank, GP and SP rewards and the
 * league for next season. SetPopup clears the club alarm for the new season and activates the
 * popup. It fills the labels only when nParam is 0.
 */
using System;
using UnityEngine;
using ILoveSoccer;
using StringDef;

public class ILSCtrlPopupDSLeagueResult : ILSCtrl
{
	public UILabel m_lblSeason;
	public UILabel m_lblState;
	public UILabel m_lblContent1;
	public UILabel m_lblContent2;
	public UILabel m_lblResult;

	void OnClickExit()
	{
		transform.gameObject.SetActive(false);
	}
	// 클럽 매니저의 메일함 쪽으로 저장되는 데이터.
	public void SetPopup( CDreamLeagueNewSeason cNewSeason, int nParam )
	{
		// 클럽 매니저 '경기결과' 아이콘 OFF.
		ILSSingleton<ILSClubManager>.inst.UpdateMyAlarm(eILSMSGMyClubAlarm.DreamLeagueNewSeason);
		
		gameObject.SetActive(true);
		
		if ( nParam == 0 ) // 0이면 새 시즌용 문구 팝업.
		{
			int iYear  	 = System.Convert.ToInt32(cNewSeason.param[0]);
			int iSeason  = System.Convert.ToInt32(cNewSeason.param[1]);
			int iLeague  = System.Convert.ToInt32(cNewSeason.param[2]);
			int iGroup   = System.Convert.ToInt32(cNewSeason.param[3]);
			int iRank	 = System.Convert.ToInt32(cNewSeason.param[4]);

			// 지난 시즌 출력부
			m_lblSeason.text = string.Format
				( 
					"{0} {1} {2} {3}  {4}",
					iYear,
					ILSSingleton<ILSDataManager>.inst.GetString("label", "year"),
					iSeason,
					ILSSingleton<ILSDataManager>.inst.GetString("label", "season"),
					string.Format("[FFA800]{0}[-] {1}",
						ILSSingleton<ILSDataManager>.inst.GetString("leaguename", iLeague), 
						string.Format(ILSSingleton<ILSDataManager>.inst.GetString("dsleague","group"), iGroup))
				);

			m_lblState.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("tour","finishrank"), iRank);
			// League IDs start at 1 while m_listDreamLeague is zero-based, so league 1 reads entry
			// 0. Both reward labels default to "-" until a reward tier is found.
			int iLeagueTable = iLeague - 1;
			m_lblContent1.text = "-";
			m_lblContent2.text = "-";
			sDataDreamLeague groupOfCureleage = ILSSingleton<ILSDataManager>.inst.m_listDreamLeague[iLeagueTable];
			
			// 보상 테이블 차등 적용부
			if(iRank < 10)
			{
				int getRewardIndex;
				
				for(int i = 0; i < 5; ++ i)
				{
					// 등수별 하사 리스트 테이블.
					getRewardIndex = ILSGlobal.m_dreamleaguerankReward[i];
					if( getRewardIndex <= iRank )
					{
						// 참여 상금 & 우승 상금
						m_lblContent1.text = groupOfCureleage.szKeyRewardGP[i] == "0" ? "-" : groupOfCureleage.szKeyRewardGP[i] + " " + ILSSingleton<ILSDataManager>.inst.GetString("item", "GP");
						m_lblContent2.text = groupOfCureleage.szKeyRewardSP[i] == "0" ? "-" : groupOfCureleage.szKeyRewardSP[i] + " " + ILSSingleton<ILSDataManager>.inst.GetString("item", "SP") ;
						break;
					}
				}
			}
			
			// 다음 시즌 리그.
			int iNextState = ILSGlobal.GetDreamLeagueState(iLeague,iGroup,iRank);
			string szNextLeague = ILSSingleton<ILSDataManager>.inst.GetString("leaguename", iLeague+iNextState );
			
			if ( iNextState < 0 ) // 강등의 경우.
			{
				m_lblResult.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("dsleague","result0"), szNextLeague );
			}
			else if ( iNextState == 0 ) // 유지의 경우.
			{
				m_lblResult.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("dsleague","result1"), szNextLeague );
			}
			else if ( iNextState > 0 ) // 승급의 경우.
			{
				m_lblResult.text = string.Format("{0}\n{1}",ILSSingleton<ILSDataManager>.inst.GetString("label","congratulation"), string.Format(ILSSingleton<ILSDataManager>.inst.GetString("dsleague","result2"), szNextLeague ));
			}
		}
	}
}
