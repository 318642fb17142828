// String / String_Name row: text in every language (String_Name: KOR, other)
public struct sDataString
{
	public string[]	szString;	// per eDataString
}
