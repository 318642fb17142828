// Stand-in for the game server: the answers of equipment cabinet (J6) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddCabinetHandlers()
	{
	}
}
