// Stand-in for the game server: the answers of the association from the world: found, find, join by
// request or invitation (mails of the mail box), information, members, buildings and buffs, the shop, the
// leader's acts and the members' donations and attendance. An accepted mail is deleted by the client (DeleteMail). Rights are checked here, as the real server would.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	const int ITEM_ASSOCIATION_MAIL = 901;
	const string MAIL_INVITE = "160", MAIL_RELEASE = "161", MAIL_CLOSURE = "162", MAIL_JOIN = "163";	// String.csv mail titles

	void AddAssociationHandlers()
	{
		m_mapHandler[eILSMessage.AssociationInfo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Association association = MyAssociation(club);
			List<string[]> listInfo = new List<string[]>();
			List<string[]> listMember = new List<string[]>();
			if (association != null)
			{
				listInfo.Add(AssociationInfoRow(association));
				listMember.Add(AssociationMemberRow(association, club));
			}
			answer.SetList("AssociationInfoList", listInfo);
			answer.SetList("AssociationMemberList", listMember);
		};
		// by name part; an empty name lists them all
		m_mapHandler[eILSMessage.AssociationSearchList] = (req, answer) => {
			List<string[]> list = new List<string[]>();
			foreach (GameWorld.Association association in m_world.m_mapAssociation.Values)
			{
				if (association.m_szName.IndexOf(req.P(0), StringComparison.OrdinalIgnoreCase) >= 0)
					list.Add(AssociationInfoRow(association));
			}
			answer.SetList("AssociationInfoList", list);
		};
		m_mapHandler[eILSMessage.AssociationMemberList] = (req, answer) => {
			GameWorld.Association association = MyAssociation(req.MyClub());
			if (association == null)
			{
				answer.Refuse(eILSServerErrorMessage.AssociationMemberList_IsNotJoinAssociation);
				return;
			}
			List<string[]> list = new List<string[]>();
			foreach (int iClubID in association.m_listMember)
				list.Add(AssociationMemberRow(association, m_world.GetClub(iClubID)));
			answer.SetList("AssociationMemberList", list);
		};
		m_mapHandler[eILSMessage.AssociationFound] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			if (club.m_iAssociationID != 0)
				answer.Refuse(eILSServerErrorMessage.AssociationFound_AlreadyJoinOtherAssociation);
			else if (club.m_iLevel < GameWorld.ASSOCIATION_FOUND_LEVEL)
				answer.Refuse(eILSServerErrorMessage.AssociationFound_IsNotClubLevelAssociationFound);
			else if (club.m_iSP < GameWorld.ASSOCIATION_FOUND_SP)
				answer.Refuse(eILSServerErrorMessage.AssociationFound_IsNotEnoughSP);
			else if (m_world.FindAssociation(req.P(0)) != null)
				answer.Refuse(eILSServerErrorMessage.AssociationFound_AlreadyExistName);
			else
			{
				club.m_iSP -= GameWorld.ASSOCIATION_FOUND_SP;
				m_world.NewAssociation(club, req.P(0));
			}
		};
		m_mapHandler[eILSMessage.AssociationClose] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Association association = MyAssociation(club);
			if (association == null)
				answer.Refuse(eILSServerErrorMessage.AssociationClose_IsNotJoinAssociation);
			else if (association.m_iLeaderID != club.m_iID)
				answer.Refuse(eILSServerErrorMessage.AssociationClose_IsNotAssociationLeader);
			else
			{
				foreach (int iClubID in association.m_listMember.ToArray())
				{
					GameWorld.Club member = m_world.GetClub(iClubID);
					m_world.LeaveAssociation(association, member);
					if (member != club)
						m_world.SendMail(member, association.m_szName, MAIL_CLOSURE, ITEM_ASSOCIATION_MAIL, 0, association.m_iID);
				}
				m_world.m_mapAssociation.Remove(association.m_iID);
			}
		};
		// the leader or sub-leader invites a club by name: a mail that the club accepts (AssociationInviteAccept)
		m_mapHandler[eILSMessage.AssociationInvite] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Association association = MyAssociation(club);
			GameWorld.Club target = m_world.FindClub(req.P(0));
			if (target == null)
				answer.Refuse(eILSServerErrorMessage.AssociationInvite_IsNotExistClub);
			else if (association == null)
				answer.Refuse(eILSServerErrorMessage.AssociationInvite_IsNotJoinAssociation);
			else if (association.m_iLeaderID != club.m_iID && association.m_iSubLeaderID != club.m_iID)
				answer.Refuse(eILSServerErrorMessage.AssociationInvite_IsNotAssociationLeaderOrSubLeader);
			else if (m_world.IsAssociationFull(association))
				answer.Refuse(eILSServerErrorMessage.AssociationInvite_AssociationMemberFull);
			else if (target.m_iAssociationID != 0)
				answer.Refuse(eILSServerErrorMessage.AssociationInvite_AlreadyJoinOtherAssociation);
			else if (target.m_iLevel < GameWorld.ASSOCIATION_JOIN_LEVEL)
				answer.Refuse(eILSServerErrorMessage.AssociationInvite_LowTargetClubLevel);
			else
				m_world.SendMail(target, association.m_szName, MAIL_INVITE, ITEM_ASSOCIATION_MAIL, 0, association.m_iID);
		};
		// a club asks to join: a mail to the leader, who accepts it (AssociationJoinAccept)
		m_mapHandler[eILSMessage.AssociationJoin] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Association association;
			m_world.m_mapAssociation.TryGetValue(req.PInt(0), out association);
			if (club.m_iLevel < GameWorld.ASSOCIATION_JOIN_LEVEL)
				answer.Refuse(eILSServerErrorMessage.AssociationJoin_LowTargetClubLevel);
			else if (club.m_iAssociationID != 0)
				answer.Refuse(eILSServerErrorMessage.AssociationJoin_AlreadyJoinOtherAssociation);
			else if (association == null)
				answer.Refuse(eILSServerErrorMessage.AssociationJoin_IsNotExistAssociation);
			else if (m_world.IsAssociationFull(association))
				answer.Refuse(eILSServerErrorMessage.AssociationJoin_AssociationMemberFull);
			else
				m_world.SendMail(m_world.GetClub(association.m_iLeaderID), club.m_szName, MAIL_JOIN, ITEM_ASSOCIATION_MAIL, 0, club.m_iID);
		};
		m_mapHandler[eILSMessage.AssociationInviteAccept] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Association association;
			m_world.m_mapAssociation.TryGetValue(req.PInt(0), out association);
			if (club.m_iAssociationID != 0)
				answer.Refuse(eILSServerErrorMessage.AssociationInviteAccept_AlreadyJoinOtherAssociation);
			else if (association == null)
				answer.Refuse(eILSServerErrorMessage.AssociationInviteAccept_IsNotExistAssociation);
			else if (m_world.IsAssociationFull(association))
				answer.Refuse(eILSServerErrorMessage.AssociationInviteAccept_AssociationMemberFull);
			else
				m_world.JoinAssociation(association, club);
		};
		m_mapHandler[eILSMessage.AssociationJoinAccept] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Association association = MyAssociation(club);
			GameWorld.Club target = m_world.GetClub(req.PInt(0));
			if (association == null)
				answer.Refuse(eILSServerErrorMessage.AssociationJoinAccept_IsNotJoinAssociation);
			else if (association.m_iLeaderID != club.m_iID)
				answer.Refuse(eILSServerErrorMessage.AssociationJoinAccept_IsNotAssociationLeader);
			else if (m_world.IsAssociationFull(association))
				answer.Refuse(eILSServerErrorMessage.AssociationJoinAccept_AssociationMemberFull);
			else if (target == null || target.m_iAssociationID != 0)
				answer.Refuse(eILSServerErrorMessage.AssociationJoinAccept_AlreadyJoinOtherAssociation);
			else
				m_world.JoinAssociation(association, target);
		};
		m_mapHandler[eILSMessage.AssociationExpulsion] = (req, answer) => {
			GameWorld.Club target = m_world.GetClub(req.PInt(0));
			GameWorld.Association association = LeaderAssociation(req, answer, eILSServerErrorMessage.AssociationExpulsion_IsNotJoinAssociation,
				eILSServerErrorMessage.AssociationExpulsion_IsNotAssociationLeader);
			if (association == null)
				return;
			if (target == null || target.m_iAssociationID != association.m_iID || target.m_iID == association.m_iLeaderID)
				answer.Refuse(eILSServerErrorMessage.AssociationExpulsion_IsNotSameAssociationMember);
			else
			{
				m_world.LeaveAssociation(association, target);
				m_world.SendMail(target, association.m_szName, MAIL_RELEASE, ITEM_ASSOCIATION_MAIL, 0, association.m_iID);
			}
		};
		// the fund pays the AssociationLevel table's contribution of the current level
		m_mapHandler[eILSMessage.AssociationLevelUp] = (req, answer) => {
			GameWorld.Association association = LeaderAssociation(req, answer, eILSServerErrorMessage.AssociationLevelUp_IsNotJoinAssociation,
				eILSServerErrorMessage.AssociationLevelUp_IsNotAssociationLeader);
			if (association == null)
				return;
			int iCost = m_world.AssociationLevelRow(association.m_iLevel)[0];
			if (iCost == 0 || m_world.AssociationFund(association) < iCost)
				answer.Refuse(eILSServerErrorMessage.AssociationLevelUp_IsNotEnoughContribution);
			else
			{
				association.m_iUseContribution += iCost;
				association.m_iLevel++;
			}
		};
		m_mapHandler[eILSMessage.AssociationLeaderChange] = (req, answer) => {
			GameWorld.Club target = m_world.GetClub(req.PInt(0));
			GameWorld.Association association = LeaderAssociation(req, answer, eILSServerErrorMessage.AssociationLeaderChange_IsNotJoinAssociation,
				eILSServerErrorMessage.AssociationLeaderChange_IsNotAssociationLeader);
			if (association == null)
				return;
			if (target == null || target.m_iAssociationID != association.m_iID)
				answer.Refuse(eILSServerErrorMessage.AssociationLeaderChange_IsNotSameAssociationMember);
			else
			{
				if (association.m_iSubLeaderID == target.m_iID)
					association.m_iSubLeaderID = 0;
				association.m_iLeaderID = target.m_iID;
			}
		};
		m_mapHandler[eILSMessage.AssociationSubLeaderChange] = (req, answer) => {
			GameWorld.Club target = m_world.GetClub(req.PInt(0));
			GameWorld.Association association = LeaderAssociation(req, answer, eILSServerErrorMessage.AssociationSubLeaderChange_IsNotJoinAssociation,
				eILSServerErrorMessage.AssociationSubLeaderChange_IsNotAssociationLeader);
			if (association == null)
				return;
			if (target == null || target.m_iAssociationID != association.m_iID || target.m_iID == association.m_iLeaderID)
				answer.Refuse(eILSServerErrorMessage.AssociationSubLeaderChange_IsNotSameAssociationMember);
			else
				association.m_iSubLeaderID = target.m_iID;
		};
		m_mapHandler[eILSMessage.AssociationNameChange] = (req, answer) => {
			GameWorld.Association association = LeaderAssociation(req, answer, eILSServerErrorMessage.AssociationNameChange_IsNotJoinAssociation,
				eILSServerErrorMessage.AssociationNameChange_IsNotAssociationLeader);
			if (association == null)
				return;
			if (m_world.FindAssociation(req.P(0)) != null)
				answer.Refuse(eILSServerErrorMessage.AssociationNameChange_AlreadyExistName);
			else if (m_world.AssociationFund(association) < GameWorld.ASSOCIATION_RENAME)
				answer.Refuse(eILSServerErrorMessage.AssociationNameChange_IsNotEnoughContribution);
			else
			{
				association.m_iUseContribution += GameWorld.ASSOCIATION_RENAME;
				association.m_szName = req.P(0);
			}
		};
		m_mapHandler[eILSMessage.AssociationNoticeChange] = (req, answer) => {
			GameWorld.Association association = LeaderAssociation(req, answer, eILSServerErrorMessage.AssociationNoticeChange_IsNotJoinAssociation,
				eILSServerErrorMessage.AssociationNoticeChange_IsNotAssociationLeader);
			if (association != null)
				association.m_szNotice = req.P(0);
		};
		m_mapHandler[eILSMessage.AssociationIntroduceChange] = (req, answer) => {
			GameWorld.Association association = LeaderAssociation(req, answer, eILSServerErrorMessage.AssociationIntroduceChange_IsNotJoinAssociation,
				eILSServerErrorMessage.AssociationIntroduceChange_IsNotAssociationLeader);
			if (association != null)
				association.m_szIntroduce = req.P(0);
		};
		m_mapHandler[eILSMessage.AssociationEmblemChange] = (req, answer) => {
			GameWorld.Association association = LeaderAssociation(req, answer, eILSServerErrorMessage.AssociationEmblemChange_IsNotJoinAssociation,
				eILSServerErrorMessage.AssociationEmblemChange_IsNotAssociationLeader);
			if (association != null)
				association.m_szEmblem = req.P(0);
		};
		// the leader goes last: with others left the leadership passes to the sub-leader or the first member
		m_mapHandler[eILSMessage.AssociationLeave] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Association association = MyAssociation(club);
			if (association == null)
			{
				answer.Refuse(eILSServerErrorMessage.AssociationLeave_IsNotJoinAssociation);
				return;
			}
			m_world.LeaveAssociation(association, club);
			if (association.m_listMember.Count == 0)
				m_world.m_mapAssociation.Remove(association.m_iID);
			else if (association.m_iLeaderID == club.m_iID)
			{
				association.m_iLeaderID = association.m_iSubLeaderID != 0 ? association.m_iSubLeaderID : association.m_listMember[0];
				association.m_iSubLeaderID = 0;
			}
		};
		// once a day, one of the three kinds of ILSCtrlPopupAssosiationDonation (P0: 0~2)
		m_mapHandler[eILSMessage.AssociationDonation] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Association association = MyAssociation(club);
			int iKind = req.PInt(0);
			if (iKind < 0 || iKind >= GameWorld.ASSOCIATION_DONATION_SP.Length)
				throw new FormatException("no donation " + iKind);
			if (association == null)
				answer.Refuse(eILSServerErrorMessage.AssociationDonation_IsNotJoinAssociation);
			else if (club.m_dtDonation.Date == GameWorld.Now().Date)
				answer.Refuse(eILSServerErrorMessage.AssociationDonation_IsNotCanDonationCool);
			else if (club.m_iSP < GameWorld.ASSOCIATION_DONATION_SP[iKind] || club.m_iGP < GameWorld.ASSOCIATION_DONATION_GP[iKind])
				answer.Refuse(eILSServerErrorMessage.AssociationDonation_IsNotEnoughSP);
			else
			{
				club.m_dtDonation = GameWorld.Now();
				club.m_iSP -= GameWorld.ASSOCIATION_DONATION_SP[iKind];
				club.m_iGP -= GameWorld.ASSOCIATION_DONATION_GP[iKind];
				Contribute(association, club, GameWorld.ASSOCIATION_DONATION_CONTRIBUTION[iKind]);
				m_world.Give(club, GameWorld.ITEM_AUTO_MATCH, GameWorld.ASSOCIATION_DONATION_TICKET[iKind]);
			}
		};
		m_mapHandler[eILSMessage.AssociationAttendance] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Association association = MyAssociation(club);
			if (association == null)
				answer.Refuse(eILSServerErrorMessage.AssociationAttendance_IsNotJoinAssociation);
			else if (club.m_dtAttendance.Date == GameWorld.Now().Date)
				answer.Refuse(eILSServerErrorMessage.AssociationAttendance_IsNotCanAttendanceCool);
			else
			{
				club.m_dtAttendance = GameWorld.Now();
				Contribute(association, club, GameWorld.ASSOCIATION_ATTENDANCE);
			}
		};
		// building P0 (1~5) one level up, paid from the fund by the AssociationBuildingLevel table
		m_mapHandler[eILSMessage.AssociationBuildingUpgrade] = (req, answer) => {
			GameWorld.Association association = ManagerAssociation(req, answer, eILSServerErrorMessage.AssociationBuildingUpgrade_IsNotJoinAssociation,
				eILSServerErrorMessage.AssociationBuildingUpgrade_IsNotAssociationLeaderOrSubLeader);
			if (association == null)
				return;
			int iBuilding = Building(req);
			int iCost = m_world.BuildingUpgradeCost(iBuilding, association.m_arrBuilding[iBuilding] + 1);
			if (association.m_arrBuilding[iBuilding] >= GameWorld.ASSOCIATION_BUILDING_MAX || iCost == 0)
				answer.Refuse(eILSServerErrorMessage.AssociationBuildingUpgrade_AlreadyBuildingMaxLevel);
			else if (m_world.AssociationFund(association) < iCost)
				answer.Refuse(eILSServerErrorMessage.AssociationBuildingUpgrade_IsNotEnoughContribution);
			else
			{
				association.m_iUseContribution += iCost;
				association.m_arrBuilding[iBuilding]++;
			}
		};
		// building P0's buff for P1 * 12 hours (2: a day, 4: two days), paid by the AssociationBuildingBuffFund table
		m_mapHandler[eILSMessage.AssociationBuildingBuff] = (req, answer) => {
			GameWorld.Association association = ManagerAssociation(req, answer, eILSServerErrorMessage.AssociationBuildingBuff_IsNotJoinAssociation,
				eILSServerErrorMessage.AssociationBuildingBuff_IsNotAssociationLeaderOrSubLeader);
			if (association == null)
				return;
			int iBuilding = Building(req);
			int iCost = m_world.BuildingBuffCost(iBuilding, association.m_listMember.Count) * req.PInt(1) / 2;
			if (GameWorld.SecondsLeft(association.m_arrBuildingEnd[iBuilding]) > 0)
				answer.Refuse(eILSServerErrorMessage.AssociationBuildingBuff_AlreadyUseBuff);
			else if (m_world.AssociationFund(association) < iCost)
				answer.Refuse(eILSServerErrorMessage.AssociationBuildingBuff_IsNotEnoughContribution);
			else
			{
				association.m_iUseContribution += iCost;
				association.m_arrBuildingEnd[iBuilding] = GameWorld.Now().AddHours(12 * req.PInt(1));
			}
		};
		m_mapHandler[eILSMessage.AssociationShopList] = (req, answer) => {
			List<string[]> list = new List<string[]>();
			foreach (GameWorld.ShopItem item in m_world.AssociationShopItems())
			{
				string[] arrRow = GameAnswer.Row((int)eILSMSGShop.Num);
				arrRow[(int)eILSMSGShop.ItemID] = item.m_iID.ToString();
				arrRow[(int)eILSMSGShop.ItemType] = item.m_iType.ToString();
				arrRow[(int)eILSMSGShop.ShopCategory] = item.m_iCategory.ToString();
				arrRow[(int)eILSMSGShop.PayType] = item.m_szPay;
				arrRow[(int)eILSMSGShop.Price] = item.m_iPrice.ToString();
				list.Add(arrRow);
			}
			answer.SetList("ShopList", list);
		};
		// P0: a shop item, paid with the member's own contribution; gives the inventory item of its kind
		m_mapHandler[eILSMessage.AssociationBuyItem] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.ShopItem item = m_world.GetItemRow(req.PInt(0));
			if (item == null || item.m_iCategory != GameWorld.SHOP_ASSOCIATION)
				throw new FormatException("no shop item " + req.P(0));
			if (MyAssociation(club) == null)
				answer.Refuse(eILSServerErrorMessage.AssociationBuyItem_IsNotJoinAssociation);
			else if (club.m_iContributionTotal - club.m_iContributionUse < item.m_iPrice)
				answer.Refuse(eILSServerErrorMessage.AssociationBuyItem_IsNotEnoughContribution);
			else
			{
				club.m_iContributionUse += item.m_iPrice;
				m_world.Give(club, m_world.BaseItem(item), item.m_arrG[0]);
			}
		};
	}

	GameWorld.Association MyAssociation(GameWorld.Club club)
	{
		GameWorld.Association association;
		m_world.m_mapAssociation.TryGetValue(club.m_iAssociationID, out association);
		return association;
	}

	// the sender's association when it leads it, else null with the refusal
	GameWorld.Association LeaderAssociation(GameServer.Request req, GameAnswer answer, eILSServerErrorMessage eNotJoin, eILSServerErrorMessage eNotLeader)
	{
		GameWorld.Association association = MyAssociation(req.MyClub());
		if (association == null)
			answer.Refuse(eNotJoin);
		else if (association.m_iLeaderID != req.MyClub().m_iID)
			answer.Refuse(eNotLeader);
		else
			return association;
		return null;
	}

	// the sender's association when it leads it or is its sub-leader, else null with the refusal
	GameWorld.Association ManagerAssociation(GameServer.Request req, GameAnswer answer, eILSServerErrorMessage eNotJoin, eILSServerErrorMessage eNotManager)
	{
		GameWorld.Association association = MyAssociation(req.MyClub());
		if (association == null)
			answer.Refuse(eNotJoin);
		else if (association.m_iLeaderID != req.MyClub().m_iID && association.m_iSubLeaderID != req.MyClub().m_iID)
			answer.Refuse(eNotManager);
		else
			return association;
		return null;
	}

	static int Building(GameServer.Request req)
	{
		int iBuilding = req.PInt(0) - 1;
		if (iBuilding < 0 || iBuilding >= 5)
			throw new FormatException("no building " + req.P(0));
		return iBuilding;
	}

	static void Contribute(GameWorld.Association association, GameWorld.Club club, int iContribution)
	{
		club.m_iContributionTotal += iContribution;
		association.m_iTotalContribution += iContribution;
	}

	string[] AssociationInfoRow(GameWorld.Association association)
	{
		GameWorld.Club leader = m_world.GetClub(association.m_iLeaderID);
		GameWorld.Club sub = m_world.GetClub(association.m_iSubLeaderID);
		string[] r = GameAnswer.Row((int)eILSMSGAssociationInfo.Num);
		r[(int)eILSMSGAssociationInfo.ID] = association.m_iID.ToString();
		r[(int)eILSMSGAssociationInfo.Name] = association.m_szName;
		r[(int)eILSMSGAssociationInfo.FounderName] = association.m_szFounderName;
		r[(int)eILSMSGAssociationInfo.CreateTime] = association.m_dtCreate.ToString("yyyy-MM-dd");
		r[(int)eILSMSGAssociationInfo.LeaderClubID] = leader.m_iID.ToString();
		r[(int)eILSMSGAssociationInfo.LeaderClubName] = leader.m_szName;
		r[(int)eILSMSGAssociationInfo.LeaderClubNation] = leader.m_szNation;
		r[(int)eILSMSGAssociationInfo.LeaderClubLevel] = leader.m_iLevel.ToString();
		r[(int)eILSMSGAssociationInfo.LeaderClubEmblem] = leader.m_iEmblem.ToString();
		r[(int)eILSMSGAssociationInfo.SubLeaderClubName] = r[(int)eILSMSGAssociationInfo.SubLeaderClubNation] = string.Empty;
		if (sub != null)
		{
			r[(int)eILSMSGAssociationInfo.SubLeaderClubID] = sub.m_iID.ToString();
			r[(int)eILSMSGAssociationInfo.SubLeaderClubName] = sub.m_szName;
			r[(int)eILSMSGAssociationInfo.SubLeaderClubNation] = sub.m_szNation;
			r[(int)eILSMSGAssociationInfo.SubLeaderClubLevel] = sub.m_iLevel.ToString();
			r[(int)eILSMSGAssociationInfo.SubLeaderClubEmblem] = sub.m_iEmblem.ToString();
		}
		r[(int)eILSMSGAssociationInfo.Notice] = association.m_szNotice;
		r[(int)eILSMSGAssociationInfo.Introduce] = association.m_szIntroduce;
		r[(int)eILSMSGAssociationInfo.Level] = association.m_iLevel.ToString();
		r[(int)eILSMSGAssociationInfo.Emblem] = association.m_szEmblem;
		r[(int)eILSMSGAssociationInfo.TotalContribution] = association.m_iTotalContribution.ToString();
		r[(int)eILSMSGAssociationInfo.UseContribution] = association.m_iUseContribution.ToString();
		for (int i = 0; i < association.m_arrBuilding.Length; i++)
		{
			r[(int)eILSMSGAssociationInfo.FootballStadium + i * 2] = association.m_arrBuilding[i].ToString();
			r[(int)eILSMSGAssociationInfo.FootballStadiumTime + i * 2] = GameWorld.SecondsLeft(association.m_arrBuildingEnd[i]).ToString();
		}
		r[(int)eILSMSGAssociationInfo.MemberCount] = association.m_listMember.Count.ToString();
		return r;
	}

	// Attendance and Donation: 1 while the member may still do it today
	string[] AssociationMemberRow(GameWorld.Association association, GameWorld.Club club)
	{
		string[] r = GameAnswer.Row((int)eILSMSGAssociationMember.Num);
		r[(int)eILSMSGAssociationMember.Leader] = association.m_iLeaderID == club.m_iID ? "1" : "0";
		r[(int)eILSMSGAssociationMember.SubLeader] = association.m_iSubLeaderID == club.m_iID ? "1" : "0";
		r[(int)eILSMSGAssociationMember.ClubID] = club.m_iID.ToString();
		r[(int)eILSMSGAssociationMember.ClubName] = club.m_szName;
		r[(int)eILSMSGAssociationMember.ClubNation] = club.m_szNation;
		r[(int)eILSMSGAssociationMember.ClubLevel] = club.m_iLevel.ToString();
		r[(int)eILSMSGAssociationMember.ClubIntroduce] = club.m_szIntroduce;
		r[(int)eILSMSGAssociationMember.ClubEmblem] = club.m_iEmblem.ToString();
		r[(int)eILSMSGAssociationMember.TotalContribution] = club.m_iContributionTotal.ToString();
		r[(int)eILSMSGAssociationMember.UseContribution] = club.m_iContributionUse.ToString();
		r[(int)eILSMSGAssociationMember.Attendance] = club.m_dtAttendance.Date == GameWorld.Now().Date ? "0" : "1";
		r[(int)eILSMSGAssociationMember.Donation] = club.m_dtDonation.Date == GameWorld.Now().Date ? "0" : "1";
		r[(int)eILSMSGAssociationMember.ConnectTime] = "0";
		return r;
	}
}
