// Stand-in for the game server: the answers of club management (J3) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddClubManageHandlers()
	{
	}
}
