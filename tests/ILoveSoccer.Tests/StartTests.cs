using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// one game server for the class; each test starts the game as its own process against it
public class ServerFixture : IDisposable
{
	public GameServer m_server = new GameServer(new GameWorld());
	public string m_szUrl;

	public ServerFixture()
	{
		m_szUrl = string.Format("http://127.0.0.1:{0}/PlayCoin/", m_server.Start(0));
	}

	public void Dispose()
	{
		m_server.Stop();
	}
}

public class StartTests : IClassFixture<ServerFixture>
{
	const string SIGNUP = "wait 1\nsend ILSCtrlPopupLanguage OnClickLanguage 1\nsend ILSCtrlPopupLanguage OnClickApply\nwait 1\n"
		+ "send m_chkButton0 OnClick\nsend m_chkButton1 OnClick\nsend ILSCtrlPopupSignup OnClickCheckBox\nsend ILSCtrlPopupSignup OnClickAgree\nwait 3\n";

	ServerFixture m_fixture;

	public StartTests(ServerFixture fixture)
	{
		m_fixture = fixture;
	}

	// runs the game as the README's start does, on a data folder, with the console script on its standard input
	string RunGame(string szDataPath, string szScript, string szSigninUser = null)
	{
		string szDir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(szDir, "ILoveSoccer.sln")))
			szDir = Path.GetDirectoryName(szDir);
		string szConfig = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(szDir, "src", "bin", szConfig, "net10.0", "ILoveSoccer.dll"));
		info.RedirectStandardInput = true;
		info.RedirectStandardOutput = true;
		info.Environment["ILS_SERVER_URL"] = m_fixture.m_szUrl;
		info.Environment["ILS_DATA_PATH"] = szDataPath;
		info.Environment.Remove("ILS_SIGNIN_USER");
		if (szSigninUser != null)
			info.Environment["ILS_SIGNIN_USER"] = szSigninUser;
		using (Process game = Process.Start(info))
		{
			game.StandardInput.Write(szScript + "quit\n");
			game.StandardInput.Close();
			string szOut = game.StandardOutput.ReadToEnd();
			Assert.True(game.WaitForExit(60000));
			Assert.DoesNotContain("Exception", szOut);
			return szOut;
		}
	}

	static string NewDataPath()
	{
		string sz = Path.Combine(Path.GetTempPath(), "ils-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(sz);
		return sz;
	}

	static string CreateClub(string szName)
	{
		return string.Format("type m_inpClubName {0}\nsend ILSPanelCreateClub OnChangeEditBox\nsend ILSPanelCreateClub OnClickCheckDuplicate\nwait 1\n"
			+ "send ILSPanelCreateClub OnClickNext\nwait 1\nsend ILSPanelCreateClub OnClickSet 2\nsend ILSPanelCreateClub OnClickNext\nwait 1\n"
			+ "send ILSPanelCreateClub OnClickCheckNO\nwait 3\nshow\n", szName);
	}

	// J1: a new account founds its club and reaches Home with the club's name and level as the server keeps them
	[Fact]
	public void NewAccountFoundsClubAndReachesHome()
	{
		string szOut = RunGame(NewDataPath(), "wait 1\nshow\n" + SIGNUP + "type m_inpAccountDev ann\ntype m_inpPasswordDev pw1\n"
			+ "send ILSPanelLogin OnClickNewAccount\nwait 2\nshow\n" + CreateClub("Lions"));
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
		string szOut = RunGame(szData, "wait 4\nshow\n");
		Assert.Contains("panel Home", szOut);
		Assert.Contains("ILSPanelHome/m_ctrlLevel/m_lblID = Guests", szOut);
	}

	// the server refuses a wrong password and the client shows its text; an empty account never leaves the client
	[Fact]
	public void WrongPasswordAndEmptyAccountAreRefused()
	{
		RunGame(NewDataPath(), SIGNUP + "type m_inpAccountDev bob\ntype m_inpPasswordDev right\nsend ILSPanelLogin OnClickNewAccount\nwait 2\n");
		string szOut = RunGame(NewDataPath(), SIGNUP + "send ILSPanelLogin OnClickLogin\nwait 1\n"
			+ "type m_inpAccountDev bob\ntype m_inpPasswordDev wrong\nsend ILSPanelLogin OnClickLogin\nwait 2\nshow\n");
		Assert.Contains("Account is null", szOut);
		Assert.Contains("ILSCtrlSystemMsg/m_lblMessage0 = Wrong password.", szOut);
		Assert.DoesNotContain("panel CreateClub", szOut);
	}

	// a club name that is taken is refused by the duplicate check, and the club is not founded
	[Fact]
	public void TakenClubNameIsRefused()
	{
		RunGame(NewDataPath(), SIGNUP + "type m_inpAccountDev cid\ntype m_inpPasswordDev pw\nsend ILSPanelLogin OnClickNewAccount\nwait 2\n" + CreateClub("Eagles"));
		string szOut = RunGame(NewDataPath(), SIGNUP + "type m_inpAccountDev dan\ntype m_inpPasswordDev pw\nsend ILSPanelLogin OnClickNewAccount\nwait 2\n" + CreateClub("Eagles"));
		Assert.Contains("DuplicateClubName => szRevMessage: {\"Message\":10000000,\"ResultNumber\":0,\"Param\":1}", szOut);
		Assert.DoesNotContain("panel Home", szOut);
	}

	// Google sign-in reaches a club of the signed-in user; without one it goes back to the login dialog
	[Fact]
	public void GoogleLoginNeedsSignedInUser()
	{
		string szOut = RunGame(NewDataPath(), SIGNUP + "send ILSPanelLogin OnClickGoogleLogin\nwait 3\nshow\n");
		Assert.Contains("panel Login", szOut);
		Assert.Contains("m_trmLogin3/m_inpAccountDev", szOut);
		szOut = RunGame(NewDataPath(), SIGNUP + "send ILSPanelLogin OnClickGoogleLogin\nwait 2\n" + CreateClub("Googlers"), "gina");
		Assert.Contains("ILSPanelHome/m_ctrlLevel/m_lblID = Googlers", szOut);
	}
}
