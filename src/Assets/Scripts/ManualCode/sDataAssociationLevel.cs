// AssociationLevel row
public struct sDataAssociationLevel
{
	/// <summary>
	/// Row key; the two values after it apply at this association level.
	/// </summary>
	public int	iLevel;
	public int	iLevelUpContribution;
	public int	iLimitMember;
}
