// Stand-in for the game server: the answers of events (J19) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddEventHandlers()
	{
	}
}
