// Stand-in for the game server: the answers of the player cards from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddCardHandlers()
	{
		// P0 target, P1 count, P2 the material ids, P3~P7 unused
		m_mapHandler[eILSMessage.Addup] = (req, answer) => {
			GameWorld.Player target = m_world.MyPlayer(req.MyClub(), req.PInt(0));
			CardAnswer(answer, req, target, m_world.Addup(req.MyClub(), target, PInts(req, 2)));
		};
		// P0 target, P1 material card (0: a joker), P2 the jokers by grade
		m_mapHandler[eILSMessage.Enhance] = (req, answer) => {
			GameWorld.Player target = m_world.MyPlayer(req.MyClub(), req.PInt(0));
			CardAnswer(answer, req, target, m_world.Enhance(req.MyClub(), target, req.PInt(1), PInts(req, 2)));
		};
		m_mapHandler[eILSMessage.Combine] = (req, answer) => {
			GameWorld.Player result;
			eILSServerErrorMessage eResult = m_world.Combine(req.MyClub(), m_world.MyPlayer(req.MyClub(), req.PInt(0)), req.PInt(1), PInts(req, 2), out result);
			CardAnswer(answer, req, result, eResult);
		};
		// P0 target, P1/P2 unused, P3 the experience cards by grade
		m_mapHandler[eILSMessage.ExpTransfer] = (req, answer) => {
			GameWorld.Player target = m_world.MyPlayer(req.MyClub(), req.PInt(0));
			if (!m_world.ExpTransfer(req.MyClub(), target, PInts(req, 3)))
				throw new FormatException("no experience cards to give");
			CardAnswer(answer, req, target, eILSServerErrorMessage.ExpTransfer);
		};
		m_mapHandler[eILSMessage.SellPlayerCard] = (req, answer) =>
			CardAnswer(answer, req, null, m_world.SellPlayerCard(req.MyClub(), m_world.MyPlayer(req.MyClub(), req.PInt(0))));
		m_mapHandler[eILSMessage.LockPlayerCard] = (req, answer) => {
			int iLock = req.PInt(1);
			if (iLock != 0 && iLock != 1)
				throw new FormatException("lock " + iLock);
			m_world.MyPlayer(req.MyClub(), req.PInt(0)).m_iLock = iLock;
		};
		m_mapHandler[eILSMessage.ChangePlayerName] = (req, answer) => {
			string szName = req.P(1).Trim();
			if (szName == string.Empty || szName.Length > 20)
				throw new FormatException("player name");
			m_world.MyPlayer(req.MyClub(), req.PInt(0)).m_szName = szName;
		};
		// P1: 18 digits, each a tactics button's choice
		m_mapHandler[eILSMessage.ChangePrivateTactics] = (req, answer) => {
			string szTactics = req.P(1);
			if (szTactics.Length != 18 || szTactics.Trim("0123456789".ToCharArray()) != string.Empty)
				throw new FormatException("tactics " + szTactics);
			m_world.MyPlayer(req.MyClub(), req.PInt(0)).m_szTactics = szTactics;
		};
		// P0 card, P1 camp, P2 slot
		m_mapHandler[eILSMessage.TrainingCamp] = (req, answer) =>
			CardAnswer(answer, req, null, m_world.StartTraining(req.MyClub(), m_world.MyPlayer(req.MyClub(), req.PInt(0)), req.PInt(1), req.PInt(2)));
		m_mapHandler[eILSMessage.TrainingCampComplete] = (req, answer) =>
			CardAnswer(answer, req, null, m_world.CompleteTraining(req.MyClub(), m_world.MyPlayer(req.MyClub(), req.PInt(0)), false));
		// paid early; its refusals: 1 not in the camp (as TrainingCampComplete's), 2 too little GP (as TrainingCamp's)
		m_mapHandler[eILSMessage.TrainingCampEarlyComplete] = (req, answer) => {
			eILSServerErrorMessage eResult = m_world.CompleteTraining(req.MyClub(), m_world.MyPlayer(req.MyClub(), req.PInt(0)), true);
			answer.m_iResult = eResult == eILSServerErrorMessage.TrainingCampComplete ? 0 : (int)eResult - (int)(eResult < eILSServerErrorMessage.TrainingCampComplete ? eILSMessage.TrainingCamp : eILSMessage.TrainingCampComplete);
		};
		m_mapHandler[eILSMessage.TrainingCampCancel] = (req, answer) =>
			CardAnswer(answer, req, null, m_world.CancelTraining(m_world.MyPlayer(req.MyClub(), req.PInt(0))));
		m_mapHandler[eILSMessage.TrainingCampList] = (req, answer) => {
			answer.Set("ClubInfo", ClubInfoRow(req.MyClub()));
			answer.SetList("PlayerList", PlayerRows(req.MyClub()));
		};
		m_mapHandler[eILSMessage.ChangePlayerSkill] = (req, answer) =>
			CardAnswer(answer, req, null, m_world.ChangePlayerSkill(req.MyClub(), m_world.MyPlayer(req.MyClub(), req.PInt(0)), req.PInt(1)));
	}

	// a card rule's answer: its result number and, when done, the changed card's row
	void CardAnswer(GameAnswer answer, Request req, GameWorld.Player player, eILSServerErrorMessage eResult)
	{
		answer.m_iResult = (int)eResult - (int)req.m_eMessage;
		if (answer.m_iResult == 0 && player != null)
			answer.SetList("PlayerList", new List<string[]> { PlayerRow(req.MyClub(), player) });
	}

	// what the cards add to their PlayerList row: the level's top, the skills, the training camp
	void CardFields(GameWorld.Player player, string[] r)
	{
		r[(int)eILSMSGPlayer.MaxLevel] = GameWorld.MaxLevel(player).ToString();
		r[(int)eILSMSGPlayer.TrainingCampCool] = (player.m_iFormation == (int)eILSFormation.TrainingCamp ? GameWorld.SecondsLeft(player.m_dtTrainingEnd) : 0).ToString();
		for (int i = 0; i < player.m_arrTraining.Length; i++)
			r[(int)eILSMSGPlayer.TrainingCamp1 + i] = player.m_arrTraining[i].ToString();
		for (int i = 0; i < GameWorld.SKILL_SOCKETS; i++)
		{
			r[(int)eILSMSGPlayer.Skill1 + i * 3] = player.m_arrSkill[i * 2].ToString();
			r[(int)eILSMSGPlayer.SkillLevel1 + i * 3] = player.m_arrSkill[i * 2 + 1].ToString();
			r[(int)eILSMSGPlayer.SkillSocket1 + i * 3] = player.m_arrSkillSocket[i].ToString();
		}
	}
}
