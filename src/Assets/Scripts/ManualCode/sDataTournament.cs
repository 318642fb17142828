// Reward_Tournament row
public struct sDataTournament
{
	public int		iType;
	public int		iRank;
	public string	szRank;
	/// <summary>
	/// Reward columns are text keys, unlike the numeric iType and iRank.
	/// </summary>
	public string	szKeyRewardItem;
	public string	szKeyRewardCount;
	public string	szKeyRewardSP;
}
