// Stand-in for the game server: the answers of missions (J7) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddMissionHandlers()
	{
	}
}
