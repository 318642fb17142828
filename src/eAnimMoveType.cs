// The move animation of a live player (sPlayerData.eAnimMove); its name is the animator's trigger
public enum eAnimMoveType
{
	/// <summary>
	/// The engine writes this as a number, so the values must keep its numbering.
	/// </summary>
	IDLE
}
