// PlayerCostume row: hair and skin of a player
public struct sDataPlayerCustume
{
	public int	iID;
	public int	iHairType;
	public int	iHairColorCode;
	public int	iSkinColorCode;
}
