// The event buffs of the server (CBuffEventInfo param BuffEventID)
public enum eILSBuffEventID
{
	ClubEXP = 1,
	PlayerEXP,
	MatchResultSP,
	PlayerAddup,
	PlayerCombine,
	EquipUpgrade,
	EquipCombine,
	SocketEnhance
}
