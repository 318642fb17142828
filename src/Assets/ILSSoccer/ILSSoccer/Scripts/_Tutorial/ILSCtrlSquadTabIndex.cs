// Holds the tabs of ILSPanelSquad (its m_curMode)
public static class ILSCtrlSquadTabIndex
{
	public enum eState
	{
		Member,
		Tactics,
		SetPiece
	}
}
