using Xunit;

// the daily tournaments, their bracket and the PlayCoin bets on them
public class TournamentTests : IClassFixture<ServerFixture>
{
	const string TOUR = "send m_ctrlMenu OnClickMatch\nwait 1\nsend ILSPanelMatch OnClickSelectMatch 4\nsend ILSPanelMatch OnClickSelectMatch 4\nwait 2\n";
	const string LIST = "ILSPanelMatchTournament/m_ctrlView/m_grid/0/";
	// Euro League's schedule (Tourament_Schedule): entry opens, the round of 16 open for bets, the awards
	const int ENTRY = 36000, ROUND16 = 43200, AWARDS = 55800;

	ServerFixture m_fixture;

	public TournamentTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	GameWorld World { get { return m_fixture.m_server.World; } }

	// the world's clock (and the game's, at its next login) a minute after the second of the day, days ahead
	void ClockTo(int iSec, int iDay)
	{
		// The shift moves the time of day to iSec plus a minute on day iDay, so the schedule
		// boundary has already passed. For example, at 10:00 (36000 s), ClockTo(43200, 0) gives
		// 43200 + 60 - 36000 = 7260 s.
		World.m_iClockShift = iDay * 86400 + iSec + 60 - (int)GameWorld.Now().TimeOfDay.TotalSeconds;
	}

	GameWorld.Club NewClub(string szName)
	{
		GameWorld.Account account = World.NewAccount(eILSLogin.Dev, szName, "pw");
		// The wallet is "PLC", eight hex digits of the name's hash, then 24 zeros, so clubs with
		// different names normally get different wallets.
		account.m_szWallet = "PLC" + szName.GetHashCode().ToString("X8") + new string('0', 24);
		return World.CreateClub(account, szName, 2);
	}

