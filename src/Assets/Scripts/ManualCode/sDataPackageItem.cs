// PackageItem row: up to five items of a package
public struct sDataPackageItem
{
	public int	iID;
	public int	iBuyLimitCount;
	public int	iItem1;
	public int	iCount1;
	public int	iItem2;
	public int	iCount2;
	public int	iItem3;
	public int	iCount3;
	public int	iItem4;
	public int	iCount4;
	public int	iItem5;
	public int	iCount5;
}
