// Ranks shown by the reward tables
public enum eDisplayData
{
	DreamLeagueReward = 5,
	ChallengeReward = 7
}
