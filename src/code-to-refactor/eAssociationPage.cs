// Index of ILSPanelAssosiation.m_objPage
public enum eAssociationPage
{
	friend,
	none
}
