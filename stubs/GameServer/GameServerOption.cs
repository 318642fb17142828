// Stand-in for the game server: the answers of options, coupon, tutorial (J18, J20) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddOptionHandlers()
	{
	}
}
