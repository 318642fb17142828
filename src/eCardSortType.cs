// The order of the card lists, in the order of its popup list
public enum eCardSortType
{
	/// <summary>
	/// Values follow the popup list's item order, so reordering shifts the chosen sort.
	/// </summary>
	GradeHigh,
	GradeLow,
	LevelHigh,
	LevelLow
}
