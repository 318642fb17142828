// Stand-in for the game server: the answers of options, coupon, tutorial from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddOptionHandlers()
	{
		// a known coupon, once a club: its reward goes to the mail box
		m_mapHandler[eILSMessage.ReceiveCoupon] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			string szCode = req.P(0).ToUpperInvariant();
			GameWorld.Coupon coupon;
			if (!m_world.m_mapCoupon.TryGetValue(szCode, out coupon))
				answer.Refuse(eILSServerErrorMessage.ReceiveCoupon_IsNotAvailableCouponNumber);
			else if (club.m_listCoupon.Contains(szCode))
				answer.Refuse(eILSServerErrorMessage.ReceiveCoupon_AlreadyUseCouponNumber);
			else
			{
				club.m_listCoupon.Add(szCode);
				m_world.SendMail(club, "I Love Soccer", "112", coupon.m_iItemID, coupon.m_iCount, 0);	// String.csv mail 112: coupon reward
			}
		};
		// a tutorial mission done (clearing one again changes nothing); Param 1: this one finished them all
		m_mapHandler[eILSMessage.MissionTutorialClear] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			int iID = req.PInt(0);
			if (!m_world.TutorialMissions().Contains(iID))
				throw new FormatException("no tutorial mission " + iID);
			if (m_world.MissionCount(club, iID) == 0)
			{
				m_world.AddMission(club, iID, 1);
				answer.m_iParam = m_world.TutorialMissions().TrueForAll(i => m_world.MissionCount(club, i) > 0) ? 1 : 0;
			}
			answer.SetList("MissionTutorialList", MissionRows(club, true));
		};
		// the device's push id and whether it wants pushes
		m_mapHandler[eILSMessage.FCMRegister] = (req, answer) => {
			req.m_account.m_szFCMID = req.P(0);
			req.m_account.m_bPush = req.PInt(1) != 0;
		};
	}
}
