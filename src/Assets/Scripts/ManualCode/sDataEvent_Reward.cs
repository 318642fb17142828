// Reward_Event_Collect row
public struct sDataEvent_Reward
{
	public int		iIndex;
	public string	szRank;
	/// <summary>
	/// The first benefit has both a text and a number column; the second has only text.
	/// </summary>
	public string	szKeyBenefit1;
	public int		iKeyBenefit1;
	public string	szKeyBenefit2;
}