	// enter the Euro League, see the bracket and a pairing's squads; a bet on the winner from the wallet is
	// refused by the wallet app (no bet placed); the dividend table; the bet paid through the world, and after the
	// awards the winnings taken into the wallet
	[Fact]
	public void EnterBetAndCollectWinnings()
	{
		ClockTo(ENTRY, 0);
		string szData = ServerFixture.NewDataPath();
		string szOut = m_fixture.RunGame(szData, ServerFixture.Home("tplayer", "TLions") + TOUR + "show\nsend ILSPanelMatchTournament OnClickJoin\nwait 1\n"
			+ "send ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\nsend ILSPanelMatchTournament OnClickReward\nwait 1\nshow\n", "tplayer");
		Assert.Contains(LIST + "m_lblTourTitle = Euro League", szOut);
		Assert.Contains(LIST + "m_lblState = Entry open", szOut);
		Assert.Contains(LIST + "m_lblState = Entered", szOut);
		Assert.Contains("ILSCtrlPopupTourReward/m_ctrlView/m_grid/0/m_lblGrade = Winner", szOut);
		Assert.Contains("m_lblReward2 = 50000 SP", szOut);

		GameWorld.Tournament t = World.GetTournament(1);
		GameWorld.Club lions = World.FindClub("TLions");
		Assert.Contains(lions, t.m_listJoin);
		// Joining takes the entry fee out of SP.
		Assert.Equal(ServerFixture.HOME_SP - World.TourFee(t), lions.m_iSP);
		// Fifteen more entrants join TLions, which makes the sixteen clubs of the round of 16.
		for (int i = 0; i < 15; i++)
			Assert.Equal(0, World.JoinTournament(NewClub("TClub" + i), t));
		ClockTo(ROUND16, 0);
		t = World.GetTournament(1);
		// the favourite: the home club of the first pairing, made the strongest
		GameWorld.TourMatch first = World.RoundMatches(t, t.m_iSeason, 16)[0];
		foreach (GameWorld.Player p in first.m_home.m_listPlayer)
			p.m_iLevel = 60;
		// another club bets on the other side of that pairing
		GameWorld.Club other = first.m_away;
		GameWorld.Account otherAccount = World.FindAccount(eILSLogin.Dev, other.m_szName);
		GameWorld.Payment payment;
		// Bet amounts are in whole coins but stored in hundredths, so a bet of 30 puts 3000 into
		// the pool.
		Assert.Equal(0, World.BetRequest(other, otherAccount, t, 2, 30, out payment));
		Assert.True(World.CheckPayment(payment.m_szNo));
		// The picks start with the first pairing: 2 backs its away club, 1 its home club.
		Assert.Equal(0, World.BetComplete(other, t, 2, new int[] { 2, 0, 0, 0, 0, 0, 0, 0 }, payment.m_szNo));

		string WALLET = "wait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 1\n"
			+ "send ILSCtrlPopupWallet OnClickPaste\nsend ILSCtrlPopupWallet OnClickVerify\nwait 2\n";
		szOut = m_fixture.RunGame(szData, ServerFixture.Login("tplayer", false) + TOUR + "send ILSPanelMatchTournament OnClickVS\nwait 2\nshow\n"
			+ "send m_ctrlVSList0 OnClickTeamCompare\nwait 2\nshow\nsend ILSCtrlPopupMatchPreview OnClickExit\nsend ILSCtrlPopupTourVS OnClickExit\n"
			+ "send ILSPanelMatchTournament OnClickLobby\nwait 2\nsend ILSPanelMatchTourLobby OnClickBetMenu 1\nwait 2\nshow\n"
			+ "send ILSPanelMatchTourLobby OnClickBetting\nwait 2\nsend ILSPanelMatchTourBetting OnClickBetting\n" + WALLET
			+ "send ILSPanelMatchTourBetting OnClickBetting\nwait 1\ntype m_inpBetAmount 20\nsend ILSCtrlPopupPLCUse OnChangeBetAmount\nshow\n"
			+ "send ILSCtrlPopupPLCUse OnClickBetting\nwait 3\nshow\nsend ILSCtrlBackButton OnClickBack\nwait 2\n"
			+ "send ILSPanelMatchTourLobby OnClickDivident\nwait 2\nshow\n", "tplayer");
		Assert.Contains("ILSCtrlPopupTourVS/m_ctrlVSList0/m_lblName0 = " + first.m_home.m_szName, szOut);
		Assert.Contains("ILSCtrlPopupTourVS/m_ctrlVSList1/m_lblScore0 = -", szOut);
		Assert.Contains("ILSCtrlPopupMatchPreview/m_lblTeame1 = " + other.m_szName, szOut);
		Assert.Contains("ILSPanelMatchTourLobby/m_lblCurBetInfo = You can bet now.", szOut);
		Assert.Contains("ILSCtrlPopupPLCUse/m_lblBetting0 = 980.00", szOut);
		// The wallet app refuses the client's bet of 20 (2000). No coins leave the wallet, and the
		// pool stays at 3000.
		Assert.Matches("PlayWallet payment PAY[0-9]+ of 2000: refused", szOut);
		Assert.DoesNotContain("m_lblBetButton = Bet placed", szOut);
		Assert.DoesNotContain("ILSCtrlStateBar/m_lblCoin = 980.00", szOut);
		// The dividend shown is the pool of 3000 as 30.00.
		Assert.Contains("ILSPanelMatchTourDivident/m_lblDesc = 30.00", szOut);
		GameWorld.Account account = World.FindAccount(eILSLogin.Dev, "tplayer");
		// The refused bet exists but is not paid.
		Assert.False(World.FindBet(t, lions, t.m_iSeason, 2).m_bPaid);
		Assert.Equal(3000, t.m_arrPool[2]);
		Assert.Equal(GameWorld.START_PLAYCOIN, World.PlayCoin(account.m_szWallet));

		// the bet paid: its check moves the coins into the pool, then its picks are placed
		Assert.Equal(0, World.BetRequest(lions, account, t, 2, 20, out payment));
		Assert.True(World.CheckPayment(payment.m_szNo));
		Assert.Equal(0, World.BetComplete(lions, t, 2, new int[] { 1, 0, 0, 0, 0, 0, 0, 0 }, payment.m_szNo));
		Assert.Equal(GameWorld.START_PLAYCOIN - 2000, World.PlayCoin(account.m_szWallet));
		// 3000 + 2000 = 5000.
		Assert.Equal(5000, t.m_arrPool[2]);

		ClockTo(AWARDS, 0);
		szOut = m_fixture.RunGame(szData, ServerFixture.Login("tplayer", false) + TOUR + "send ILSPanelMatchTournament OnClickLobby\nwait 2\n"
			+ "send ILSPanelMatchTourLobby OnClickAdjustment\nwait 2\nshow\n"
			+ "send ILSDataManager/ILSPanelManager/ILSPanelMatchTourAdjustment/m_listTeam/m_grid/1 OnClickResult\nwait 2\nshow\n"
			+ "send ILSCtrpPopupAdjustment OnClickAdjustment\nwait 4\nshow\n", "tplayer");
		// The home club, raised to level 60, wins the tournament.
		Assert.Contains("ILSPanelMatchTourAdjustment/m_lblTourInfo/m_lblAwayName = Winner [ffc600]" + first.m_home.m_szName + "[-]", szOut);
		Assert.Contains("ILSPanelMatchTourAdjustment/m_listTeam/m_grid/1/m_lblState = Won", szOut);
		// Only TLions backed the winner, so it takes the whole pool of 5000 (50.00).
		Assert.Contains("ILSCtrpPopupAdjustment/m_lblContent32 = 50.00", szOut);
		Assert.Contains("ILSCtrlStateBar/m_lblCoin = 1,030.00", szOut);
		// The wallet ends 3000 up: the 2000 staked came back inside the 5000 won. The same gain
		// shows in the game as 1,030.00.
		Assert.Equal(GameWorld.START_PLAYCOIN + 3000, World.PlayCoin(account.m_szWallet));
		Assert.Equal(1, t.m_mapRank[first.m_home.m_iID]);
		// the winner's two cards (Reward_Tournament), a mail each, both taken
		GameWorld.Mail[] arrCard = first.m_home.m_listMail.FindAll(m => m.m_szTitle == "111").ToArray();
		Assert.Equal(2, arrCard.Length);
		int iCards = first.m_home.m_listPlayer.Count;
		foreach (GameWorld.Mail mail in arrCard)
			Assert.Contains("\"ResultNumber\":0,", m_fixture.Post(first.m_home, eILSMessage.ReceiveMail, mail.m_iID));
		Assert.Equal(iCards + 2, first.m_home.m_listPlayer.Count);

		// a winning bet is paid once, a losing one never
		GameWorld.Payment transfer;
		GameWorld.Bet bet = World.FindBet(t, lions, t.m_iSeason, 2);
		// The game's adjustment has already collected this bet.
		Assert.Equal((int)eILSServerErrorMessage.TournamentAdjustmentRequest_AlreadyReceiveHitPrice, World.BetReceive(bet, account.m_szWallet, out transfer));
		// The other club backed the loser, so its bet is never paid.
		Assert.Equal((int)eILSServerErrorMessage.TournamentAdjustmentRequest_IsNotHit, World.BetReceive(World.FindBet(t, other, t.m_iSeason, 2), otherAccount.m_szWallet, out transfer));
	}

