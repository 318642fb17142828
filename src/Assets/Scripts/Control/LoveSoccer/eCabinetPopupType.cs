// Popup handles of the cabinet popups
public enum eCabinetPopupType
{
	Sale,
	EquipUpgradeGuaranteed,
	SocketExpantion,
	Combine
}
