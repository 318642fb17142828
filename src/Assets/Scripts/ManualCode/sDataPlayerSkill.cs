// PlayerSkill row
public struct sDataPlayerSkill
{
	/// <summary>
	/// CalcSkillAbility treats iID 0 as no skill and otherwise scales the eight values below by
	/// level and socket.
	/// </summary>
	public int		iID;
	public string	szName;
	public int		iAttack;
	public int		iDefense;
	public int		iDribble;
	public int		iPass;
	public int		iStr;
	public int		iTech;
	public int		iTeam;
	public int		iGoalKeeper;
}
