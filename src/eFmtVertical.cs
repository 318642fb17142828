// Row of a field slot, from the goal up (ILSLiveTeam.m_iFormationCoordinates y)
public enum eFmtVertical
{
	/// <summary>
	/// GK is 0, then DF..ST as 1~5, in the row order of eILSFormation.
	/// </summary>
	GK,
	DF,
	DMF,
	MF,
	AMF,
	ST
}
