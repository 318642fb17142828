// Stand-in for the game server: the answers of shop and purchases (J9) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddShopHandlers()
	{
	}
}
