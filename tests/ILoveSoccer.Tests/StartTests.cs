using Xunit;

public class StartTests : IClassFixture<ServerFixture>
{
	const string SIGNUP = ServerFixture.SIGNUP;

	ServerFixture m_fixture;

	public StartTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	string RunGame(string szDataPath, string szScript, string szSigninUser = null)
	{
		return m_fixture.RunGame(szDataPath, szScript, szSigninUser);
	}

	static string NewDataPath() { return ServerFixture.NewDataPath(); }

	static string CreateClub(string szName) { return ServerFixture.CreateClub(szName); }

	// a new account founds its club and reaches Home with the club's name and level as the server keeps them
	[Fact]
	public void NewAccountFoundsClubAndReachesHome()
	{
		// The first show prints the screen before sign-up, the second the one after the new
		// account.
		string szOut = RunGame(NewDataPath(), "wait 1\nshow\n" + SIGNUP + "type m_inpAccountDev ann\ntype m_inpPasswordDev pw1\n"
			+ "send ILSPanelLogin OnClickNewAccount\nwait 2\nshow\n" + CreateClub("Lions"));
		// Before sign-up, Login opens with the background and the language popup, in this order.
		Assert.Contains("panel Login\nctrl ILSCtrlBackground\nctrl ILSCtrlPopupLanguage", szOut);
		Assert.Contains("panel CreateClub", szOut);
		Assert.Contains("panel Home", szOut);
		Assert.Contains("ILSPanelHome/m_ctrlLevel/m_lblID = Lions", szOut);
		Assert.Contains("ILSPanelHome/m_ctrlLevel/m_lblLv = [030303]Lv.[-]1", szOut);
		GameWorld.Club club = m_fixture.m_server.World.FindClub("Lions");
		Assert.Equal(18, club.m_listPlayer.Count);
	}

	// a guest's second start logs in by itself, from Login.inl, and finds the same club
	[Fact]
	public void GuestLogsInAgainBySelf()
	{
		string szData = NewDataPath();
		RunGame(szData, SIGNUP + "send ILSPanelLogin OnClickGuestLogin\nwait 2\n" + CreateClub("Guests"));
		// A second start needs no login steps, only a wait for the automatic login.
		string szOut = RunGame(szData, "wait 4\nshow\n");
		Assert.Contains("panel Home", szOut);
		Assert.Contains("ILSPanelHome/m_ctrlLevel/m_lblID = Guests", szOut);
	}

	// the server refuses a wrong password and the client shows its text; an empty account never leaves the client
	[Fact]
	public void WrongPasswordAndEmptyAccountAreRefused()
	{
		// Bob is made in another folder, so this run's folder has no saved login.
		RunGame(NewDataPath(), SIGNUP + "type m_inpAccountDev bob\ntype m_inpPasswordDev right\nsend ILSPanelLogin OnClickNewAccount\nwait 2\n");
		string szOut = RunGame(NewDataPath(), SIGNUP + "send ILSPanelLogin OnClickLogin\nwait 1\n"
			+ "type m_inpAccountDev bob\ntype m_inpPasswordDev wrong\nsend ILSPanelLogin OnClickLogin\nwait 2\nshow\n");
		// The empty-account login tried first is stopped by the client.
		Assert.Contains("Account is null", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = Wrong password.", szOut);
		Assert.DoesNotContain("panel CreateClub", szOut);
	}

	// a club name that is taken is refused by the duplicate check, and the club is not founded
	[Fact]
	public void TakenClubNameIsRefused()
	{
		RunGame(NewDataPath(), SIGNUP + "type m_inpAccountDev cid\ntype m_inpPasswordDev pw\nsend ILSPanelLogin OnClickNewAccount\nwait 2\n" + CreateClub("Eagles"));
		// A second account tries the club name the first one took.
		string szOut = RunGame(NewDataPath(), SIGNUP + "type m_inpAccountDev dan\ntype m_inpPasswordDev pw\nsend ILSPanelLogin OnClickNewAccount\nwait 2\n" + CreateClub("Eagles"));
		Assert.Contains("DuplicateClubName => szRevMessage: {\"Message\":10000000,\"ResultNumber\":0,\"Param\":1}", szOut);
		Assert.DoesNotContain("panel Home", szOut);
	}

	// Google sign-in reaches a club of the signed-in user; without one it goes back to the login dialog
	[Fact]
	public void GoogleLoginNeedsSignedInUser()
	{
		// Without a signed-in user, the run ends back on the login dialog's account fields.
		string szOut = RunGame(NewDataPath(), SIGNUP + "send ILSPanelLogin OnClickGoogleLogin\nwait 3\nshow\n");
		Assert.Contains("panel Login", szOut);
		Assert.Contains("m_trmLogin3/m_inpAccountDev", szOut);
		// The last argument sets ILS_SIGNIN_USER, so Google sign-in finds gina.
		szOut = RunGame(NewDataPath(), SIGNUP + "send ILSPanelLogin OnClickGoogleLogin\nwait 2\n" + CreateClub("Googlers"), "gina");
		Assert.Contains("ILSPanelHome/m_ctrlLevel/m_lblID = Googlers", szOut);
	}
}
