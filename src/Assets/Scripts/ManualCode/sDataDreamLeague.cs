// Reward_DreamLeague row: rewards by rank of a league
public struct sDataDreamLeague
{
	public string		szKeyLeagueName;
	public string[]	szRankName;	// eDisplayData.DreamLeagueReward
	public string[]	szKeyRewardGP;
	public string[]	szKeyRewardSP;
}
