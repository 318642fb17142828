// The tabs of ILSPanelCabinet: All, then the category of ILSCtrlItemCabinet (its wear type + 1)
public enum eItemCategory
{
	All
}
