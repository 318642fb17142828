// The type of a cabinet item (CCabinet param Type, from 1)
public enum eCabinetItemType
{
	Equip = 1,
	ITEM_KIT
}
