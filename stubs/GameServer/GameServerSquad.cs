// Stand-in for the game server: the answers of squad and tactics from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddSquadHandlers()
	{
		// P0 player ids, P1 their slots, P2/P3 attack/defense instructions, P4 the role ids
		m_mapHandler[eILSMessage.SaveSquad] = (req, answer) => {
			if (!m_world.SaveSquad(req.MyClub(), PInts(req, 0), PInts(req, 1), req.PInt(2), req.PInt(3), PInts(req, 4)))
				answer.Refuse(eILSServerErrorMessage.SaveSquad_PlayerCardInTraining);
		};
	}

	// a comma list of numbers (an int[] argument of the request)
	static int[] PInts(Request req, int i)
	{
		string[] arr = req.P(i).Split(',');
		int[] arrValue = new int[arr.Length];
		for (int j = 0; j < arr.Length; j++)
			arrValue[j] = int.Parse(arr[j]);
		return arrValue;
	}
}
