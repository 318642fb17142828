// The sets of a club's uniform, three digits each in its uniform number (ILSUniformManager.GetUniformSet)
public enum eUniformSets
{
	Home,
	Away,
	GK,

	Count
}
