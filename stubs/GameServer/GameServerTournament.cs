// Stand-in for the game server: the answers of tournaments and betting (J13) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddTournamentHandlers()
	{
	}
}
