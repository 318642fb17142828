// StarterDeck row
public struct sDataStarter
{
	public int	iID;
	/// <summary>
	/// Several rows can share one iSet; iID tells them apart.
	/// </summary>
	public int	iSet;
	public int	iLicense;
	public int	iPosition;
	public int	iFormation;
}
