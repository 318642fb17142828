// The grades of a player card, as ILSGlobal.m_szGradeName names them
public enum eILSPlayerGrade
{
	A = 3,
	S,
	SS
}
