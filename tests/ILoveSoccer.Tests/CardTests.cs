using System;
using Xunit;

public class CardTests : IClassFixture<ServerFixture>
{
	/// <summary>
	/// rows are keyed by player ID under this path
	/// </summary>
	const string LIST = "ILSPanelPlayer/m_ctrlView/m_grid/";

	ServerFixture m_fixture;

	public CardTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	// a club made in the world with reserve cards of the given licenses, and the script that logs it in and opens the player panel
	GameWorld.Club NewClub(string szAccount, string szClub, int[] arrLicense, out string szScript)
	{
		GameWorld world = m_fixture.m_server.World;
		GameWorld.Club club = world.CreateClub(world.NewAccount(eILSLogin.Dev, szAccount, "pw"), szClub, 2);
		// the new cards follow the starting squad, from index 18 on
		foreach (int iLicense in arrLicense)
			club.m_listPlayer.Add(world.NewPlayer(iLicense));
		club.m_dtDaily = GameWorld.Now();		// today's reward given: the prices alone move the SP
		szScript = ServerFixture.Login(szAccount) + "send m_ctrlMenu OnClickManagement\nwait 2\n";
		return club;
	}

	static string Pick(GameWorld.Player player)
	{
		// ticks the row, then opens the detail popup for it
		return "send " + LIST + player.m_iID + " OnActivateCheckMark\nsend ILSPanelPlayer OnClickCard\n";
	}

