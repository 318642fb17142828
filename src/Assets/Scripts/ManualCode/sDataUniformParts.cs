// UniformParts row
public struct sDataUniformParts
{
	/// <summary>
	/// Row key, separate from the material and colour indexes below.
	/// </summary>
	public int		iIndex;
	public string	szSpriteName;
	public int		iMaterialIndex;
	public int		iColorIndex;
	public string	szDebugDesc;
}
