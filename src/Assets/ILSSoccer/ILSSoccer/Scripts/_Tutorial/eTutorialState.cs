/// <summary>
/// Three tutorial states, numbered 0 to 2 in the order declared.
/// </summary>
public enum eTutorialState
{
	eStateReady,
	eStateProgress,
	eStateComplete
}
