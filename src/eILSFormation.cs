// The formation of a player card (CPlayer param Formation): its slot in the squad, or where it is kept
public enum eILSFormation
{
	GK,

	// the 5x5 field, from the defence up to the strikers
	DF0, DF1, DF2, DF3, DF4,
	/// <summary>
	/// Field slot = 1 + 5 × row + column, rows DF 0 to ST 4: MF2 is 1 + 10 + 2 = 13.
	/// </summary>
	DMF0, DMF1, DMF2, DMF3, DMF4,
	MF0, MF1, MF2, MF3, MF4,
	AMF0, AMF1, AMF2, AMF3, AMF4,
	ST0, ST1, ST2, ST3, ST4,

	// the bench
	Sub0, Sub1, Sub2, Sub3, Sub4, Sub5, Sub6,

	None,					// no slot: out of the squad

	Reserve = 999,
	TrainingCamp = 1000,
	EXPCard = 1001,			// the cards made from inventory items
	JokerCard = 1002,

	GoalKeeper = GK,
	Player_GK = GK,
	BackupStart = Sub0,
	FORMATION_SUB1 = Sub0,
	SquadEnd = Sub0,
	StrikerUp = Sub6,		// the last slot of the squad
	GachaEnd = None,
	Gacha1 = EXPCard
}
