// AMatch_Player row: national team player
public struct sDataAMatch_Player
{
	public int		iSID;
	public string	szName;
	public int		iNation;
	public int		iHeight;
	public int		iWeight;
	public int		iPosition;
	/// <summary>
	/// iAttack through iGoalKeeper follow the ability order of ILSGlobal's stat arrays, ending with
	/// goalkeeping.
	/// </summary>
	public int		iAttack;
	public int		iDefense;
	public int		iDribble;
	public int		iPass;
	public int		iStr;
	public int		iTech;
	public int		iTeam;
	public int		iGoalKeeper;
}
