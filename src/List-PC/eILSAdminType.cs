// CClubInfo param Admin
public enum eILSAdminType
{
	None,
	GM
}
