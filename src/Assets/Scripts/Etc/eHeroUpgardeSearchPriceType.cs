// The enhance steps of a hero upgrade, one for each entry of ILSGlobal.m_heroUpgradeEnhanceCount
public enum eHeroUpgardeSearchPriceType
{
	Count = 4
}
