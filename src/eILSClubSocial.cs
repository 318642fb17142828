// The social buildings of a club, as the server numbers them
public enum eILSClubSocial
{
	Sponser = 1,
	Stadium,
	Staff
}
