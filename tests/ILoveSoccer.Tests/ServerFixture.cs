using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using Xunit;

// one game server for a test class; each test starts the game as its own process against it
public class ServerFixture : IDisposable
{
	/// <summary>
	/// Tests read and change this world directly while the server answers the game's requests from
	/// it.
	/// </summary>
	public GameServer m_server = new GameServer(new GameWorld());
	public string m_szUrl;

	public ServerFixture()
	{
		// Port 0 lets the server take a free port; the URL carries the port Start returns.
		m_szUrl = string.Format("http://127.0.0.1:{0}/PlayCoin/", m_server.Start(0));
	}

	public void Dispose()
	{
		m_server.Stop();
	}

	// runs the game as the README's start does, on a data folder, with the console script on its standard input
	public string RunGame(string szDataPath, string szScript, string szSigninUser = null)
	{
		string szDir = AppContext.BaseDirectory;
		// The solution file must lie above the test's output folder.
		while (!File.Exists(Path.Combine(szDir, "ILoveSoccer.sln")))
			szDir = Path.GetDirectoryName(szDir);
		// The configuration's name (e.g. Debug) comes from the test output's parent folder, so the
		// game must be built in the same one.
		string szConfig = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(szDir, "src", "bin", szConfig, "net10.0", "ILoveSoccer.dll"));
		info.RedirectStandardInput = true;
		info.RedirectStandardOutput = true;
		info.Environment["ILS_SERVER_URL"] = m_szUrl;
		info.Environment["ILS_DATA_PATH"] = szDataPath;
		// An inherited value is removed, so a run without a user never signs in as one.
		info.Environment.Remove("ILS_SIGNIN_USER");
		if (szSigninUser != null)
			info.Environment["ILS_SIGNIN_USER"] = szSigninUser;
		using (Process game = Process.Start(info))
		{
			// The whole script is written and the input closed before reading, so the game reaches
			// its end after quit.
			game.StandardInput.Write(szScript + "quit\n");
			game.StandardInput.Close();
			// Output is read to its end before the wait, so a full pipe can't hold the game up.
			string szOut = game.StandardOutput.ReadToEnd();
			Assert.True(game.WaitForExit(60000));
			// Any exception text in the output fails the test, even when the game exits normally.
			Assert.DoesNotContain("Exception", szOut);
			return szOut;
		}
	}

	// a new club's SP on Home: the start's, and the first day's check (Reward_Daily day 1)
	public const int HOME_SP = GameWorld.START_SP + 1000;

	public const string SIGNUP = "wait 1\nsend ILSCtrlPopupLanguage OnClickLanguage 1\nsend ILSCtrlPopupLanguage OnClickApply\nwait 1\n"
		+ "send m_chkButton0 OnClick\nsend m_chkButton1 OnClick\nsend ILSCtrlPopupSignup OnClickCheckBox\nsend ILSCtrlPopupSignup OnClickAgree\nwait 3\n";

	public static string NewDataPath()
	{
		// A new folder on every call, so no saved login passes from one run to the next.
		string sz = Path.Combine(Path.GetTempPath(), "ils-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(sz);
		return sz;
	}

	public static string CreateClub(string szName)
	{
		return string.Format("type m_inpClubName {0}\nsend ILSPanelCreateClub OnChangeEditBox\nsend ILSPanelCreateClub OnClickCheckDuplicate\nwait 1\n"
			+ "send ILSPanelCreateClub OnClickNext\nwait 1\nsend ILSPanelCreateClub OnClickSet 2\nsend ILSPanelCreateClub OnClickNext\nwait 1\n"
			+ "send ILSPanelCreateClub OnClickCheckNO\nwait 3\nshow\n", szName);
	}

	// a club of a developer account made in the world, for a test that sets its world before it logs in
	public GameWorld.Club NewClub(string szName)
	{
		lock (m_server.World)
			return m_server.World.CreateClub(m_server.World.NewAccount(eILSLogin.Dev, szName, "pw"), szName, 2);
	}

	// a developer account's login up to Home: on a fresh data folder after the first start's popups, or at a later start
	public static string Login(string szAccount, bool bFirst = true)
	{
		// A later start skips the sign-up popups and only waits for the login panel.
		return (bFirst ? SIGNUP : "wait 2\n") + string.Format("send ILSPanelLogin OnClickLogin\nwait 1\ntype m_inpAccountDev {0}\n"
			+ "type m_inpPasswordDev pw\nsend ILSPanelLogin OnClickLogin\nwait 4\n", szAccount);
	}

	// a guest's first start up to Home with a new club; a later start on the folder logs in by itself
	public static string Guest(string szClub)
	{
		return SIGNUP + "send ILSPanelLogin OnClickGuestLogin\nwait 2\n" + CreateClub(szClub);
	}

	// a request of the club's account (with a new login key), as the client's request half sends it; the answer's JSON
	public string Post(GameWorld.Club club, eILSMessage eMessage, params object[] arrParam)
	{
		GameWorld world = m_server.World;
		Dictionary<string, string> map = new Dictionary<string, string>();
		lock (world)
		{
			foreach (GameWorld.Account account in world.m_mapAccount.Values)
			{
				if (account.m_iClubID == club.m_iID)
				{
					// Login gives the account a fresh key, so the key read next is the one the
					// server holds.
					world.Login(account);
					map["Account"] = account.m_szAccount;
					map["LoginKey"] = account.m_szLoginKey;
				}
			}
		}
		// The message and the parameters go as form fields MSG and P0, P1, and so on, each as its
		// ToString text.
		map["MSG"] = ((int)eMessage).ToString();
		map["Version"] = world.m_iVersion.ToString();
		for (int i = 0; i < arrParam.Length; i++)
			map["P" + i] = arrParam[i].ToString();
		using (HttpClient client = new HttpClient())
			return client.PostAsync(m_szUrl, new FormUrlEncodedContent(map)).Result.Content.ReadAsStringAsync().Result;
	}

	// a first start up to Home: a new developer account and its club (names unique in the fixture's world)
	public static string Home(string szAccount, string szClub)
	{
		return SIGNUP + string.Format("type m_inpAccountDev {0}\ntype m_inpPasswordDev pw\nsend ILSPanelLogin OnClickNewAccount\nwait 2\n", szAccount) + CreateClub(szClub);
	}
}
