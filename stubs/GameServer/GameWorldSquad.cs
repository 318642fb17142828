// Stand-in for the game server: the world's rules of the squad: the line-up that SaveSquad keeps,
// with the team's tactics and set-piece takers.
using System;
using System.Collections.Generic;

public partial class GameWorld
{
	public const int SQUAD_SIZE = 18;		// 11 on the field, 7 on the bench
	public const int STARTING_SIZE = 11;
	public const int TACTICS_MAX = 4;		// team instructions 0~4

	// the line-up of the club: player ids in their formation slots (0~32), the tactics and the roles;
	// false when a card of it is in the training camp; a line-up that breaks the formation's limits is malformed
	public bool SaveSquad(Club club, int[] arrID, int[] arrSlot, int iAttack, int iDefense, int[] arrRole)
	{
		if (arrID.Length != SQUAD_SIZE || arrSlot.Length != SQUAD_SIZE || arrRole.Length != (int)eILSRollPos.Num)
			throw new FormatException("squad size");
		if (iAttack < 0 || iAttack > TACTICS_MAX || iDefense < 0 || iDefense > TACTICS_MAX)
			throw new FormatException("tactics");
		Player[] arrPlayer = new Player[SQUAD_SIZE];
		bool[] arrUsed = new bool[(int)eILSFormation.StrikerUp + 1];
		int iStarting = 0;
		for (int i = 0; i < SQUAD_SIZE; i++)
		{
			arrPlayer[i] = FindPlayer(club, arrID[i]);
			if (arrPlayer[i] == null || arrSlot[i] < 0 || arrSlot[i] > (int)eILSFormation.StrikerUp || arrUsed[arrSlot[i]])
				throw new FormatException("squad player or slot");
			for (int j = 0; j < i; j++)
			{
				if (arrPlayer[j] == arrPlayer[i])
					throw new FormatException("a player twice");
			}
			arrUsed[arrSlot[i]] = true;
			if (arrSlot[i] < (int)eILSFormation.BackupStart)
				iStarting++;
			// the goal takes a goalkeeper, the field none
			if ((arrSlot[i] == (int)eILSFormation.GK) != (arrPlayer[i].m_data.iPosition == (int)eILSPosition.GK) && arrSlot[i] < (int)eILSFormation.BackupStart)
				throw new FormatException("goalkeeper out of the goal");
		}
		if (iStarting != STARTING_SIZE || !arrUsed[(int)eILSFormation.GK])
			throw new FormatException("starting eleven");
		foreach (Player player in arrPlayer)
		{
			if (player.m_iFormation == (int)eILSFormation.TrainingCamp)
				return false;
		}
		foreach (int iRole in arrRole)
		{
			if (iRole != 0 && Array.IndexOf(arrID, iRole) < 0)
				throw new FormatException("role to a player out of the squad");
		}

		foreach (Player player in club.m_listPlayer)
		{
			if (player.m_iFormation < (int)eILSFormation.Reserve)
				player.m_iFormation = (int)eILSFormation.Reserve;
		}
		for (int i = 0; i < SQUAD_SIZE; i++)
			arrPlayer[i].m_iFormation = arrSlot[i];
		club.m_iAttack = iAttack;
		club.m_iDefense = iDefense;
		Array.Copy(arrRole, club.m_arrRole, arrRole.Length);
		return true;
	}
}
