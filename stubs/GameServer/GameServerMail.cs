// Stand-in for the game server: the answers of mail and memos (J8) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddMailHandlers()
	{
	}
}
