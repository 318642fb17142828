// Reward_Infinity row: rewards by rank of a group
public struct sDataChallengeReward
{
	public int			iGroup;
	public string		szKeyGroupName;
	public string[]	szRankName;	// eDisplayData.ChallengeReward
	public string[]	szKeyReward1;
	public string[]	szKeyReward2;
}
