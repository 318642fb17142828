public enum eRolePosition
{
	ARRAY_COUNT_TACTICS = 2		// attack and defense
}
