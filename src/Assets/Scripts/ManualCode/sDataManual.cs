// String_Manual row: manual text of a category in every language
public struct sDataManual
{
	public int			iCategory;
	public int			iTitle;
	public string[]	szString;	// per eDataString
}
