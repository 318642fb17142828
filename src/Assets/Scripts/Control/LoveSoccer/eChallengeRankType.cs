// The area asked for in ChallengeRankerList: 0 ranks all the areas
public enum eChallengeRankType
{
	BYRANK
}
