// Mission row
public struct sDataMission
{
	public int		iID;
	public string	szIconName;
	public int		iReward;
	public int		iRewardCount;
	/// <summary>
	/// iCount is its own column, separate from iRewardCount.
	/// </summary>
	public int		iCount;
	public string	szDesc1;
	public string	szDesc2;
}
