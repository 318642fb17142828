// The tabs of ILSCtrlPopupInfinityRank: the sort of the ranker list, as ILSPanelMatchInfinity.m_sortPos
public enum eChallengeRankTab
{
	GLOBAL = 1
}
