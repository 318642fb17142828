// Stand-in for the game server: the answers of squad and tactics (J4) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddSquadHandlers()
	{
	}
}
