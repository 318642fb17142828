// Stand-in for the game server: the answers of chat (J17) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddChatHandlers()
	{
	}
}
