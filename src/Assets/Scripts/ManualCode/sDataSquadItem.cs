using System.Collections.Generic;

// One saved squad (Squad<ClubID>.inl): formation of each player, team tactics, role players
public struct sDataSquadItem
{
	public Dictionary<int, int>	m_mPlayer;		// player ID -> formation (>= 999: not in the squad)
	public List<int>			m_mTactics;		// attack style, defense style
	public List<int>			m_mRole;		// player ID per eILSRollPos
}
