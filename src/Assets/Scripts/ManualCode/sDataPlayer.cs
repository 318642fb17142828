// Player row: player card
public struct sDataPlayer
{
	public int		iID;
	public int		iType;	// eILSPlayerType
	public string	szName;
	public int		iRetire;
	public int		iNation;
	public int		iLevel;
	public int		iNo;
	public int		iHeight;
	public int		iWeight;
	public int		iAge;
	public int		iPosition;	// eILSPosition
	public int		iRace;
	/// <summary>
	/// iAttack through iGoalKeeper follow the ability order of ILSGlobal's stat arrays: attack,
	/// defense, dribble, pass, strength, technique, teamwork, goalkeeping.
	/// </summary>
	public int		iAttack;
	public int		iDefense;
	public int		iDribble;
	public int		iPass;
	public int		iStr;
	public int		iTech;
	public int		iTeam;
	public int		iGoalKeeper;
	public int		iCollectionRewardID;
	public int		iCollectionRewardCount;
}
