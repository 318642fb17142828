// The state of a bet in the adjustment list (CTournamentAdjustment HitState); other values name an "adjustState" string
public enum eAdjustState
{
	nonExist
}
