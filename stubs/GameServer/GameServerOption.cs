// Stand-in for the game server: the answers of options, coupon, tutorial (J18, J20) from the world.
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
				answer.m_iResult = (int)eILSServerErrorMessage.ReceiveCoupon_IsNotAvailableCouponNumber - (int)eILSMessage.ReceiveCoupon;
			else if (club.m_listCoupon.Contains(szCode))
				answer.m_iResult = (int)eILSServerErrorMessage.ReceiveCoupon_AlreadyUseCouponNumber - (int)eILSMessage.ReceiveCoupon;
			else
			{
				club.m_listCoupon.Add(szCode);
				m_world.SendMail(club, "I Love Soccer", "Coupon " + szCode, coupon.m_iItemID, coupon.m_iCount, 0);
			}
		};
		// the device's push id and whether it wants pushes
		m_mapHandler[eILSMessage.FCMRegister] = (req, answer) => {
			req.m_account.m_szFCMID = req.P(0);
			req.m_account.m_bPush = req.PInt(1) != 0;
		};
	}
}
