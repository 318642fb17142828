// Reward_WorldRanking row
public struct sDataWorldRanking
{
	/// <summary>
	/// Numeric rank, kept apart from the text title in szTitle.
	/// </summary>
	public int		iRank;
	public string	szTitle;
	public string	szKeyRewardGP;
	public string	szKeyRewardSP;
}
