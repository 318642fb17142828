// Column of a field slot, left to right (ILSLiveTeam.m_iFormationCoordinates x)
public enum eFmtHorizon
{
	/// <summary>
	/// Values 0~4 are the x coordinate itself, so keep the order left to right.
	/// </summary>
	Left,
	LeftCenter,
	Center,
	RightCenter,
	Right
}
