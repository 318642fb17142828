// Social row
public struct sDataSocial
{
	/// <summary>
	/// Row key; the other three values apply at this level.
	/// </summary>
	public int	iLevel;
	public int	iAddmoney;
	public int	iCommission;
	public int	iSecond;
}
