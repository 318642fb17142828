// The eight abilities of a player, Attack..Goalkeeper of eILSMSGPlayer and eILSMSGMatchAddStats
public enum eStatDefine
{
	Num = eILSMSGMatchAddStats.Num - eILSMSGMatchAddStats.Attack
}
