// The group of a mission: its ID / 1000 - 1
public enum eILSMSGMissionGroup
{
	Daily,
	Achieve,
	Challenge,
	Period,
	Tutorial
}
