// ArcadeMission row: conditions and reward of an arcade match
public struct sDataArcadeMission
{
	public int	iID;
	public int	iWin;
	public int	iScore;
	public int	iPossetion;
	public int	iShooting;
	public int	iPassSuccessRate;
	public int	iReward;
	public int	iRewardCount;
}
