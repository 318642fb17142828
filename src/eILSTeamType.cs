// Index of the squad in ILSTacticsManager
public enum eILSTeamType
{
	Mine
}
