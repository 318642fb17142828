// The two teams of a match
public enum eILSTeam
{
	Home,
	Away,

	COUNT
}
