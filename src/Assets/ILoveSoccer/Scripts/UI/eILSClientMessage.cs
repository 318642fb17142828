// Keys of the "clientMsg" strings
public enum eILSClientMessage
{
	InvalidString = 2,
	NoItem = 3,
	T_Player_01 = 4
}
