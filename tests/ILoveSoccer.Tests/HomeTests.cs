using Xunit;

public class HomeTests : IClassFixture<ServerFixture>
{
	/// <summary>
	/// The first Home opens the daily check and a web view; both close before any tap reaches Home.
	/// </summary>
	const string CLOSE_FIRST_POPUPS = "send ILSCtrlPopupDailyCheck OnClickExit\nwait 1\nsend ILSCtrlWebView OnClickExit\nwait 1\n";

	ServerFixture m_fixture;

	public HomeTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	GameWorld World { get { return m_fixture.m_server.World; } }

	// the first Home pays and shows the daily check, the menus open their panels, a match mode opens on its
	// second tap, the back key goes back to Home and there asks to quit
	[Fact]
	public void HomeNavigatesThroughMenusAndBack()
	{
		// A mode is tapped twice, as it opens only on its second tap; three Escapes walk back to
		// Home, where the last asks to quit.
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.Home("hana", "Hawks") + CLOSE_FIRST_POPUPS
			+ "send ILSPanelHome/m_ctrlMenu OnClickSquad\nwait 1\nshow\nkey Escape\nwait 1\n"
			+ "send ILSPanelHome/m_ctrlContext OnClickOption\nwait 1\nshow\nkey Escape\nwait 1\n"
			+ "send ILSPanelHome/m_ctrlMenu OnClickMatch\nwait 1\nsend ILSPanelMatch OnClickSelectMatch 0\nsend ILSPanelMatch OnClickSelectMatch 0\nwait 1\nshow\n"
			+ "key Escape\nwait 1\nkey Escape\nwait 1\nkey Escape\nwait 1\nshow\n");
		GameWorld.Club club = World.FindClub("Hawks");
		Assert.Equal(ServerFixture.HOME_SP, club.m_iSP);
		Assert.Contains("ILSCtrlPopupDailyCheck/m_ctrlItemDaily0/m_lblName = 1000\\nSP", szOut);
		Assert.Contains("ILSCtrlStateBar/m_lblSPoint = 11,000", szOut);
		Assert.Contains("panel Squad", szOut);
		Assert.Contains("panel Option", szOut);
		Assert.Contains("panel MatchArcade", szOut);
		Assert.Contains("ILSCtrlBackButton/m_lblTitle = Arcade", szOut);
		// The last panel shown must be Home, with the quit popup as its last control.
		Assert.Matches("panel Home\n(ctrl .*\n)*ctrl ILSCtrlPopupMsg\n", szOut.Substring(szOut.LastIndexOf("panel ")));
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = Quit the game?", szOut);
	}

	// a mode below its level is refused, on Home and in the match panel
	[Fact]
	public void LockedMatchModeIsRefused()
	{
		// Info 2 and mode 2 are checked by their texts, and neither mode's panel may open.
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.Home("ivan", "Ibis") + CLOSE_FIRST_POPUPS
			+ "send ILSPanelHome OnClickMatchInfo 2\nwait 1\nshow\n"
			+ "send ILSPanelHome/m_ctrlMenu OnClickMatch\nwait 1\nsend ILSPanelMatch OnClickSelectMatch 2\nsend ILSPanelMatch OnClickSelectMatch 2\nwait 1\nshow\n");
		Assert.Contains("= Opens at club level 20.", szOut);
		Assert.Contains("= Opens at club level 5.", szOut);
		Assert.DoesNotContain("panel MatchWorldRaking", szOut);
		Assert.DoesNotContain("panel MatchChallenge", szOut);
	}

	// a new season since the last start: the alarm brings the world ranking result, shown back on Home, and the club enters the
	// rookie league; Home shows the world's tournament (its entry open); the match points' tip of the state bar shows its text,
	// its recovery item fills the match points in the world and on screen, and OK of its popup goes back to the state bar
	[Fact]
	public void NewSeasonResultAndMatchPointRecovery()
	{
		string szData = ServerFixture.NewDataPath();
		m_fixture.RunGame(szData, ServerFixture.Home("jade", "Jaguars"));
		GameWorld.Club club = World.FindClub("Jaguars");
		// The club is one season behind, so this start begins a new season.
		club.m_iSeason = GameWorld.Season() - 1;
		club.m_bWorldRankingJoin = true;
		club.m_iWorldRankingPoint = 1234;
		// 40 points and two recovery items: using one fills to 100 and leaves one.
		club.m_iMatchPoint = 40;
		club.m_iMatchPointItem = 2;
		// the Euro League's entry (Tourament_Schedule) on the next day
		World.m_iClockShift = 86400 + 36060 - (int)GameWorld.Now().TimeOfDay.TotalSeconds;
		string szOut = m_fixture.RunGame(szData, ServerFixture.Login("jade", false) + "send ILSCtrlWebView OnClickExit\nwait 1\n"
			+ "send ILSPanelHome/m_ctrlMenu OnClickSquad\nwait 1\nkey Escape\nwait 2\nshow\nsend ILSCtrlPopupWorldRankingResult OnClickExit\nwait 1\n"
			+ "send ILSCtrlStateBar OnClickPopupTip 3\nwait 1\nsend ILSCtrlStateBar OnClickUseMatchPointRecovery\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 4\nshow\n");
		// The world's clock is shared with the other tests.
		World.m_iClockShift = 0;
		Assert.Contains("ctrl ILSCtrlPopupWorldRankingResult", szOut);
		Assert.Contains("ILSCtrlPopupWorldRankingResult/m_lblResult = Rank 1 / 1234P", szOut);
		Assert.Equal(1, club.m_iLeagueID);
		Assert.Contains("ILSPanelHome/m_ctrlDSLeague/m_lblTitle = Rookie League", szOut);
		Assert.Contains("ILSPanelHome/m_ctrlTournament/m_lblTitle0 = Euro League", szOut);
		Assert.Contains("ILSPanelHome/m_ctrlTournament/m_lblContent10 = Entry open", szOut);
		// The new season's alarm is cleared once shown.
		Assert.Equal(0, club.m_arrAlarm[(int)eILSMSGMyClubAlarm.WorldRankingNewSeason]);
		Assert.Equal(100, club.m_iMatchPoint);
		Assert.Equal(1, club.m_iMatchPointItem);
		Assert.Contains("ILSCtrlStateBar/m_lblMPoint = 100", szOut);
		Assert.Contains("ILSCtrlStateBar/m_lblMPointCount = x1", szOut);
		Assert.Contains("ILSCtrlPopupTip/m_trmTipRoot/3.MP/lblDesc = Match points: every match uses some.", szOut);
	}

	// the server's gates: under maintenance nobody gets in; a blocked account is told so at its next start
	[Fact]
	public void ServerGatesShowTheirPopups()
	{
		// Maintenance is on for this start only; finally turns it off even if the run throws, as
		// the world is shared.
		World.m_bServerCheck = true;
		string szOut;
		try
		{
			szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.Home("kim", "Kites"));
		}
		finally
		{
			World.m_bServerCheck = false;
		}
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = The server is under maintenance. Please try again later.", szOut);
		// The start is refused before any account is made.
		Assert.Null(World.FindAccount(eILSLogin.Dev, "kim"));

		string szData = ServerFixture.NewDataPath();
		m_fixture.RunGame(szData, ServerFixture.Home("lee", "Lynx"));
		// The account is blocked after its first start, so only the next login meets the block.
		World.FindAccount(eILSLogin.Dev, "lee").m_bBlock = true;
		szOut = m_fixture.RunGame(szData, ServerFixture.Login("lee", false) + "show\n");
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = This account is blocked.", szOut);
		Assert.DoesNotContain("panel Home", szOut);
	}

	// the options panel keeps the sliders and the language in Option.inl across starts, sends the push
	// setting, and a coupon pays by mail; logout quits and forgets the login
	[Fact]
	public void OptionsAreKeptAndCouponPays()
	{
		string szData = ServerFixture.NewDataPath();
		// BGM goes to 0.3, push off, language 4, then the welcome coupon.
		string szOut = m_fixture.RunGame(szData, ServerFixture.Home("mia", "Mustangs") + CLOSE_FIRST_POPUPS
			+ "send ILSPanelHome/m_ctrlContext OnClickOption\nwait 1\ntype m_sliderBGM 0.3\nsend ILSPanelOption OnChangeSliderBGM\n"
			+ "send ILSPanelOption OnClickPushAlarm 0\nsend ILSPanelOption OnClickLanguage\nwait 1\nsend ILSCtrlPopupLanguage OnClickLanguage 4\n"
			+ "send ILSCtrlPopupLanguage OnClickApply\nwait 1\nsend ILSPanelOption OnClickCoupon\nwait 1\ntype m_inpCoupon welcome\n"
			+ "send ILSCtrlPopupCoupon OnClickApply\nwait 2\nshow\n");
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = The reward was sent to your mailbox.", szOut);
		GameWorld.Club club = World.FindClub("Mustangs");
		Assert.Equal(5000, club.m_listMail[0].m_iItemCount);
		Assert.False(World.FindAccount(eILSLogin.Dev, "mia").m_bPush);
		// Language, then BGM and effect in percent: 0.3 is kept as 30, the effect still 100.
		Assert.StartsWith("4,30,100,", System.IO.File.ReadAllText(System.IO.Path.Combine(szData, "Option.inl")));

		szOut = m_fixture.RunGame(szData, ServerFixture.Login("mia", false) + "send ILSCtrlWebView OnClickExit\nwait 1\nsend ILSPanelHome/m_ctrlContext OnClickOption\nwait 1\n"
			+ "type m_sliderEffect 0.6\nsend ILSPanelOption OnChangeSliderEffect\nsend ILSPanelOption OnClickLogout\nwait 1\nshow\nsend ILSCtrlPopupMsg OnClickOK\nwait 1\n");
		Assert.Contains("ILSCtrlPopupMsg/m_lblContent0 = Log out?", szOut);
		Assert.Contains("Application.Quit", szOut);
		// The second start keeps language and BGM and stores effect 0.6 as 60.
		Assert.StartsWith("4,30,60,", System.IO.File.ReadAllText(System.IO.Path.Combine(szData, "Option.inl")));
		// Logout empties Login.inl, so no later start logs in by itself.
		Assert.Equal(string.Empty, System.IO.File.ReadAllText(System.IO.Path.Combine(szData, "Login.inl")));
	}

	// an unknown coupon and a used one are refused by the server's codes; a guest's Google link goes back to Login,
	// whose Google sign-in takes the guest's club; a guest's Welvatix link waits on Login with the Welvatix form,
	// whose sign-in takes the guest's club
	[Fact]
	public void CouponRefusedAndGuestLinkGoesToLogin()
	{
		string szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.SIGNUP + "send ILSPanelLogin OnClickGuestLogin\nwait 2\n"
			+ ServerFixture.CreateClub("Newts") + CLOSE_FIRST_POPUPS + "send ILSPanelHome/m_ctrlContext OnClickOption\nwait 1\n"
			+ "send ILSPanelOption OnClickCoupon\nwait 1\ntype m_inpCoupon NOSUCH1\nsend ILSCtrlPopupCoupon OnClickApply\nwait 2\n"
			+ "type m_inpCoupon GOLDENBALL\nsend ILSCtrlPopupCoupon OnClickApply\nwait 2\nsend ILSPanelOption OnClickCoupon\nwait 1\n"
			+ "type m_inpCoupon GOLDENBALL\nsend ILSCtrlPopupCoupon OnClickApply\nwait 1\nshow\nsend ILSCtrlPopupCoupon OnClickExit\n"
			+ "send ILSPanelOption OnClickGoogleLink\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 1\nshow\nsend ILSPanelLogin OnClickGoogleLogin\nwait 4\n", "gus");
		Assert.Contains("\"Message\":901000000,\"ResultNumber\":1,", szOut);
		Assert.Contains("\"Message\":901000000,\"ResultNumber\":2,", szOut);
		Assert.Contains("= This coupon can't be used.", szOut);
		// Only the one accepted GOLDENBALL paid a mail.
		Assert.Single(World.FindClub("Newts").m_listMail);
		Assert.Contains("panel Login", szOut.Substring(szOut.LastIndexOf("panel ")));
		// The Google account "gus" now holds the guest's club.
		Assert.Equal(World.FindClub("Newts").m_iID, World.FindAccount(eILSLogin.Google, "gus").m_iClubID);

		szOut = m_fixture.RunGame(ServerFixture.NewDataPath(), ServerFixture.Guest("Wolves") + CLOSE_FIRST_POPUPS
			+ "send ILSPanelHome/m_ctrlContext OnClickOption\nwait 1\nsend ILSPanelOption OnClickWelvatixLink\nwait 1\nsend ILSCtrlPopupMsg OnClickOK\nwait 4\nshow\n"
			+ "type m_inpAccountWelvatix wolf\ntype m_inpPasswordWelvatix pw\nsend ILSPanelLogin OnClickWelvatixLogin\nwait 4\n", "wolf");
		Assert.Contains("panel Login\n", szOut);
		// The Welvatix form waits with an empty account field.
		Assert.Contains("ILSPanelLogin/m_trmLogin3/m_inpAccountWelvatix = \n", szOut);
		// Welvatix accounts are found by the USN the world maps to the name, as text.
		Assert.Equal(World.FindClub("Wolves").m_iID, World.FindAccount(eILSLogin.Welvatix, World.m_mapWelvatixUSN["wolf"].ToString()).m_iClubID);
	}

	// founding a club with the tutorial shows the first stage's steps; Skip ends it and Tutorial.inl keeps it
	// across starts; the club menu clears its tutorial mission on the server and shows the club stage's steps on its
	// panel, to the shared end; the help button there starts the stage again
	[Fact]
	public void TutorialRunsAndIsKept()
	{
		string szData = ServerFixture.NewDataPath();
		// OK instead of NO takes the tutorial when the club is founded.
		string szOut = m_fixture.RunGame(szData, ServerFixture.Home("nora", "Narwhals").Replace("OnClickCheckNO", "OnClickCheckOK")
			+ "send ILSCtrlPopupTutorial OnClickAddStep\nwait 1\nshow\nsend ILSCtrlPopupTutorial OnClickSkip\nwait 1\n"
			+ "send ILSPanelHome/m_ctrlMenu OnClickClubInfo\nwait 2\nshow\n" + string.Concat(System.Linq.Enumerable.Repeat("send ILSCtrlPopupTutorial OnClickAddStep\nwait 1\n", 6))
			+ "show\nsend ILSCtrlPopupTutorial OnClickAddStep\nwait 1\nsend ILSPanelManager OnClickHelp 1\nwait 1\nshow\nsend ILSCtrlPopupTutorial OnClickBaseSkip\nwait 1\n");
		Assert.Contains("ILSCtrlPopupTutorial/eStep1/m_lblText = Tutorial step 1", szOut);
		Assert.Contains("ILSCtrlPopupTutorial/eStep2/m_lblText = Tutorial step 2", szOut);
		// Splitting on panel lines gives each shown panel its own part, so the club panel's shows
		// are checked by position.
		string[] arrShow = szOut.Split("\npanel ");
		Assert.StartsWith("ClubManage", arrShow[3]);
		Assert.Contains("ILSCtrlPopupTutorial/eStepClub1/m_lblText = Tutorial step 1", arrShow[3]);
		Assert.Contains("ILSCtrlPopupTutorial/eStepSubEnd/m_lblText = Well done!", arrShow[4]);
		Assert.StartsWith("ClubManage", arrShow[5]);
		Assert.Contains("ILSCtrlPopupTutorial/eStepClub1/m_lblText = Tutorial step 1", arrShow[5]);
		// The club menu's tutorial mission is counted once on the server.
		Assert.Equal(1, World.MissionCount(World.FindClub("Narwhals"), 5000));
		// Tutorial.inl keeps the skip, so the next start opens no tutorial.
		Assert.StartsWith("1,1,0,", System.IO.File.ReadAllText(System.IO.Path.Combine(szData, "Tutorial.inl")));

		szOut = m_fixture.RunGame(szData, ServerFixture.Login("nora", false) + "show\n");
		Assert.Contains("panel Home", szOut);
		Assert.DoesNotContain("ctrl ILSCtrlPopupTutorial", szOut);
	}
}
