/*
 * Fills one player ranking row with the player card, the 1-based rank and the club name. Depending
 * on the rank type, it shows goals or assists, read from param slots that depend on the league
 * type.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemPlayerRank : ILSCtrl 
{
	public ILSCtrlCard		m_ctrlPlayer;
	public UILabel			m_lblRank;
	public UILabel			m_lblPoint;
	public UILabel			m_lblClubName;

	public void SetData(CPlayer data, int rank, int leaugeType, int rankType)
	{
		m_ctrlPlayer.SetPlayerData(eDisplayCardType.List, data);
		m_lblRank.text = string.Format("{0}", rank + 1);		
		m_lblClubName.text = data.param[2];

		// League type 0 reads params 74 and 75, and any other value reads 80 and 81. Rank type 0
		// shows goals, and any other value shows assists.
		if (leaugeType == 0)
		{
			if (rankType == 0)
			{
				m_lblPoint.text = data.param[74] + " " + ILSSingleton<ILSDataManager>.inst.GetString("label", "goals");
			}
			else
			{
				m_lblPoint.text = data.param[75] + " " + ILSSingleton<ILSDataManager>.inst.GetString("label", "assist");
			}	
		}
		else
		{
			if (rankType == 0)
			{
				m_lblPoint.text = data.param[80] + " " + ILSSingleton<ILSDataManager>.inst.GetString("label", "goals");
			}
			else
			{
				m_lblPoint.text = data.param[81] + " " + ILSSingleton<ILSDataManager>.inst.GetString("label", "assist");
			}	
		}
	}
}