	// too little SP is refused by the client and leads to the shop; the world refuses entries outside the entry
	// time, twice, or without the match points, and takes nothing then
	[Fact]
	public void EntryRefusedWhatCantBeDone()
	{
		ClockTo(ENTRY, 1);
		string szData = ServerFixture.NewDataPath();
		m_fixture.RunGame(szData, ServerFixture.Home("tpoor", "TPoor"));
		GameWorld.Club poor = World.FindClub("TPoor");
		// Set below the entry fee, so the client refuses the entry.
		poor.m_iSP = 500;
		string szOut = m_fixture.RunGame(szData, ServerFixture.Login("tpoor", false) + TOUR + "send ILSPanelMatchTournament OnClickJoin\nwait 1\nshow\n"
			+ "send ILSCtrlPopupMsg OnClickOK\nwait 2\nshow\n");
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = Not enough SP. Go to the shop?", szOut);
		Assert.Contains("panel Shop", szOut);
		GameWorld.Tournament t = World.GetTournament(1);
		Assert.DoesNotContain(poor, t.m_listJoin);
		Assert.Equal((int)eILSServerErrorMessage.TournamentJoin_IsNotEnoughSP, World.JoinTournament(poor, t));

		GameWorld.Club club = NewClub("TRich");
		// 5 match points are too few to enter; 100 are enough.
		club.m_iMatchPoint = 5;
		club.m_dtMatchPoint = GameWorld.Now();
		Assert.Equal((int)eILSServerErrorMessage.TournamentJoin_IsNotEnoughMatchPoint, World.JoinTournament(club, t));
		// A refused entry takes no SP.
		Assert.Equal(GameWorld.START_SP, club.m_iSP);
		club.m_iMatchPoint = 100;
		Assert.Equal(0, World.JoinTournament(club, t));
		Assert.Equal((int)eILSServerErrorMessage.TournamentJoin_AlreadyTournamentJoin, World.JoinTournament(club, t));
		// Half an hour after entry opens, entry is already closed.
		ClockTo(ENTRY + 1800, 1);
		GameWorld.Club late = NewClub("TLate");
		Assert.Equal((int)eILSServerErrorMessage.TournamentJoin_IsNotTournamentMatchTime, World.JoinTournament(late, World.GetTournament(1)));
	}
}
