// Reward_Daily row
public struct sDataDaily
{
	public int	iID;
	public int	iReward;
	public int	iCount;
}
