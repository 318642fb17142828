// ClubLevel row
public struct sDataClubLevel
{
	/// <summary>
	/// Row key; the other four values apply to a club at this level.
	/// </summary>
	public int	iLevel;
	public int	iStamina;
	public int	iCondiCooltime;
	public int	iEXP;
	public int	iSocialLevelLimit;
}
