// Arcade row: arcade opponent
public struct sDataArcade
{
	public int		iID;
	public string	szTeamName;
	public int		iLevel;
}
