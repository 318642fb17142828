// The tabs of ILSPanelAssosiation, index of its m_ctrlView
public enum eAssociationTab
{
	my,
	member,
	search,
	shop
}
