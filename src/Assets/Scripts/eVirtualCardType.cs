// The result card that ILSCtrlCard.SetVirtualPlayer shows
public enum eVirtualCardType
{
	Normal,
	Addup,
	HeroUpgrade
}