	// in the player panel a card grows from two reserve cards that have skills (Addup, 10% more in a buff event,
	// which the buff popup shows); in the detail popup a skill the card was made with is drawn anew for GP (a second
	// time there is too little GP) and its socket is opened with the expansion item, a card is renamed, gets its own
	// tactics, is locked (and then can't be sold), unlocked and sold; the detail closes with the panel on Back
	[Fact]
	public void CardsGrowAndChangeInTheDetailPopup()
	{
		string szScript;
		// these become the reserve cards at index 18, 19 and 20
		GameWorld.Club club = NewClub("card1", "Cards", new int[] { 10000, 10005, 10006 }, out szScript);
		GameWorld.Player junLi = club.m_listPlayer.Find(p => p.m_iLicense == 30018);
		GameWorld.Player[] arrNew = club.m_listPlayer.GetRange(18, 3).ToArray();
		int iSkill = junLi.m_arrSkill[0];
		// 15 GP pays for one skill reset (15 - 10 = 5 left) and not for a second
		club.m_iGP = 15;
		m_fixture.m_server.World.Give(club, GameWorld.ITEM_SOCKET_EXPANSION, 1);
		GameWorld.BuffEvent buff = new GameWorld.BuffEvent();
		buff.m_iID = (int)eILSBuffEventID.PlayerAddup;
		// an hour ahead so the buff lasts through the game; removed afterwards because the other
		// tests of this class share the fixture
		buff.m_dtEnd = GameWorld.Now().AddHours(1);
		m_fixture.m_server.World.m_listBuffEvent.Add(buff);
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), szScript
			+ Pick(junLi) + "send ILSPanelPlayer SetMode 1\nwait 1\nshow\n" + Pick(arrNew[0]) + Pick(arrNew[1])
			+ "send m_ctrlPopupAddup OnClickApply\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\nsend ILSCtrlBackButton OnClickBack\nwait 1\n"
			+ Pick(junLi) + "send ILSCtrlPopupDetail OnClickSkillItem 0\nsend ILSCtrlPopupSkillDesc OnClickSkillReset\nsend ILSCtrlPopupPriceGP OnClickBuy\nwait 2\n"
			+ "send ILSCtrlPopupSkillDesc OnClickSkillReset\nsend ILSCtrlPopupPriceGP OnClickBuy\nwait 1\nshow\nsend ILSCtrlPopupMsg OnClickCancel\n"
			+ "send ILSCtrlPopupSkillDesc OnClickSocketExpantion\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\n"
			+ "send ILSCtrlPopupSkillDesc OnClickExit\ntype m_inpName Zico\nsend ILSCtrlPopupDetail OnClickNameChange\nwait 2\n"
			+ "send ILSCtrlPopupDetail OnClickPrivateTacticsOpen\nsend ILSCtrlPopupDetail OnChangeDribble 1\nsend ILSCtrlPopupDetail OnClickPrivateTacticsSave\nwait 2\n"
			+ Pick(arrNew[2]) + "send ILSCtrlPopupDetail OnClickLock\nwait 2\nsend ILSCtrlPopupDetail OnClickSell\nwait 1\n"
			+ "send ILSCtrlPopupDetail OnClickLock\nwait 2\nsend ILSCtrlPopupDetail OnClickSell\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\n"
			+ "send ILSCtrlBackButton OnClickBack\nwait 1\nshow\n");
		m_fixture.m_server.World.m_listBuffEvent.Remove(buff);
		Assert.Contains("ILSCtrlPopupBuffDisplay/m_ctrlView/m_grid/4/m_lblTitle = Add-up event", szOut);
		// 22 is 10% over the base of 20 that the two cards give
		Assert.Contains("m_ctrlPopupAddup/m_lblGradeExp = EXP 22/400", szOut);
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = Not enough GP.", szOut);
		// the skill number's hundreds give its type, e.g. 205 / 100 = 2, Defensive
		Assert.Contains("ILSCtrlPopupSkillDesc/m_lblType = " + new string[] { "", "Attacking", "Defensive", "Goalkeeping" }[junLi.m_arrSkill[0] / 100] + " skill", szOut);
		Assert.Contains(LIST + junLi.m_iID + "/m_lblName = Zico", szOut);
		Assert.Contains(LIST + club.m_listPlayer[0].m_iID + "/m_lblState = Starter", szOut);
		Assert.Contains(LIST + arrNew[2].m_iID + "/m_lblState = Reserve", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = The player card was sold.", szOut);
		// only one SellPlayerCard request: the sale tried while the card is locked goes no further
		// than the client
		Assert.Equal(1, szOut.Split("SellPlayerCard =>").Length - 1);
		// from the last panel dump on: after Back it must be Home, with no detail popup
		string szLast = szOut.Substring(szOut.LastIndexOf("panel "));
		Assert.StartsWith("panel Home\n", szLast);
		Assert.DoesNotContain("ctrl ILSCtrlPopupDetail", szLast);

		Assert.Equal(22, junLi.m_iGradeExp);
		Assert.NotEqual(iSkill, junLi.m_arrSkill[0]);
		Assert.Equal(0, junLi.m_arrSkillSocket[0]);
		Assert.Equal(0, club.m_mapInventory[GameWorld.ITEM_SOCKET_EXPANSION]);
		Assert.Equal(5, club.m_iGP);
		Assert.Equal("Zico", junLi.m_szName);
		Assert.NotEqual("0", junLi.m_szTactics);
		// 18 + 3 new - 2 used in the Addup - 1 sold = 18
		Assert.Equal(18, club.m_listPlayer.Count);
		// 20 SP for the Addup, then the grade-1 sale price back
		Assert.Equal(GameWorld.START_SP - 20 + ILSGlobal.m_playerSellSP[1], club.m_iSP);
	}

	// the rules of the cards: materials are free reserve cards, Enhance takes the same player, Combine one grade
	// and gives a card of the next, each costs its price, and a locked or playing card is not sold
	[Fact]
	public void CardRulesAndRefusals()
	{
		GameWorld world = m_fixture.m_server.World;
		string szScript;
		GameWorld.Club club = NewClub("card2", "Rules", new int[] { 10001, 10000, 10005, 10006, 10007 }, out szScript);
		// index 18 (license 10001) is the same player as card 0, as Enhance needs; index 19 is
		// another player
		GameWorld.Player gk = club.m_listPlayer[0], same = club.m_listPlayer[18], other = club.m_listPlayer[19];
		GameWorld.Player c1 = club.m_listPlayer[20], c2 = club.m_listPlayer[21], locked = club.m_listPlayer[22];
		// a locked card can't be material and isn't sold
		locked.m_iLock = 1;

		Assert.Equal(eILSServerErrorMessage.Enhance_IsNotConsumeCard, world.Enhance(club, gk, other.m_iID, new int[5]));
		Assert.Equal(eILSServerErrorMessage.Enhance_ConsumeCardIsNotReservePlayerCard, world.Enhance(club, same, gk.m_iID, new int[5]));
		// one SP under the grade-1 price; the exact price then leaves 0
		club.m_iSP = ILSGlobal.m_enhanceSP[1] - 1;
		Assert.Equal(eILSServerErrorMessage.Enhance_IsNotEnoughSP, world.Enhance(club, gk, same.m_iID, new int[5]));
		club.m_iSP = ILSGlobal.m_enhanceSP[1];
		Assert.Equal(eILSServerErrorMessage.Enhance, world.Enhance(club, gk, same.m_iID, new int[5]));
		Assert.Equal(1, gk.m_iEnhance);
		Assert.Equal(0, club.m_iSP);
		// other is not the same player either, yet the answer is the maximum, so that is checked
		// before the material
		Assert.Equal(eILSServerErrorMessage.Enhance_AlreadyMaxEnhance, world.Enhance(club, gk, other.m_iID, new int[5]));

		GameWorld.Player result;
		// SP is 0 after the Enhance
		Assert.Equal(eILSServerErrorMessage.Combine_IsNotEnoughSP, world.Combine(club, c1, c2.m_iID, new int[5], out result));
		club.m_iSP = ILSGlobal.m_combineSP[1];
		Assert.Equal(eILSServerErrorMessage.Combine_PlayerCard2IsNotReservePlayerCard, world.Combine(club, c1, locked.m_iID, new int[5], out result));
		Assert.Equal(eILSServerErrorMessage.Combine_PlayerCard1IsNotReservePlayerCard, world.Combine(club, gk, c1.m_iID, new int[5], out result));
		Assert.Equal(eILSServerErrorMessage.Combine, world.Combine(club, c1, c2.m_iID, new int[5], out result));
		Assert.Equal(2, result.m_iGrade);
		Assert.Contains(result, club.m_listPlayer);
		Assert.DoesNotContain(c1, club.m_listPlayer);
		Assert.DoesNotContain(c2, club.m_listPlayer);

		// a locked card and a starter both get the reserve-only refusal
		Assert.Equal(eILSServerErrorMessage.SellPlayerCard_CanSellReservePlayerCard, world.SellPlayerCard(club, locked));
		Assert.Equal(eILSServerErrorMessage.SellPlayerCard_CanSellReservePlayerCard, world.SellPlayerCard(club, gk));
		Assert.Contains(locked, club.m_listPlayer);

		club.m_iSP = 0;
		// the free card is refused for SP; the locked one is refused for its material though SP is
		// 0 too, so the material is checked first
		Assert.Equal(eILSServerErrorMessage.Addup_IsNotEnoughSP, world.Addup(club, gk, new int[] { other.m_iID }));
		Assert.Equal(eILSServerErrorMessage.Addup_ConsumeCardIsNotReservePlayerCard, world.Addup(club, gk, new int[] { locked.m_iID }));
		GameWorld.Player junLi = club.m_listPlayer.Find(p => p.m_iLicense == 30018);
		int iSkill = junLi.m_arrSkill[0];
		club.m_iGP = GameWorld.SKILL_RESET_GP - 1;
		Assert.Equal(eILSServerErrorMessage.ChangePlayerSkill_IsNotEnoughGP, world.ChangePlayerSkill(club, junLi, 0));
		club.m_iGP = GameWorld.SKILL_RESET_GP;
		// slot 2 holds no skill of this card
		Assert.Equal(eILSServerErrorMessage.ChangePlayerSkill_IsNotPlayerSkill, world.ChangePlayerSkill(club, junLi, 2));
		Assert.Equal(eILSServerErrorMessage.ChangePlayerSkill, world.ChangePlayerSkill(club, junLi, 0));
		Assert.NotEqual(iSkill, junLi.m_arrSkill[0]);
		Assert.Equal(0, club.m_iGP);

		// experience cards of the inventory raise the level, up to 10 x the grade
		club.m_iSP = 100000;
		// position 1 of the count array takes a card of EXP_CARD_ITEM + 2
		club.m_mapInventory[GameWorld.EXP_CARD_ITEM + 2] = 1;
		Assert.True(world.ExpTransfer(club, other, new int[] { 0, 1, 0, 0, 0 }));
		Assert.Equal(3, other.m_iLevel);
		// a used-up card's key is removed, not left at 0
		Assert.False(club.m_mapInventory.ContainsKey(GameWorld.EXP_CARD_ITEM + 2));
		// no card left, so the transfer is refused
		Assert.False(world.ExpTransfer(club, other, new int[] { 0, 1, 0, 0, 0 }));
	}

	// a reserve card goes to the training camp from the detail popup, is finished early for GP and wins its
	// slot's advantage; trained again (the slot anew costs GP) and called back, the slot is empty again
	[Fact]
	public void TrainingCampFromTheDetailPopup()
	{
		string szScript;
		GameWorld.Club club = NewClub("card3", "Campers", new int[] { 10006 }, out szScript);
		GameWorld.Player player = club.m_listPlayer[18];
		// trains in slot 0 with nation 1; the same steps are used for the second training
		string szTrain = Pick(player) + "send ILSCtrlPopupDetail OnClickTrainingField 0\nwait 1\nsend ILSCtrlPopupTraining OnClickNation 1\n"
			+ "send ILSCtrlPopupTraining OnClickApply\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\n";
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), szScript + szTrain + Pick(player) + "show\n"
			+ "send ILSCtrlPopupDetail OnClickTrainingItem 0\nsend ILSCtrlPopupTrainingDesc OnClickImmediately\nsend ILSCtrlPopupPriceGP OnClickBuy\nwait 2\n"
			+ Pick(player) + "show\n" + szTrain + Pick(player) + "send ILSCtrlPopupDetail OnClickTrainingCancel\nsend ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\n");
		// the cancel button shows while the card is in training
		Assert.Contains("ILSCtrlPopupDetail/m_btnTrainingCancel/lblTitle = ", szOut);
		Assert.Contains("ILSCtrlPopupDetail/m_ctrlFieldTraining/m_grid/0/Item/m_lblStat = DRI -0.4\\nPAS +1.0", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = Cancelled.", szOut);
		Assert.Equal(0, player.m_arrTraining[0]);
		// called back, the card is a reserve again
		Assert.Equal((int)eILSFormation.Reserve, player.m_iFormation);
		// 2000 SP for the trainings in all
		Assert.Equal(GameWorld.START_SP - 2000, club.m_iSP);
		// the early finish at grade 1, then the GP for training the slot anew
		Assert.Equal(GameWorld.START_GP - ILSGlobal.m_trainingImmediateGP[1] - GameWorld.TRAINING_RETRAIN_GP, club.m_iGP);
	}
}
