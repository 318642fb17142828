// Emblem row
public struct sDataEmblem
{
	/// <summary>
	/// ILSEmblemManager matches iType to eEmblemPart and packs iIndex, 0~99, into the emblem
	/// number.
	/// </summary>
	public int		iType;
	public int		iIndex;
	public string	szSpriteName;
	public int		iParam;
	public string	szReleaseTitle;
	public string	szScript;
}
