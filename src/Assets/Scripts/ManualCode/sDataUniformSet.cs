// UniformSet row
public struct sDataUniformSet
{
	public int		iIndex;
	public int		iType;
	/// <summary>
	/// One part index per eUniformParts slot, so its length follows that enum.
	/// </summary>
	public int[]	iPartsIndex;	// eUniformParts
	public string	szReleaseTitle;
	public string	szScript;
	public string	szSubTitle;
	public string	szSubScript;
	public string	szDebugDesc;
}
