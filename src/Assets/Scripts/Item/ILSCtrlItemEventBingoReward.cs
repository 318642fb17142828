/*
 * Shows one bingo line reward: the line label, the reward text from ILSGlobal.RewardItemString,
 * and a result object shown when Rewarded is true.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemEventBingoReward : ILSCtrl 
{
	// 라인 번호
	public UILabel m_lblLine	= null;
	public UILabel m_lblReward1	= null;
	public GameObject m_objResult = null;

	public void SetData(sDataEventBingo_Reward sData, bool Rewarded)
	{
		m_lblLine.text		= string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "bingoLineComp"), sData.iIndex + 1);
		m_lblReward1.text	= ILSGlobal.RewardItemString(sData.iItemID, sData.iCount);

		m_objResult.gameObject.SetActive(Rewarded);
	}
}
