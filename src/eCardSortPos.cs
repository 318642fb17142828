// The position filter of the card lists, in the order of its popup list (ST..GK = 4 - eILSPosition)
public enum eCardSortPos
{
	All,
	/// <summary>
	/// ST is 1 and GK 4: GK (0) gives 4 - 0 = 4, ST (3) gives 1.
	/// </summary>
	ST,
	MF,
	DF,
	GK,
	Squad,
	Reserve,
	ExceptSquad
}
