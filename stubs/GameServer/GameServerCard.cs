// Stand-in for the game server: the answers of player cards (J5) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddCardHandlers()
	{
	}
}
