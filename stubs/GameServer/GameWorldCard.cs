// Stand-in for the game server: the world's rules of the player cards: growth (Addup), reinforcing
// (Enhance), experience (ExpTransfer), combining, selling, locking, names, private tactics and skills; the
// prices are the client's (ILSGlobal). A rule answers the result of its message: the message itself when done,
// else the refusal's eILSServerErrorMessage.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int LEVEL_PER_GRADE = 10;		// a card's level runs to 10 x its grade (ILSCtrlPopupCombine reads it so)
	public const int SKILL_RESET_GP = 10;		// ILSCtrlPopupSkillDesc's price
	public const int SKILL_SOCKETS = 3;
	public const int SKILL_GRADES = 2;		// a new card holds a skill per 2 grades begun (grade 1~2: one, 3~4: two, 5~6: three),
						// at level 1, socket closed: the PlayerSkill rows of its position's type (GK 3xx, DF 2xx, MF and ST 1xx)
						// from its license on, as many as the type has
	public const int EXP_CARD_ITEM = 200;		// inventory items 201~205: experience cards of grade 1~5
	public const int JOKER_CARD_ITEM = 210;		// 211~215: joker cards of grade 1~5

	public const int TRAINING_RETRAIN_GP = 30;	// ILSCtrlPopupTrainingDesc's price of training a slot anew
	public const int TRAINING_ADVANTAGE = 5;	// tenths of a point won (and TRAINING_PENALTY lost) per hour of a camp
	public const int TRAINING_PENALTY = 2;

	public partial class Player
	{
		public int[] m_arrSkill = { 0, 0, 0, 0, 0, 0 };	// per socket: skill id (0: none), skill level
		public int[] m_arrSkillSocket = { -1, -1, -1 };	// socket level of each skill, -1: closed
		public int[] m_arrTraining = { 0, 0, 0, -1, 0, 0, 0, -1, 0, 0, 0, -1 };	// per slot: camp id, advantage, penalty, socket (-1: closed)
		public int m_iTrainingSlot = -1;	// the slot in training, -1: none
		public DateTime m_dtTrainingEnd;
	}

	Dictionary<int, int[]> m_mapTraining;		// camp id: nation, advantage stat, penalty stat, hours, SP

	Dictionary<int, int[]> m_mapLevelExp;		// level: exp to reach it (general, hero)
	List<int> m_listSkillID;

	public static int MaxLevel(Player player)
	{
		return player.m_iGrade * LEVEL_PER_GRADE;
	}

	// exp a card needs from iLevel - 1 to iLevel (the PlayerLevel table), 0: none
	int LevelExp(int iLevel, int iCardType)
	{
		if (m_mapLevelExp == null)
		{
			m_mapLevelExp = new Dictionary<int, int[]>();
			ReadTable("PlayerLevel", csv => m_mapLevelExp[csv.GetFieldToInt(0)] = new int[] { csv.GetFieldToInt(1), csv.GetFieldToInt(2) });
		}
		int[] arr;
		return m_mapLevelExp.TryGetValue(iLevel, out arr) ? arr[iCardType == (int)eILSCardType.Hero ? 1 : 0] : 0;
	}

	// a buff event of the kind runs now
	bool IsBuff(eILSBuffEventID eID)
	{
		foreach (BuffEvent buff in m_listBuffEvent)
		{
			if (buff.m_iID == (int)eID && SecondsLeft(buff.m_dtEnd) > 0)
				return true;
		}
		return false;
	}

	public Player MyPlayer(Club club, int iPlayerID)
	{
		Player player = FindPlayer(club, iPlayerID);
		if (player == null)
			throw new FormatException("no card " + iPlayerID);
		return player;
	}

	static bool IsFreeReserve(Player player)
	{
		return player.m_iFormation == (int)eILSFormation.Reserve && player.m_iLock == 0;
	}

	static bool Pay(ref int iHave, int iPrice)
	{
		if (iHave < iPrice)
			return false;
		iHave -= iPrice;
		return true;
	}

	int InventoryCount(Club club, int iItemID)
	{
		int iCount;
		club.m_mapInventory.TryGetValue(iItemID, out iCount);
		return iCount;
	}

	void UseInventory(Club club, int iItemID, int iCount)
	{
		club.m_mapInventory[iItemID] = InventoryCount(club, iItemID) - iCount;
		if (club.m_mapInventory[iItemID] <= 0)
			club.m_mapInventory.Remove(iItemID);
	}

	// growth: reserve cards are fed to the target for grade experience; a full grade moves the grade up
	public eILSServerErrorMessage Addup(Club club, Player target, int[] arrSourceID)
	{
		if (ILSGlobal.m_gradeExp[target.m_iGrade] == 0)
			return eILSServerErrorMessage.Addup_TargetCardMaxGrade;
		List<Player> listSource = new List<Player>();
		int iExp = 0, iSP = 0;
		foreach (int iID in arrSourceID)
		{
			if (iID == 0)
				continue;
			Player source = FindPlayer(club, iID);
			if (source == null || listSource.Contains(source))
				return eILSServerErrorMessage.Addup_IsNotConsumeCard;
			if (source == target)
				return eILSServerErrorMessage.Addup_TargetCardSameConsumeCard;
			if (!IsFreeReserve(source))
				return eILSServerErrorMessage.Addup_ConsumeCardIsNotReservePlayerCard;
			listSource.Add(source);
			iExp += ILSGlobal.m_addupExp[source.m_iGrade] + source.m_iLevel - 1;
			iSP += ILSGlobal.m_addSP[source.m_iGrade] * source.m_iLevel;
		}
		if (listSource.Count == 0)
			return eILSServerErrorMessage.Addup_IsNotConsumeCard;
		if (IsBuff(eILSBuffEventID.PlayerAddup))
			iExp += (iExp + 9) / 10;		// the client's +10%, rounded up
		if (!Pay(ref club.m_iSP, iSP))
			return eILSServerErrorMessage.Addup_IsNotEnoughSP;
		foreach (Player source in listSource)
			club.m_listPlayer.Remove(source);
		target.m_iGradeExp += iExp;
		while (ILSGlobal.m_gradeExp[target.m_iGrade] != 0 && target.m_iGradeExp >= ILSGlobal.m_gradeExp[target.m_iGrade])
		{
			target.m_iGradeExp -= ILSGlobal.m_gradeExp[target.m_iGrade];
			target.m_iGrade++;
		}
		if (ILSGlobal.m_gradeExp[target.m_iGrade] == 0)
			target.m_iGradeExp = 0;
		return eILSServerErrorMessage.Addup;
	}

	// the material of Enhance and Combine: a reserve card of the club, or a joker card of the inventory
	// (arrJoker: one of the grade); null with the refusal
	Player Material(Club club, Player target, int iSourceID, int[] arrJoker, out bool bJoker)
	{
		bJoker = iSourceID == 0;
		if (bJoker)
		{
			if (arrJoker.Length < target.m_iGrade || arrJoker[target.m_iGrade - 1] != 1 || InventoryCount(club, JOKER_CARD_ITEM + target.m_iGrade) == 0)
				return null;
			return target;
		}
		return FindPlayer(club, iSourceID);
	}

	// reinforcing: a reserve card of the same player (or a joker) raises the reinforce step up to the grade
	public eILSServerErrorMessage Enhance(Club club, Player target, int iSourceID, int[] arrJoker)
	{
		bool bJoker;
		Player source = Material(club, target, iSourceID, arrJoker, out bJoker);
		int iLimit = target.m_data.iType == (int)eILSCardType.Hero ? ILSGlobal.m_iLimitHeroReinforce[target.m_iGrade] : target.m_iGrade;
		if (target.m_iEnhance >= iLimit)
			return eILSServerErrorMessage.Enhance_AlreadyMaxEnhance;
		if (source == null)
			return bJoker ? eILSServerErrorMessage.Enhance_IsNotEnoughInventoryCount : eILSServerErrorMessage.Enhance_IsNotConsumeCard;
		if (!bJoker && source == target)
			return eILSServerErrorMessage.Enhance_TargetCardSameConsumeCard;
		if (!bJoker && source.m_iLicense != target.m_iLicense)
			return eILSServerErrorMessage.Enhance_IsNotConsumeCard;
		if (!bJoker && !IsFreeReserve(source))
			return eILSServerErrorMessage.Enhance_ConsumeCardIsNotReservePlayerCard;
		if (!Pay(ref club.m_iSP, ILSGlobal.m_enhanceSP[target.m_iGrade]))
			return eILSServerErrorMessage.Enhance_IsNotEnoughSP;
		if (bJoker)
			UseInventory(club, JOKER_CARD_ITEM + target.m_iGrade, 1);
		else
			club.m_listPlayer.Remove(source);
		target.m_iEnhance++;
		return eILSServerErrorMessage.Enhance;
	}

	// combining: two reserve cards of one grade (or one and a joker) give a new card of the next grade (the last
	// grade gives one of its own), drawn from the Player table
	public eILSServerErrorMessage Combine(Club club, Player target, int iSourceID, int[] arrJoker, out Player result)
	{
		result = null;
		bool bJoker;
		Player source = Material(club, target, iSourceID, arrJoker, out bJoker);
		if (source == null)
			return bJoker ? eILSServerErrorMessage.Combine_IsNotEnoughInventoryCount : eILSServerErrorMessage.Combine_IsNotConsumeCard;
		if (!bJoker && source == target)
			return eILSServerErrorMessage.Combine_PlayerCard1SamePlayerCard2;
		if (!IsFreeReserve(target))
			return eILSServerErrorMessage.Combine_PlayerCard1IsNotReservePlayerCard;
		if (!bJoker && !IsFreeReserve(source))
			return eILSServerErrorMessage.Combine_PlayerCard2IsNotReservePlayerCard;
		if (source.m_iGrade != target.m_iGrade)
			return eILSServerErrorMessage.Combine_IsNotSameGrade;
		if (!Pay(ref club.m_iSP, ILSGlobal.m_combineSP[target.m_iGrade]))
			return eILSServerErrorMessage.Combine_IsNotEnoughSP;

		int iGrade = ILSGlobal.m_gradeExp[target.m_iGrade] == 0 ? target.m_iGrade : target.m_iGrade + 1;
		List<int> listLicense = new List<int>();
		foreach (int iLicense in m_mapPlayerTable.Keys)
		{
			if (iLicense / 10000 == iGrade)
				listLicense.Add(iLicense);
		}
		if (listLicense.Count == 0)
			listLicense.Add(target.m_iLicense);
		if (bJoker)
			UseInventory(club, JOKER_CARD_ITEM + target.m_iGrade, 1);
		else
			club.m_listPlayer.Remove(source);
		club.m_listPlayer.Remove(target);
		result = NewPlayer(listLicense[new Random(target.m_iID * 31 + iSourceID).Next(listLicense.Count)]);
		club.m_listPlayer.Add(result);
		return eILSServerErrorMessage.Combine;
	}

	// experience: the inventory's experience cards (arrGradeCount: how many of grade 1~5) raise the level up to its top
	public bool ExpTransfer(Club club, Player target, int[] arrGradeCount)
	{
		int iExp = 0, iSP = 0;
		for (int i = 0; i < arrGradeCount.Length; i++)
		{
			if (arrGradeCount[i] < 0 || InventoryCount(club, EXP_CARD_ITEM + i + 1) < arrGradeCount[i])
				return false;
			iExp += ILSGlobal.m_transferExp[i + 1] * arrGradeCount[i];
			iSP += ILSGlobal.m_transferSP[i + 1] * arrGradeCount[i];
		}
		if (iExp == 0 || target.m_iLevel >= MaxLevel(target) || !Pay(ref club.m_iSP, iSP))
			return false;
		for (int i = 0; i < arrGradeCount.Length; i++)
		{
			if (arrGradeCount[i] > 0)
				UseInventory(club, EXP_CARD_ITEM + i + 1, arrGradeCount[i]);
		}
		target.m_iLevelExp += iExp;
		while (target.m_iLevel < MaxLevel(target) && target.m_iLevelExp >= LevelExp(target.m_iLevel + 1, target.m_data.iType))
		{
			target.m_iLevelExp -= LevelExp(target.m_iLevel + 1, target.m_data.iType);
			target.m_iLevel++;
		}
		if (target.m_iLevel >= MaxLevel(target))
			target.m_iLevelExp = 0;
		return true;
	}

	// a free reserve card sells for its grade's SP
	public eILSServerErrorMessage SellPlayerCard(Club club, Player player)
	{
		if (!IsFreeReserve(player))
			return eILSServerErrorMessage.SellPlayerCard_CanSellReservePlayerCard;
		club.m_listPlayer.Remove(player);
		club.m_iSP += ILSGlobal.m_playerSellSP[player.m_iGrade];
		return eILSServerErrorMessage.SellPlayerCard;
	}

	// the PlayerSkill table's ids
	List<int> SkillIDs()
	{
		if (m_listSkillID == null)
		{
			m_listSkillID = new List<int>();
			ReadTable("PlayerSkill", csv => m_listSkillID.Add(csv.GetFieldToInt(0)));
		}
		return m_listSkillID;
	}

	// a new card's skills (SKILL_GRADES)
	void GiveSkills(Player player)
	{
		int iType = player.m_data.iPosition == (int)eILSPosition.GK ? 3 : player.m_data.iPosition == (int)eILSPosition.DF ? 2 : 1;
		List<int> listSkill = SkillIDs().FindAll(iID => iID / 100 == iType);
		for (int i = 0; i < (player.m_iGrade + SKILL_GRADES - 1) / SKILL_GRADES && i < listSkill.Count && i < SKILL_SOCKETS; i++)
		{
			player.m_arrSkill[i * 2] = listSkill[(player.m_iLicense + i) % listSkill.Count];
			player.m_arrSkill[i * 2 + 1] = 1;
		}
	}

	// a new skill from the PlayerSkill table, none the card holds, in a socket of the card for SKILL_RESET_GP
	public eILSServerErrorMessage ChangePlayerSkill(Club club, Player player, int iSocket)
	{
		int[] arrSkill = player.m_arrSkill;
		List<int> listSkill = SkillIDs();
		if (iSocket < 0 || iSocket >= SKILL_SOCKETS || arrSkill[iSocket * 2] == 0)
			return eILSServerErrorMessage.ChangePlayerSkill_IsNotPlayerSkill;
		if (!Pay(ref club.m_iGP, SKILL_RESET_GP))
			return eILSServerErrorMessage.ChangePlayerSkill_IsNotEnoughGP;
		Random rand = new Random();
		int iSkill = arrSkill[iSocket * 2];
		while (listSkill.Count > SKILL_SOCKETS && Array.IndexOf(arrSkill, iSkill) >= 0)	// (ids and levels never meet)
			iSkill = listSkill[rand.Next(listSkill.Count)];
		arrSkill[iSocket * 2] = iSkill;
		arrSkill[iSocket * 2 + 1] = 1;
		return eILSServerErrorMessage.ChangePlayerSkill;
	}

	#region Training camp
	public int[] TrainingCamp(int iCampID)
	{
		if (m_mapTraining == null)
		{
			m_mapTraining = new Dictionary<int, int[]>();
			ReadTable("Training", csv => m_mapTraining[csv.GetFieldToInt(0)] = new int[] { csv.GetFieldToInt(1), csv.GetFieldToInt(2), csv.GetFieldToInt(3), csv.GetFieldToInt(4), csv.GetFieldToInt(5) });
		}
		int[] arr;
		if (!m_mapTraining.TryGetValue(iCampID, out arr))
			throw new FormatException("no training camp " + iCampID);
		return arr;
	}

	// a reserve card goes to a camp for its hours, for its SP; a slot that was trained before costs TRAINING_RETRAIN_GP more
	public eILSServerErrorMessage StartTraining(Club club, Player player, int iCampID, int iSlot)
	{
		int[] arrCamp = TrainingCamp(iCampID);
		if (iSlot < 0 || iSlot >= 3)
			throw new FormatException("training slot " + iSlot);
		if (player.m_iFormation == (int)eILSFormation.TrainingCamp)
			return eILSServerErrorMessage.TrainingCamp_AlreadyTrainingCamp;
		if (player.m_iFormation != (int)eILSFormation.Reserve)
			return eILSServerErrorMessage.TrainingCamp_IsNotReservePlayerCard;
		int iGP = player.m_arrTraining[iSlot * 4] != 0 ? TRAINING_RETRAIN_GP : 0;
		if (club.m_iGP < iGP)
			return eILSServerErrorMessage.TrainingCamp_IsNotEnoughGP;
		if (club.m_iSP < arrCamp[4])
			return eILSServerErrorMessage.TrainingCamp_IsNotEnoughSP;
		club.m_iGP -= iGP;
		club.m_iSP -= arrCamp[4];
		player.m_iFormation = (int)eILSFormation.TrainingCamp;
		player.m_iTrainingSlot = iSlot;
		player.m_arrTraining[iSlot * 4] = iCampID;
		player.m_arrTraining[iSlot * 4 + 1] = player.m_arrTraining[iSlot * 4 + 2] = 0;
		player.m_dtTrainingEnd = Now().AddHours(arrCamp[3]);
		return eILSServerErrorMessage.TrainingCamp;
	}

	// the camp's time is over (or bEarly: paid with GP by the hours left, as ILSGlobal's table says): the slot gets its
	// advantage and penalty and the card is back in the reserve
	public eILSServerErrorMessage CompleteTraining(Club club, Player player, bool bEarly)
	{
		if (player.m_iFormation != (int)eILSFormation.TrainingCamp)
			return eILSServerErrorMessage.TrainingCampComplete_PlayerCardIsNotTraining;
		int iLeft = SecondsLeft(player.m_dtTrainingEnd);
		if (iLeft > 0 && !bEarly)
			return eILSServerErrorMessage.TrainingCampComplete_RemainTrainingCool;
		if (iLeft > 0)
		{
			int i = 0;
			while (i < ILSGlobal.m_trainingImmediateTime.Length - 1 && iLeft / 3600 >= ILSGlobal.m_trainingImmediateTime[i])
				i++;
			if (!Pay(ref club.m_iGP, ILSGlobal.m_trainingImmediateGP[i]))
				return eILSServerErrorMessage.TrainingCamp_IsNotEnoughGP;
		}
		int[] arrCamp = TrainingCamp(player.m_arrTraining[player.m_iTrainingSlot * 4]);
		player.m_arrTraining[player.m_iTrainingSlot * 4 + 1] = TRAINING_ADVANTAGE * arrCamp[3];
		player.m_arrTraining[player.m_iTrainingSlot * 4 + 2] = TRAINING_PENALTY * arrCamp[3];
		EndTraining(player);
		return eILSServerErrorMessage.TrainingCampComplete;
	}

	// the card leaves the camp without its result; the slot is empty again
	public eILSServerErrorMessage CancelTraining(Player player)
	{
		if (player.m_iFormation != (int)eILSFormation.TrainingCamp)
			return eILSServerErrorMessage.TrainingCampCancel_PlayerCardIsNotTraining;
		player.m_arrTraining[player.m_iTrainingSlot * 4] = 0;
		EndTraining(player);
		return eILSServerErrorMessage.TrainingCampCancel;
	}

	static void EndTraining(Player player)
	{
		player.m_iFormation = (int)eILSFormation.Reserve;
		player.m_iTrainingSlot = -1;
		player.m_dtTrainingEnd = Now();
	}
	#endregion
}
