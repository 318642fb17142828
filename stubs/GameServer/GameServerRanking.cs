// Stand-in for the game server: the answers of world ranking, dream league, challenge (J11) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddRankingHandlers()
	{
	}
}
