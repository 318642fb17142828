/// <summary>
/// A single constant, MAXLEVEL, with the value 20.
/// </summary>
public enum eConstantVIPLevel
{
	MAXLEVEL = 20
}
