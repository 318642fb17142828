// NationCode row
public struct sDataNationCode
{
	public string	szCode;
	public string	szName;
}
