// Stand-in for the game server: the console program. Port from the first argument or ILS_SERVER_PORT (8765);
// prints "listening on http://127.0.0.1:PORT/" when ready and serves until killed.
using System;
using System.Threading;

public static class Program
{
	public static void Main(string[] args)
	{
		string szPort = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("ILS_SERVER_PORT");
		int iPort = string.IsNullOrEmpty(szPort) ? 8765 : int.Parse(szPort);
		GameServer server = new GameServer(new GameWorld());
		iPort = server.Start(iPort);
		Console.WriteLine("listening on http://127.0.0.1:{0}/", iPort);
		Thread.Sleep(Timeout.Infinite);
	}
}
