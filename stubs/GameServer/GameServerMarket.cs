// Stand-in for the game server: the answers of transfer market and auction (J14) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddMarketHandlers()
	{
	}
}
