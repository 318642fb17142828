// Reward_Event_Bingo row
public struct sDataEventBingo_Reward
{
	public int	iIndex;
	/// <summary>
	/// iItemID and iCount match the two arguments of ILSGlobal.RewardItemString.
	/// </summary>
	public int	iItemID;
	public int	iCount;
}
