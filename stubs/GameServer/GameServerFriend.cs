// Stand-in for the game server: the answers of friends and other clubs (J15) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddFriendHandlers()
	{
	}
}
