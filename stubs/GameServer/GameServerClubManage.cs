// Stand-in for the game server: the answers of club management from the world: introduction, name, emblem,
// uniform, social buildings, season histories, the inventory and the player collection.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddClubManageHandlers()
	{
		m_mapHandler[eILSMessage.ClubIntroduce] = (req, answer) => req.MyClub().m_szIntroduce = req.P(0);
		// the name change right is bought first (shop, Item 40011); the client offers the change only with it
		m_mapHandler[eILSMessage.ChangeClubName] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			string szName = req.P(0).Trim();
			if (!club.m_bChangeName || szName == string.Empty)
				throw new FormatException("no name change right or no name");
			GameWorld.Club other = m_world.FindClub(szName);
			if (other != null && other != club)
			{
				answer.Refuse(eILSServerErrorMessage.ChangeClubName_AlreadyExist);
				return;
			}
			club.m_szName = szName;
			club.m_bChangeName = false;
		};
		m_mapHandler[eILSMessage.ChangeEmblem] = (req, answer) => {
			if (!m_world.IsEmblem(req.PInt(0)))
				throw new FormatException("no emblem " + req.P(0));
			req.MyClub().m_iEmblem = req.PInt(0);
		};
		m_mapHandler[eILSMessage.ChangeUniform] = (req, answer) => {
			if (!m_world.IsUniform(req.PInt(0)))
				throw new FormatException("no uniform " + req.P(0));
			req.MyClub().m_iUniform = req.PInt(0);
		};
		// an upgrade to the next level of the Social table: its commission in SP, done after its seconds
		m_mapHandler[eILSMessage.UpgradeSocial] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			int iSocial = SocialIndex(req);
			sDataSocial next = m_world.GetSocial(club.m_arrSocial[iSocial] + 1);
			if (next.iLevel == 0 || club.m_arrSocial[iSocial] >= m_world.GetClubLevel(club.m_iLevel).iSocialLevelLimit)
				throw new FormatException("social at its highest level");
			if (club.m_arrSocialUpgrade[iSocial])
				answer.Refuse(GameWorld.SocialCool(club, iSocial) > 0 ? eILSServerErrorMessage.UpgradeSocial_UpgradeProcessState
					: eILSServerErrorMessage.UpgradeSocial_UpgradeCompleteState);
			else if (club.m_iSP < next.iCommission)
				answer.Refuse(eILSServerErrorMessage.UpgradeSocial_IsNotEnoughSP);
			else
			{
				club.m_iSP -= next.iCommission;
				club.m_arrSocialUpgrade[iSocial] = true;
				club.m_arrSocialEnd[iSocial] = GameWorld.Now().AddSeconds(next.iSecond);
			}
		};
		m_mapHandler[eILSMessage.UpgradeSocialComplete] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			int iSocial = SocialIndex(req);
			if (!club.m_arrSocialUpgrade[iSocial])
				answer.Refuse(eILSServerErrorMessage.UpgradeSocialComplete_IsNotUpgradeProcessState);
			else if (GameWorld.SocialCool(club, iSocial) > 0)
				answer.Refuse(eILSServerErrorMessage.UpgradeSocialComplete_IsNotUpgradeCompleteState);
			else
			{
				m_world.PayProceeds(club);
				club.m_arrSocial[iSocial]++;
				club.m_arrSocialUpgrade[iSocial] = false;
			}
		};
		m_mapHandler[eILSMessage.DreamLeagueSeasonHistory] = (req, answer) => answer.SetList("DreamLeagueSeasonHistoryList", req.MyClub().m_listDreamLeagueSeason);
		m_mapHandler[eILSMessage.WorldRankingSeasonHistory] = (req, answer) => answer.SetList("WorldRankingSeasonHistoryList", req.MyClub().m_listWorldRankingSeason);
		// P0 0: every inventory item of the Item table (the client takes a one-row answer as one item's update), else that item
		m_mapHandler[eILSMessage.InventoryItemList] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			List<string[]> list = new List<string[]>();
			foreach (int iItemID in m_world.InventoryItems())
			{
				if (req.PInt(0) != 0 && req.PInt(0) != iItemID)
					continue;
				int iCount;
				club.m_mapInventory.TryGetValue(iItemID, out iCount);
				string[] arrRow = GameAnswer.Row((int)eILSMSGInventory.Num);
				arrRow[(int)eILSMSGInventory.InventoryItemID] = iItemID.ToString();
				arrRow[(int)eILSMSGInventory.InventoryItemCount] = iCount.ToString();
				list.Add(arrRow);
			}
			if (list.Count == 0)
				throw new FormatException("no inventory item " + req.P(0));
			answer.SetList("InventoryList", list);
		};
		// the five grades of a player: 1 registered
		m_mapHandler[eILSMessage.CollectionPlayerList] = (req, answer) => {
			int iBaseID = req.PInt(0), iProgress;
			req.MyClub().m_mapCollection.TryGetValue(iBaseID, out iProgress);
			string[] arrRow = GameAnswer.Row((int)eILSMSGCollectionPlayer.Num);
			arrRow[(int)eILSMSGCollectionPlayer.PlayerLicenseBaseID] = iBaseID.ToString();
			for (int i = 0; i < GameWorld.COLLECTION_GRADES; i++)
				arrRow[(int)eILSMSGCollectionPlayer.PlayerRegister1 + i] = (iProgress & (1 << i)) != 0 ? "1" : "0";
			answer.SetList("CollectionPlayerList", new List<string[]> { arrRow });
		};
		// P0 the card (an unlocked one of grade 1~5), P1 its player: the card goes into the collection and is used up; its grade's reward
		// (the Player table row's collection reward count, in HP as the client shows it) comes by mail, Param 1
		m_mapHandler[eILSMessage.CollectionPlayerRegister] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Player player = club.m_listPlayer.Find(p => p.m_iID == req.PInt(0));
			int iBaseID = req.PInt(1), iProgress;
			if (player == null || player.m_iLicense % 10000 != iBaseID || player.m_iGrade < 1 || player.m_iGrade > GameWorld.COLLECTION_GRADES
				|| player.m_iLock != 0)
				throw new FormatException("card " + req.P(0) + " can't be registered");
			club.m_mapCollection.TryGetValue(iBaseID, out iProgress);
			int iBit = 1 << (player.m_iGrade - 1);
			if ((iProgress & iBit) != 0)
				throw new FormatException("grade registered");
			club.m_mapCollection[iBaseID] = iProgress | iBit;
			club.m_listPlayer.Remove(player);
			if (Array.IndexOf(club.m_arrRole, player.m_iID) >= 0)
				m_world.SetRoles(club);
			m_world.SendMail(club, "Collection", "114", GameWorld.ITEM_HP, m_world.CollectionReward(player.m_iLicense), 0);	// String.csv mail 114: collection reward
			answer.m_iParam = 1;
		};
	}

	// P0: an eILSClubSocial building (1~3), as an index of the world's
	static int SocialIndex(Request req)
	{
		int iSocial = req.PInt(0) - 1;
		if (iSocial < 0 || iSocial >= GameWorld.SOCIAL_COUNT)
			throw new FormatException("social " + req.P(0));
		return iSocial;
	}

	// what ClubInfo holds of club management: the social buildings and the name change right
	void ClubManageInfo(GameWorld.Club club, string[] r)
	{
		for (int i = 0; i < GameWorld.SOCIAL_COUNT; i++)
		{
			int iCool = GameWorld.SocialCool(club, i);
			r[(int)eILSMSGClubInfo.SocialSponser + i * 3] = club.m_arrSocial[i].ToString();
			r[(int)eILSMSGClubInfo.SocialSponserCool + i * 3] = iCool.ToString();
			r[(int)eILSMSGClubInfo.SocialSponserSuccess + i * 3] = (club.m_arrSocialUpgrade[i] && iCool == 0) ? "1" : "0";
		}
		r[(int)eILSMSGClubInfo.ChangeClubName] = club.m_bChangeName ? "1" : "0";
	}
}
