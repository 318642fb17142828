// Stand-in for the game server: HTTP on 127.0.0.1 for the client's request half (ILSWebServerRequest):
// each request is a form POST (MSG, Version, Package, OS, Account, LoginKey, P0, P1...) answered by the handler
// of its message number from the world, after the gates (server check, version, account, login key).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public partial class GameServer
{
	public class Request
	{
		public eILSMessage m_eMessage;
		public Dictionary<string, string> m_mapField;
		public GameWorld.Account m_account;		// who sent it (null before a login)
		public GameWorld.Club m_club;

		// argument i of the request method; a missing or malformed one answers AbnormalMessage
		public string P(int i)
		{
			string szValue;
			if (!m_mapField.TryGetValue("P" + i, out szValue))
				throw new FormatException("no P" + i);
			return szValue;
		}

		public int PInt(int i)
		{
			return int.Parse(P(i));
		}

		// the sender's club; a request that needs one without it answers AbnormalMessage
		public GameWorld.Club MyClub()
		{
			if (m_club == null)
				throw new FormatException("no club");
			return m_club;
		}
	}

	// answers before a login or the login key: they make no use of the account's key
	static readonly eILSMessage[] s_arrNoAccount = {
		eILSMessage.NewAccount, eILSMessage.AccountLogin, eILSMessage.GuestLogin, eILSMessage.GoogleLogin,
		eILSMessage.FacebookLogin, eILSMessage.WelvatixLogin, eILSMessage.GuestChangeGoogleLogin,
		eILSMessage.GuestChangeFacebookLogin, eILSMessage.GuestChangeWelvatixLogin,
		eILSMessage.WelvatixAccountLogin, eILSMessage.WelvatixAccountLogout };
	static readonly eILSMessage[] s_arrNoKey = { eILSMessage.DuplicateClubName, eILSMessage.CreateClub, eILSMessage.MyClubTotalData };

	GameWorld m_world;
	HttpListener m_listener;
	Dictionary<eILSMessage, Action<Request, GameAnswer>> m_mapHandler = new Dictionary<eILSMessage, Action<Request, GameAnswer>>();

	public GameServer(GameWorld world)
	{
		m_world = world;
		AddLoginHandlers();
		AddClubHandlers();
		AddHomeHandlers();
		AddOptionHandlers();
		AddClubManageHandlers();
		AddSquadHandlers();
		AddCardHandlers();
		AddCabinetHandlers();
		AddMissionHandlers();
		AddMailHandlers();
		AddEventHandlers();
		AddShopHandlers();
		AddMatchHandlers();
		AddRankingHandlers();
		AddTournamentHandlers();
		AddMarketHandlers();
		AddFriendHandlers();
		AddChatHandlers();
		AddAssociationHandlers();
	}

	public GameWorld World { get { return m_world; } }

	// listens on 127.0.0.1:iPort (0: a free port); gives the port
	public int Start(int iPort)
	{
		if (iPort == 0)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			iPort = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		m_listener = new HttpListener();
		m_listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", iPort));
		m_listener.Start();
		Task.Run(Listen);
		return iPort;
	}

	public void Stop()
	{
		m_listener.Close();
	}

	async Task Listen()
	{
		while (m_listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await m_listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			try
			{
				string szBody;
				using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
					szBody = reader.ReadToEnd();
				byte[] arrAnswer = Encoding.UTF8.GetBytes(Handle(ParseForm(szBody)));
				context.Response.ContentType = "application/json; charset=utf-8";
				context.Response.ContentLength64 = arrAnswer.Length;
				context.Response.OutputStream.Write(arrAnswer, 0, arrAnswer.Length);
				context.Response.Close();
			}
			catch (IOException e)
			{
				Console.WriteLine("connection lost: {0}", e.Message);
			}
		}
	}

	static Dictionary<string, string> ParseForm(string szBody)
	{
		Dictionary<string, string> map = new Dictionary<string, string>();
		foreach (string szPair in szBody.Split('&'))
		{
			int iEq = szPair.IndexOf('=');
			if (iEq > 0)
				map[WebUtility.UrlDecode(szPair.Substring(0, iEq))] = WebUtility.UrlDecode(szPair.Substring(iEq + 1));
		}
		return map;
	}

	static string Field(Dictionary<string, string> map, string szKey)
	{
		string szValue;
		return map.TryGetValue(szKey, out szValue) ? szValue : string.Empty;
	}

	// the answer's JSON; one request at a time against the world
	string Handle(Dictionary<string, string> mapField)
	{
		int iMessage;
		int.TryParse(Field(mapField, "MSG"), out iMessage);
		GameAnswer answer = new GameAnswer(iMessage);
		Request req = new Request();
		req.m_eMessage = (eILSMessage)iMessage;
		req.m_mapField = mapField;
		string szAccount = Field(mapField, "Account");

		lock (m_world)
		{
			Action<Request, GameAnswer> handler;
			int iVersion;
			int.TryParse(Field(mapField, "Version"), out iVersion);
			if (m_world.m_bServerCheck)
				answer.m_iMessage = (int)eILSMessage.ServerCheck;
			else if (iVersion < m_world.m_iVersion)
				answer.m_iMessage = (int)eILSMessage.VersionUpdate;
			else if (!m_mapHandler.TryGetValue(req.m_eMessage, out handler))
				answer.m_iResult = -1;
			else if (Array.IndexOf(s_arrNoAccount, req.m_eMessage) >= 0 || CheckAccount(req, szAccount, Field(mapField, "LoginKey"), answer))
			{
				try
				{
					handler(req, answer);
				}
				catch (FormatException)
				{
					answer = new GameAnswer((int)eILSMessage.AbnormalMessage);
				}
				catch (Exception e)
				{
					// the client's "Server DB Error."
					Console.WriteLine(e);
					answer = new GameAnswer(iMessage);
					answer.m_iResult = -1000000;
				}
			}
		}

		Console.WriteLine("{0} {1} -> {2}{3}", req.m_eMessage, szAccount != string.Empty ? szAccount : Field(mapField, "P0"), answer.m_iResult,
			answer.m_iMessage != iMessage ? " " + (eILSMessage)answer.m_iMessage : (answer.m_iResult == -1 ? " unhandled" : string.Empty));
		return answer.ToJson();
	}

	// the sender must be a known, unblocked account with its current login key
	bool CheckAccount(Request req, string szAccount, string szLoginKey, GameAnswer answer)
	{
		if (!m_world.m_mapAccount.TryGetValue(szAccount, out req.m_account))
			answer.m_iMessage = (int)eILSMessage.AbnormalConnect;
		else if (req.m_account.m_bBlock)
			answer.m_iMessage = (int)eILSMessage.AccountBlock;
		else if (Array.IndexOf(s_arrNoKey, req.m_eMessage) < 0 && szLoginKey != req.m_account.m_szLoginKey)
			answer.m_iMessage = szLoginKey == string.Empty ? (int)eILSMessage.AbnormalConnect : (int)eILSMessage.DuplicateLogin;
		else
		{
			req.m_club = m_world.GetClub(req.m_account.m_iClubID);
			return true;
		}
		return false;
	}
}
