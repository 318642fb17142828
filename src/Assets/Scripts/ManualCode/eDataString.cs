// The language columns of the string tables, in the order of ILSDataManager.m_strLangList
public enum eDataString
{
	KOR,
	ENG,
	CHN,
	TWN,
	JPN,
	PTG,
	IDN,
	IRI,
	FRA,
	TUR,
	ITA,

	COUNT
}
