// How an ILSCtrlCard shows its card
public enum eDisplayCardType
{
	Slot,
	List,
	Detail
}
