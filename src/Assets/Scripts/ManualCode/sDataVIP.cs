// Reward_VIP row
public struct sDataVIP
{
	public int		iLevel;
	public int		iNeedGP;
	public string	szKeyBenefit1;
	/// <summary>
	/// Goes with szKeyBenefit1 only; szKeyBenefit2 has no type column.
	/// </summary>
	public string	szKeyBenefit1_Type;
	public string	szKeyBenefit2;
}
