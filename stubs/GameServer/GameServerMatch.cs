// Stand-in for the game server: the answers of arcade, A-match and the live match (J10, J12) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddMatchHandlers()
	{
	}
}
