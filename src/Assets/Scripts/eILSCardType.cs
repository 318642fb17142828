// The type of a player card (CPlayer param CardType, Player table type)
public enum eILSCardType
{
	General,
	Hero
}
