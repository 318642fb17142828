// AssociationBuildingLevel row
public struct sDataAssociationBuildingLevel
{
	public int		iLevel;
	public int[]	iParam;	// 5 buildings
}
