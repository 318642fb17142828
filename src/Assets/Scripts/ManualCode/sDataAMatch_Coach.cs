// AMatch_Coach row: national team coach and squad
public struct sDataAMatch_Coach
{
	public int		iNation;
	public string	szName;
	public int		iGrade;
	public int		iFMT;
	public int		iTacticsAtt;
	public int		iTacticsDef;
	public int		iUniformSet;
	public int[]	iPlayer;	// 11 sDataAMatch_Player.iSID
}
