// AssociationBuildingBuffFund row
public struct sDataAssociationBuildingBuffFund
{
	public int		iClubCount;
	public int[]	iParam;	// 5 buildings
}
