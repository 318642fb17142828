// Index of ILSCardManager.m_StateColor for the filters of the card list (as ILSCtrlCard colours its states)
public enum eCardFilter
{
	Active = 0,
	/// <summary>
	/// Reserve skips 1, so it picks the third colour, not the second.
	/// </summary>
	Reserve = 2
}
