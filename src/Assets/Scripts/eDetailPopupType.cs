// Where ILSCtrlPopupDetail is opened from
public enum eDetailPopupType
{
	Normal,
	Squad,
	Player,
	Market,
	LiveSquad
}
