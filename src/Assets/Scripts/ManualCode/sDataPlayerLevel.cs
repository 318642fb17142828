// PlayerLevel row: exp to the next level
public struct sDataPlayerLevel
{
	public int	iLevel;
	public int	iNeedExp;
	public int	iNeedHeroExp;
}
