/*
 * Fills one member row of an association list from the string fields in data.param, read by fixed
 * position. The club ID at position 2 is compared with the player's own club, which hides the
 * detail button on one's own row; on other rows that button carries the ID, and the row's own
 * ILSButtonMessage always does. Leader and sub-leader flags pick a role label, with leader winning
 * if both are set. Funds show as remaining over maximum, and an optional last-connection label
 * turns seconds into a status text.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemAssosiationMember : ILSCtrl
{
	public ILSCtrlEmblem m_ctrlEmblem;
	public UILabel m_lblLastConn;
	public UILabel m_lblNation;
	public UILabel m_lblClubName;
	public UILabel m_lblClubLevel;
	public UILabel m_lblClubDesc;
	public UILabel m_lblState;
	public UILabel m_lblFundsTotal;
	public UILabel m_lblFundsRemain;
	public ILSButtonMessage m_btnDetail;

	public void SetData(CAssociationMember data)
	{
		int id = System.Convert.ToInt32(data.param[2]);
		// Positions 0 and 1 hold flags where "0" means false and any other string means true.
		bool leader = data.param[0] == "0" ? false : true;
		bool sub = data.param[1] == "0" ? false : true;

		bool bMyClub = ILSSingleton<ILSClubManager>.inst.GetMyClubID() == id ? true : false;

		m_ctrlEmblem.SetEmblem(System.Convert.ToInt32(data.param[7]));

		m_lblClubName.text = data.param[3];
		m_szItemName = m_lblClubName.text;

		string nation = ILSGlobal.ParseClubNation(data.param[4]);
		m_lblNation.text = ILSSingleton<ILSDataManager>.inst.GetNationCode(nation).szName;
		m_lblClubLevel.text = string.Format("[030303]Lv.[-]{0}", data.param[5]);
		m_lblClubDesc.text = data.param[6];

		m_lblState.text = string.Empty;
		
		if (leader) 
		{
			m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "leader");
		}
		else if (sub)
		{
			m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "subLeader");
		}

		int iEquityMax = System.Convert.ToInt32(data.param[8]);
		int iEquityUsed = System.Convert.ToInt32(data.param[9]);
		// Remaining funds are maximum minus used, so 5000 and 1200 give 3,800 over 5,000, with
		// group separators from the n0 format.
		m_lblFundsRemain.text = string.Format("{0:n0}", (iEquityMax - iEquityUsed));
		m_lblFundsTotal.text = string.Format("/{0:n0}", iEquityMax);
		
		if (bMyClub)
		{
			m_btnDetail.gameObject.SetActive(false);
		}
		else
		{
			m_btnDetail.gameObject.SetActive(true);
			m_btnDetail.parameter = id;
		}

		gameObject.GetComponent<ILSButtonMessage>().parameter = id;

		if (m_lblLastConn != null)
		{
			int sec = System.Convert.ToInt32(data.param[12]);
			int min = sec / 60;
			int hour = min / 60;
			// The day count is capped at 3, so any gap of three days or more lands in the same
			// state.
			int day = Mathf.Min(3, hour / 24);

			int state = 0;
			int value = 0;

			// Later checks overwrite earlier ones, so the largest unit wins. Up to 10 minutes is
			// state 0 with no value, over 10 minutes is state 1, an hour or more is state 2, one
			// or two days is state 3, and three days or more is state 4. For example, 7200 seconds
			// gives state 2 with value 2.
			if (min > 10)
			{
				state = 1;
				value = min;
			}

			if (hour > 0)
			{
				state = 2;
				value = hour;
			}

			if (day > 0)
			{
				state = day < 3 ? 3 : 4;
				value = day;
			}

			if (state == 0)
			{
				// The state 0 text is shown without an argument.
				m_lblLastConn.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("friend", string.Format("state{0}", state)));
			}
			else
			{
				m_lblLastConn.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("friend", string.Format("state{0}", state)), value);
			}
		}
	}
}
