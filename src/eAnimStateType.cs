// The action animation of a live player (sPlayerData.eAnimState); its name is the animator's trigger
public enum eAnimStateType
{
	/// <summary>
	/// Filled from the engine as a number, so renumbering changes which trigger fires.
	/// </summary>
	NOTTING
}
