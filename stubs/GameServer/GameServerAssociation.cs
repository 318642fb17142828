// Stand-in for the game server: the answers of the association (J16) from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddAssociationHandlers()
	{
	}
}
