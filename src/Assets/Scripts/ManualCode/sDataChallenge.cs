// Infinity row: challenge opponent
public struct sDataChallenge
{
	public int	iID;
	public int	iNation;
	public int	iLevel;
}
