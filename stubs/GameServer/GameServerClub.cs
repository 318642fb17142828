// Stand-in for the game server: club name check, club creation from a starter deck, and the club's data
// (ClubInfo, PlayerList, Daily with the login key, PriceInfo) as the client's packet classes read them.
using System;
using System.Collections.Generic;
using System.Globalization;

public partial class GameServer
{
	void AddClubHandlers()
	{
		// Param 0: the name is free, 1: taken
		m_mapHandler[eILSMessage.DuplicateClubName] = (req, answer) => answer.m_iParam = m_world.FindClub(req.P(0)) != null ? 1 : 0;
		m_mapHandler[eILSMessage.CreateClub] = (req, answer) => {
			if (req.m_club != null || req.P(0).Trim() == string.Empty)
				throw new FormatException("club exists or no name");
			if (m_world.FindClub(req.P(0)) != null)
			{
				answer.Refuse(eILSServerErrorMessage.CreateClub_AlreadyExist);
				return;
			}
			GameWorld.Club club = m_world.CreateClub(req.m_account, req.P(0), req.PInt(1));
			if (club == null)
				throw new FormatException("no starter deck " + req.P(1));
			string[] arrRow = GameAnswer.Row((int)eILSMSGCreateClub.Num);
			arrRow[(int)eILSMSGCreateClub.Account] = req.m_account.m_szAccount;
			arrRow[(int)eILSMSGCreateClub.ClubID] = club.m_iID.ToString();
			arrRow[(int)eILSMSGCreateClub.ClubName] = club.m_szName;
			arrRow[(int)eILSMSGCreateClub.CreateTime] = club.m_dtCreate.ToString("yyyy-MM-dd");
			answer.Set("CreateClub", arrRow);
		};
		// Param: the server's second of the day
		m_mapHandler[eILSMessage.MyClubTotalData] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			if (req.PInt(0) != club.m_iID)
				throw new FormatException("not the account's club");
			m_world.CheckDaily(club);
			answer.m_iParam = (int)m_world.Clock().TimeOfDay.TotalSeconds;
			string[] arrDaily = GameAnswer.Row((int)eILSMSGDaily.Num);
			arrDaily[(int)eILSMSGDaily.DailyCount] = club.m_iDailyCount.ToString();
			arrDaily[(int)eILSMSGDaily.DailyReward] = arrDaily[(int)eILSMSGDaily.Banner] = club.m_bDailyReward ? "1" : "0";
			arrDaily[(int)eILSMSGDaily.LoginKey] = req.m_account.m_szLoginKey;
			answer.Set("Daily", arrDaily);
			answer.Set("ClubInfo", ClubInfoRow(club));
			answer.SetList("PlayerList", PlayerRows(club));
			answer.Set("PriceInfo", PriceInfoRow());
		};
		m_mapHandler[eILSMessage.MyClubData] = (req, answer) => {
			answer.Set("ClubInfo", ClubInfoRow(req.MyClub()));
			answer.SetList("PlayerList", PlayerRows(req.MyClub()));
		};
		m_mapHandler[eILSMessage.MyClubInfo] = (req, answer) => answer.Set("ClubInfo", ClubInfoRow(req.MyClub()));
		m_mapHandler[eILSMessage.MyClubState] = (req, answer) => {
			m_world.PayProceeds(req.MyClub());
			answer.Set("ClubInfo", ClubInfoRow(req.MyClub()));
		};
		m_mapHandler[eILSMessage.MyPlayerList] = (req, answer) => answer.SetList("PlayerList", PlayerRows(req.MyClub()));
		m_mapHandler[eILSMessage.PriceInfo] = (req, answer) => answer.Set("PriceInfo", PriceInfoRow());
	}

	string[] PriceInfoRow()
	{
		string[] arrRow = GameAnswer.Row((int)eILSMSGPriceChangeInfo.Num);
		for (int i = 0; i < arrRow.Length; i++)
			arrRow[i] = m_world.m_arrPriceRate[i].ToString();
		return arrRow;
	}

	// ClubInfo in eILSMSGClubInfo order; what the world has no part of yet (cabinet, socials, subscription,
	// exp and quick view items, friend invites, club name change) stays 0
	string[] ClubInfoRow(GameWorld.Club club)
	{
		int iMatchCool, iConditionCool;
		m_world.Refill(club, out iMatchCool, out iConditionCool);
		GameWorld.Association association;
		m_world.m_mapAssociation.TryGetValue(club.m_iAssociationID, out association);

		string[] r = GameAnswer.Row((int)eILSMSGClubInfo.Num);
		r[(int)eILSMSGClubInfo.ID] = club.m_iID.ToString();
		r[(int)eILSMSGClubInfo.Name] = club.m_szName;
		r[(int)eILSMSGClubInfo.CreateTime] = club.m_dtCreate.ToString("yyyy-MM-dd");
		r[(int)eILSMSGClubInfo.ClubIntroduce] = club.m_szIntroduce;
		r[(int)eILSMSGClubInfo.Admin] = club.m_iAdmin.ToString();
		r[(int)eILSMSGClubInfo.MannerPoint] = club.m_iMannerPoint.ToString();
		r[(int)eILSMSGClubInfo.MannerPointCool] = GameWorld.SecondsLeft(club.m_dtMannerCool).ToString();
		r[(int)eILSMSGClubInfo.Nation] = club.m_szNation;
		r[(int)eILSMSGClubInfo.Level] = club.m_iLevel.ToString();
		r[(int)eILSMSGClubInfo.Exp] = club.m_iExp.ToString();
		r[(int)eILSMSGClubInfo.AssociationID] = club.m_iAssociationID.ToString();
		r[(int)eILSMSGClubInfo.AssociationName] = association != null ? association.m_szName : string.Empty;
		r[(int)eILSMSGClubInfo.AssociationEmblem] = association != null ? association.m_szEmblem : string.Empty;
		r[(int)eILSMSGClubInfo.PlayerCardCount] = club.m_listPlayer.Count.ToString();
		r[(int)eILSMSGClubInfo.ExpansionPlayerCardCount] = club.m_iExpansionCard.ToString();
		r[(int)eILSMSGClubInfo.CabinetCount] = club.m_listEquip.Count.ToString();
		r[(int)eILSMSGClubInfo.ExpansionCabinetCount] = club.m_iExpansionCabinet.ToString();
		r[(int)eILSMSGClubInfo.PlayerCardMaxCount] = (GameWorld.CARD_BASE + (club.m_iLevel - 1) * GameWorld.CARD_PER_LEVEL + club.m_iExpansionCard).ToString();
		r[(int)eILSMSGClubInfo.CabinetMaxCount] = (GameWorld.CABINET_BASE + club.m_iExpansionCabinet).ToString();
		r[(int)eILSMSGClubInfo.GP] = club.m_iGP.ToString();
		r[(int)eILSMSGClubInfo.SP] = club.m_iSP.ToString();
		r[(int)eILSMSGClubInfo.TP] = club.m_iTP.ToString();
		r[(int)eILSMSGClubInfo.HP] = club.m_iHP.ToString();
		r[(int)eILSMSGClubInfo.VIP] = club.m_iVIP.ToString();
		r[(int)eILSMSGClubInfo.DreamLeagueLeagueID] = club.m_iLeagueID.ToString();
		r[(int)eILSMSGClubInfo.WorldRankingPoint] = club.m_iWorldRankingPoint.ToString();
		r[(int)eILSMSGClubInfo.MatchPoint] = club.m_iMatchPoint.ToString();
		r[(int)eILSMSGClubInfo.MatchPointCool] = iMatchCool.ToString();
		r[(int)eILSMSGClubInfo.MatchPointCount] = club.m_iMatchPointItem.ToString();
		r[(int)eILSMSGClubInfo.ConditionPoint] = club.m_iCondition.ToString();
		r[(int)eILSMSGClubInfo.ConditionPointCool] = iConditionCool.ToString();
		r[(int)eILSMSGClubInfo.ConditionPointCount] = club.m_iConditionItem.ToString();
		r[(int)eILSMSGClubInfo.TeamEmblem] = club.m_iEmblem.ToString();
		r[(int)eILSMSGClubInfo.TeamUniform] = club.m_iUniform.ToString();
		r[(int)eILSMSGClubInfo.TeamInstructionAttack] = club.m_iAttack.ToString();
		r[(int)eILSMSGClubInfo.TeamInstructionDefense] = club.m_iDefense.ToString();
		for (int i = 0; i < club.m_arrRole.Length; i++)
			r[(int)eILSMSGClubInfo.Captain + i] = club.m_arrRole[i].ToString();
		r[(int)eILSMSGClubInfo.Tournament512WinCount] = club.m_iTournament512Win.ToString();
		r[(int)eILSMSGClubInfo.Tournament1024WinCount] = club.m_iTournament1024Win.ToString();
		ClubManageInfo(club, r);
		return r;
	}

	List<string[]> PlayerRows(GameWorld.Club club)
	{
		List<string[]> list = new List<string[]>();
		foreach (GameWorld.Player player in club.m_listPlayer)
			list.Add(PlayerRow(club, player));
		return list;
	}

	// one card in eILSMSGPlayer order; no equipment, skills, training or records in the world yet
	string[] PlayerRow(GameWorld.Club club, GameWorld.Player player)
	{
		sDataPlayer d = player.m_data;
		string[] r = GameAnswer.Row((int)eILSMSGPlayer.Num);
		r[(int)eILSMSGPlayer.ID] = player.m_iID.ToString();
		r[(int)eILSMSGPlayer.ClubID] = club.m_iID.ToString();
		r[(int)eILSMSGPlayer.ClubName] = club.m_szName;
		r[(int)eILSMSGPlayer.License] = player.m_iLicense.ToString();
		r[(int)eILSMSGPlayer.CardType] = d.iType.ToString();
		r[(int)eILSMSGPlayer.Grade] = player.m_iGrade.ToString();
		r[(int)eILSMSGPlayer.GradeExp] = player.m_iGradeExp.ToString();
		r[(int)eILSMSGPlayer.Name] = player.m_szName;
		r[(int)eILSMSGPlayer.Retire] = d.iRetire.ToString();
		r[(int)eILSMSGPlayer.Nation] = d.iNation.ToString();
		r[(int)eILSMSGPlayer.Level] = player.m_iLevel.ToString();
		r[(int)eILSMSGPlayer.LevelExp] = player.m_iLevelExp.ToString();
		r[(int)eILSMSGPlayer.MaxLevel] = d.iLevel.ToString();
		r[(int)eILSMSGPlayer.Enhance] = player.m_iEnhance.ToString();
		r[(int)eILSMSGPlayer.Formation] = player.m_iFormation.ToString();
		r[(int)eILSMSGPlayer.PrivateTactics] = player.m_szTactics;
		SetEquipFields(player, r);
		r[(int)eILSMSGPlayer.No] = d.iNo.ToString();
		r[(int)eILSMSGPlayer.Height] = d.iHeight.ToString();
		r[(int)eILSMSGPlayer.Weight] = d.iWeight.ToString();
		r[(int)eILSMSGPlayer.Age] = d.iAge.ToString();
		r[(int)eILSMSGPlayer.Position] = d.iPosition.ToString();
		r[(int)eILSMSGPlayer.Race] = d.iRace.ToString();
		for (int i = 0; i < 8; i++)
			r[(int)eILSMSGPlayer.Attack + i] = GameWorld.GetStat(player, i).ToString(CultureInfo.InvariantCulture);
		r[(int)eILSMSGPlayer.Locking] = player.m_iLock.ToString();
		CardFields(player, r);
		return r;
	}
}
